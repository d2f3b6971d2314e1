/*
 * Declares asynchronous vibration readings returned as strings, a factory reset that reports
 * success, and a progress percentage.
 */
using System.Threading.Tasks;

namespace BelleNo;

public interface IVibeDevice
{
    Task<string> GetRPMandFreq();

    Task<string> GetSpectralBand();

    Task<string> GetAxisData();

    Task<string> GetAllBandData();

    Task<bool> FactoryReset();

    int PercentDone();
}
