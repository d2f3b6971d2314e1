/*
 * Declares asynchronous gateway operations: a numbered command exchange, configuration file upload
 * and download, and a progress percentage.
 */
using System.Threading.Tasks;

namespace BelleNo;

public interface IGatewayDevice
{
    Task<string> SendRcvBasicApiCmdAsync(int cmdNum, string msg);

    Task<string> SendConfigFile(string fileText);

    Task<string> GetConfigFile(int filesize);

    int PercentDone();
}
