/*
 * Declares asynchronous radar queries; only the spectrum and target reads accept a cancellation
 * token, while thresholds, parameters, outputs, device info and peaks do not.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BelleNo;

public interface IRadarDevice
{
    Task<List<RadarPoint>> GetSpectrumAsync(CancellationToken token);

    Task<List<float>> GetTargetsAsync(CancellationToken token);

    Task<string> GetThresholds();

    Task<string> GetParameters();

    Task<string> GetOutputStates();

    Task<string> GetDeviceInfo();

    Task<List<byte>> GetDeviceInfoRaw();

    Task<List<float>> GetPeaks();
}
