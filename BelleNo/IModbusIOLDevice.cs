/*
 * Declares Modbus holding-register reads and writes in asynchronous and blocking forms, plus a
 * write that expects no response and a progress percentage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BelleNo;

public interface IModbusIOLDevice
{
    /// <summary>
    /// numRegs is a byte, so one call names at most 255 registers.
    /// </summary>
    Task<List<byte>> ReadModbusHoldingRegsAsync(int slaveID, int startAddr, byte numRegs);

    Task<string> WriteModbusHoldingRegsAsync(int slaveID, int startAddr, byte numRegs, List<byte> byteData);

    List<byte> ReadModbusHoldingRegs(int slaveID, int startAddr, byte numRegs);

    string WriteModbusHoldingRegs(int slaveID, int startAddr, byte numRegs, List<byte> byteData);

    string WriteModbusHoldingRegsNoResponse(int slaveID, int startAddr, byte numRegs, List<byte> byteData);

    int PercentDone();
}
