/*
 * Names one Modbus register block by id, with its value text, start address and register count.
 */
namespace FenreRel
{
    public class ModbusRegItem
    {
        public string RegID { get; set; }
        public string Val { get; set; }
        public uint ModbusAddr { get; set; }
        public ushort NumRegs { get; set; }

        public ModbusRegItem()
        {
            ;
        }
    }
}
