/*
 * Checks two helpers without opening any window. IniConfig reads and writes ini files, and
 * CommPort exchanges bytes with the Drive, using Modbus to build a function 03 read frame and
 * parse the reply. Each IniConfig test writes into a fresh temp folder. Each CommPort test opens a
 * port set up by Port at 115200 baud, 8 data bits, no parity and one stop bit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Config;
using ModbusTreatySpace;
using MyClassSpace;
using Xunit;

namespace BLDC.Tests
{
    public class IniConfigTests
    {
        /// <summary>
        /// A new random folder per call, so the ini file does not exist yet and nothing carries
        /// over between tests.
        /// </summary>
        private static string NewIni()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bldc-ini-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "Setting.ini");
        }

        [Fact]
        public void AValueWrittenIsReadBackAndMissingOnesReadEmpty()
        {
            string path = NewIni();
            IniConfig ini = new IniConfig(path);
            // Reading before the file exists gives an empty string rather than an exception.
            Assert.Equal("", ini.IniReadValue("Setting", "Language"));
            ini.IniWriteValue("Setting", "Language", "中文");
            ini.IniWriteValue("Setting", "Machine", "512");
            // A second write to the same key replaces the first value.
            ini.IniWriteValue("Setting", "Machine", "513");
            Assert.Equal("中文", ini.IniReadValue("Setting", "Language"));
            // Section and key names match regardless of letter case.
            Assert.Equal("513", ini.IniReadValue("setting", "MACHINE"));
            Assert.Equal("", ini.IniReadValue("Setting", "Port"));
            // A known key in another section still reads empty.
            Assert.Equal("", ini.IniReadValue("Other", "Machine"));
        }

        [Fact]
        public void DeleteSectionRemovesOnlyThatSection()
        {
            IniConfig ini = new IniConfig(NewIni());
            ini.IniWriteValue("A", "Key", "1");
            ini.IniWriteValue("B", "Key", "2");
            ini.IniWriteValue("C", "Key", "3");
            // The second argument is null here; A and C, written before and after B, keep their
            // keys.
            ini.DeleteSection("B", null);
            Assert.Equal("1", ini.IniReadValue("A", "Key"));
            Assert.Equal("", ini.IniReadValue("B", "Key"));
            Assert.Equal("3", ini.IniReadValue("C", "Key"));
        }

        [Fact]
        public void ABackslashPathInOtherLettersReachesTheSameFile()
        {
            string path = NewIni();
            new IniConfig(path).IniWriteValue("Setting", "Port", "COM1");
            string dir = Path.GetDirectoryName(path);
            // Same folder, with a backslash separator and different letter case in the file name.
            IniConfig windows = new IniConfig(dir + "\\setting.INI");
            Assert.Equal("COM1", windows.IniReadValue("Setting", "Port"));
            windows.IniWriteValue("Setting", "Port", "COM2");
            Assert.Equal("COM2", new IniConfig(path).IniReadValue("Setting", "Port"));
            // Only one file exists, so the write through the second path changed the first file
            // and created none.
            Assert.Single(Directory.GetFiles(dir));
        }
    }

    public class CommPortTests
    {
        private static CommPort Port(string name)
        {
            CommPort port = new CommPort();
            port.PortName = name;
            port.BaudRate = 115200;
            port.DataBits = 8;
            port.Parity = CommPort.MySerailParity.No;
            port.StopBits = CommPort.MySerialStopBits.One;
            return port;
        }

        [Fact]
        public void ExchangesAModbusReadWithTheDrive()
        {
            using (new Drive(2100, 7, 2101, 65535))
            {
                CommPort port = Port(Drive.Link);
                Assert.True(port.Open());
                Modbus modbus = new Modbus();
                // Builds a read of two registers from 2100 at address 1; DataBuff_03 holds the
                // frame to send and ResponseNumber the byte count read back.
                modbus.ReadHoldRegisters_03(1, 2100, 2);
                port.Write(modbus.DataBuff_03);
                byte[] reply = port.Read(modbus.ResponseNumber);
                port.Close();
                // Receive parses the reply; ExceptionNull marks no error, and the first two values
                // are the ones given to Drive, 7 and 65535.
                modbus.Receive(new List<byte>(reply));
                Assert.Equal(ModbusError.ExceptionNull, modbus.ModbusError);
                Assert.Equal(new ushort[] { 7, 65535 }, new List<ushort>(modbus.ReturnRegistersValue).GetRange(0, 2));
            }
        }

        [Fact]
        public void AReadWithNoAnswerGivesNothingAfterTheTimeout()
        {
            using (new Drive())
            {
                CommPort port = Port(Drive.Link);
                Assert.True(port.Open());
                Modbus modbus = new Modbus();
                modbus.ReadHoldRegisters_03(2, 2100, 2);      //no drive has address 2
                port.Write(modbus.DataBuff_03);
                Stopwatch watch = Stopwatch.StartNew();
                byte[] reply = port.Read(modbus.ResponseNumber);
                port.Close();
                Assert.Empty(reply);
                // With no reply, Read returns an empty array after about 1.4 to 2.5 seconds.
                Assert.InRange(watch.ElapsedMilliseconds, 1400, 2500);
            }
        }

        [Fact]
        public void WriteAfterCloseOrAFailedOpenFindsNoPort()
        {
            Modbus modbus = new Modbus();
            modbus.ReadHoldRegisters_03(1, 2100, 1);
            byte[] frame = modbus.DataBuff_03;
            using (new Drive())
            {
                CommPort port = Port(Drive.Link);
                Assert.True(port.Open());
                // A second Close is accepted without an exception.
                port.Close();
                port.Close();
                Assert.Equal("Comm Port Not Open", Assert.Throws<ApplicationException>(() => port.Write(frame)).Message);
            }
            CommPort file = Port(Path.GetTempFileName());      //not a serial port, so SetCommState fails
            // A failed open throws instead of returning false and leaves the port closed, so Write
            // gives the same message as after Close.
            Assert.Throws<ApplicationException>(() => file.Open());
            Assert.Equal("Comm Port Not Open", Assert.Throws<ApplicationException>(() => file.Write(frame)).Message);
        }

        [Fact]
        public void OpenOnAMissingPortReturnsFalse()
        {
            // A path that does not exist makes Open return false rather than throw, unlike the
            // temp file above.
            Assert.False(Port("/tmp/no-such-bldc-port").Open());
        }
    }
}
