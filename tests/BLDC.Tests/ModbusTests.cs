/*
 * Unit tests of the Modbus frame builders, its reply parser, the buffer-based send method and the
 * Log file writer, all without serial traffic. WithCrc appends a frame's CRC low byte first, as
 * the builders do. Hand-written replies therefore pass Receive's check unless a test spoils a byte
 * on purpose.
 */
using System.Collections.Generic;
using System.IO;
using ModbusTreatySpace;
using MyClassSpace;
using Xunit;

namespace BLDC.Tests
{
    public class ModbusTests
    {
        [Fact]
        public void BuildersWriteFramesWithCrcAndReplyLengths()
        {
            Modbus modbus = new Modbus();
            // Slave 1, function 03, 38 registers from 2100: the address goes out as 0x08, 0x34 and
            // the count as 0x00, 0x26, high byte first, followed by the two CRC bytes.
            modbus.ReadHoldRegisters_03(1, 2100, 38);
            Assert.Equal(new byte[] { 0x01, 0x03, 0x08, 0x34, 0x00, 0x26, 0x87, 0xBE }, modbus.DataBuff_03);
            // A read reply has address, function and byte count, 2 bytes per register and 2 CRC
            // bytes: 3 + 76 + 2 = 81.
            Assert.Equal(2 * 38 + 5, modbus.ResponseNumber);

            modbus.WriteSingleRegister_06(1, 2001, 1);
            Assert.Equal(new byte[] { 0x01, 0x06, 0x07, 0xD1, 0x00, 0x01, 0x19, 0x47 }, modbus.DataBuff_06);
            // A 06 reply echoes the 8-byte request.
            Assert.Equal(8, modbus.ResponseNumber);

            modbus.WriteMultipleRegisters_10(1, 2050, 2, new ushort[] { 0x0360, 0x0004 });
            byte[] frame = modbus.DataBuff_10;
            Assert.Equal(new byte[] { 0x01, 0x10, 0x08, 0x02, 0x00, 0x02, 0x04, 0x03, 0x60, 0x00, 0x04 }, new List<byte>(frame).GetRange(0, 11));
            // 11 header and data bytes plus 2 CRC bytes. Running CRC16 over a frame that ends in
            // its own CRC gives 0, which checks the last two bytes without spelling them out.
            Assert.Equal(13, frame.Length);
            Assert.Equal(0, modbus.CRC16(frame));
            Assert.Equal(8, modbus.ResponseNumber);
        }

        private static List<byte> WithCrc(params byte[] bytes)
        {
            ushort crc = new Modbus().CRC16(bytes);
            List<byte> frame = new List<byte>(bytes);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
            return frame;
        }

        [Fact]
        public void ReceiveParsesGoodRepliesUnderTheirAddress()
        {
            Modbus modbus = new Modbus();
            modbus.ReadHoldRegisters_03(1, 2100, 2);
            // The values come back unsigned, 0xFF9C and 1234. The reply is filed under the
            // requested address 2100 and count, which a 03 reply does not carry.
            modbus.Receive(WithCrc(0x01, 0x03, 0x04, 0xFF, 0x9C, 0x04, 0xD2));
            Assert.Equal(ModbusError.ExceptionNull, modbus.ModbusError);
            Assert.Equal(CommModel.Read_03, modbus.ReturnCmd);
            Assert.Equal(2100, modbus.ReturnFunctionCoderAddress);
            Assert.Equal(2, modbus.ReturnRegistersCount);
            Assert.Equal(new ushort[] { 0xFF9C, 1234 }, new List<ushort>(modbus.ReturnRegistersValue).GetRange(0, 2));

            modbus.Receive(WithCrc(0x01, 0x06, 0x07, 0xD1, 0x00, 0x07));
            Assert.Equal(CommModel.Write_06, modbus.ReturnCmd);
            Assert.Equal(2001, modbus.ReturnFunctionCoderAddress);
            Assert.Equal(7, modbus.ReturnRegistersValue[0]);

            // A 10 reply carries the start address 0x0802 (2050) and the count 3.
            modbus.Receive(WithCrc(0x01, 0x10, 0x08, 0x02, 0x00, 0x03));
            Assert.Equal(CommModel.WriteMultiple_10, modbus.ReturnCmd);
            Assert.Equal(2050, modbus.ReturnFunctionCoderAddress);
            Assert.Equal(3, modbus.ReturnRegistersCount);
        }

        [Fact]
        public void ReceiveKeepsEarlierValuesOnWrongCrcAndReportsExceptionRepliesAndShortFrames()
        {
            Modbus modbus = new Modbus();
            modbus.ReadHoldRegisters_03(1, 2100, 1);
            modbus.Receive(WithCrc(0x01, 0x03, 0x02, 0x00, 0x2A));
            List<byte> bad = WithCrc(0x01, 0x03, 0x02, 0x00, 0x63);
            // Flipping the last CRC byte makes the check fail: ModbusError becomes ExceptionCrc,
            // and 42 (0x002A) from the earlier good reply stays in place.
            bad[bad.Count - 1] ^= 0xFF;
            modbus.Receive(bad);
            Assert.Equal(ModbusError.ExceptionCrc, modbus.ModbusError);
            Assert.Equal(42, modbus.ReturnRegistersValue[0]);

            // 0x83 is function 03 with the high bit set, the Modbus exception reply form; the test
            // expects RegistersError for it.
            modbus.Receive(WithCrc(0x01, 0x83, 0x03));
            Assert.Equal(ModbusError.RegistersError, modbus.ModbusError);

            // A one-byte frame is expected to give AddressError.
            modbus.Receive(new byte[] { 0x02 });
            Assert.Equal(ModbusError.AddressError, modbus.ModbusError);
        }

        [Fact]
        public void SendBuildsTheSameFramesAsTheBuildersInTheCallersBuffer()
        {
            Modbus modbus = new Modbus();
            byte[] buffer = new byte[16];
            ushort length = 0;
            // send writes into the caller's buffer and sets length. Each call is compared with the
            // matching builder's frame, and ResponseNumber is set as the builder would set it.
            modbus.send(buffer, ref length, 1, 0x03, 2100, null, 38);
            modbus.ReadHoldRegisters_03(1, 2100, 38);
            Assert.Equal(modbus.DataBuff_03, new List<byte>(buffer).GetRange(0, length));
            Assert.Equal(2 * 38 + 5, modbus.ResponseNumber);

            modbus.send(buffer, ref length, 1, 0x06, 2001, new ushort[] { 1 }, 1);
            modbus.WriteSingleRegister_06(1, 2001, 1);
            Assert.Equal(modbus.DataBuff_06, new List<byte>(buffer).GetRange(0, length));

            modbus.send(buffer, ref length, 1, 0x10, 2110, new ushort[] { 500, 77 }, 2);
            modbus.WriteMultipleRegisters_10(1, 2110, 2, new ushort[] { 500, 77 });
            Assert.Equal(modbus.DataBuff_10, new List<byte>(buffer).GetRange(0, length));
        }

        [Fact]
        public void LogCreatTextEmptiesTheFileAndWriteJournalAppendsALine()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "old\n");
            Log log = new Log();
            log.Path = path;
            // CreatText empties a file that already holds text, and each WriteJournal then appends
            // one line.
            log.CreatText();
            Assert.Equal("", File.ReadAllText(path));
            log.WriteJournal("first");
            log.WriteJournal("second");
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(path));
        }
    }
}
