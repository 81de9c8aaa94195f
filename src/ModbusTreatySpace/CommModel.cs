/*
 * The request types a CommClass asks for, valued as their Modbus function codes so a reply's
 * function byte casts straight to one, and the errors Modbus.Receive reports.
 */
namespace ModbusTreatySpace
{
    /// <summary>
    /// 通信类型
    /// </summary>
    public enum CommModel
    {
        Read_03 = 0x03,             //读寄存器
        Write_06 = 0x06,            //写单个寄存器
        WriteMultiple_10 = 0x10     //写多个寄存器
    }

    /// <summary>
    /// 通信错误：0为无错误，1至4为Modbus异常码（同Modbus.ExceptionCode），CRC错误在字节范围之外
    /// </summary>
    public enum ModbusError
    {
        ExceptionNull = 0x00,
        FunctionCodeError = 0x01,
        AddressError = 0x02,
        RegistersError = 0x03,
        RwError = 0x04,
        ExceptionCrc = 0x100
    }
}
