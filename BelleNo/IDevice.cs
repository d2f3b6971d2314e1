/*
 * Defines three device contracts: two connection interfaces whose ConnectAsync overloads differ in
 * parameters and result type, and one for saving, loading and restoring factory configuration.
 * Both connection interfaces also share name, connected flag, configuration read/write and a
 * comms-traffic collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Threading.Tasks;

namespace BelleNo;

public interface IDevice
{
    string DeviceName();

    bool Connected { get; set; }

    /// <summary>
    /// Reports only a success flag and has no network address, port or slave ID parameters.
    /// </summary>
    Task<bool> ConnectAsync(byte address, Parity parity, int TimeoutSecs, int baudRate, int retries, string connectionType, string commPort, string protocol);

    string ReadConfiguration();

    bool Configure(string configStr);

    ObservableCollection<string> GetCommsTraffic();
}

public interface IDeviceEx
{
    string DeviceName();

    bool Connected { get; set; }

    /// <summary>
    /// Returns a string instead of a flag and adds IP address, port, slave ID, echo removal and
    /// extra text and number arguments.
    /// </summary>
    Task<string> ConnectAsync(byte address, Parity parity, int TimeoutSecs, int baudRate, int retries, string connectionType, string commPort, string ipAddr, int ipPort, int slaveID, bool removeEcho, string extraStr, List<float> extraNums);

    string ReadConfiguration();

    bool Configure(string configStr);

    ObservableCollection<string> GetCommsTraffic();
}

public interface IDeviceVM
{
    void SaveConfig(string filename);

    void LoadConfig(string filename);

    void LoadFactoryDefault();
}
