/*
 * Holds the drive's run-status flags and the settings for one register request. DriveRunStatusFlag
 * pairs three 16-bit status registers, described bit by bit in enums, with one bool per bit of the
 * first two; the third register's bits are named only by position. CommClass carries slave
 * address, start address, count, values and request type, sized to the same 125-register limit the
 * Modbus class uses.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.IO.Compression;
using System.Net.Sockets;
using Microsoft.Win32;

using ModbusTreatySpace;

using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using PelsaRel.Source.Scop.Control;

namespace ServoPcControlSpace
{
    #region 运行状态类
    /// <summary>
    /// Each bool starts false and mirrors the same-named bit of register 1 or 2; no method of this
    /// class sets them.
    /// </summary>
    public class DriveRunStatusFlag
    {
        /// <summary>
        /// Every member is a single-bit mask of the first status word, tested with (word &amp;
        /// (int)mask) != 0; e.g. word 0x0081 sets PowerOnIntDone and XAxisEnbl.
        /// </summary>
        public enum Register1Value
        {
            PowerOnIntDone = 0x0001,    //POV-ON初始化完成
            HostSoff = 0x0002,          //软件OFF1
            RegenBrake = 0x0004,        //再生制动器动作
            EepromBusy = 0x0008,        //EEPROM动作中
            /// <summary>
            /// 0:没有转矩限制 ，1：有转矩限制
            /// </summary>
            Trcstl = 0x0010,            //转矩限制状态
            TrcstH = 0x0020,            //正在进行正转（逆转）转矩限制
            XExtCtrl = 0x0040,          //外部控制有效
            XAxisEnbl = 0x0080,         //轴使能有效
            XMtrType = 0x0100,          //旋转型/线性（OFF 来自H/W)
            XIqRefSelL = 0x0200,        //转矩指令：通信
            XIqRefSelH = 0x0400,        //BIT.10:17
            SpdRefSelL = 0x0800,        //速度指令：通信
            XPdRefSelH = 0x1000,        //BIT.12:16
            XPosRefSel = 0x2000,        //位置指令：通信
            WarnMontor = 0x4000,        //警告监测功能选择状态
            FaultMontor = 0x8000        //异常监测功能选择状态
        }

        /// <summary>
        /// Masks for the second status word; e.g. 0x0009 means XSrvRdy and XSrvEnbl are both set.
        /// </summary>
        public enum Register2Value
        {
            XSrvRdy = 0x0001,          //准备好状态
            XpwmEnbl = 0x0002,         //PWM有效/无效
            XPwrRdy = 0x0004,          //主电路电源ON
            XSrvEnbl = 0x0008,         //处于servo使能中
            XDrvEnbl = 0x0010,         //servo使能有效/无效
            XHldBrk = 0x0020,          //抱闸停止
            XZeroSpeedFlag = 0x0040,   //0速检测
            XCoin = 0x0080,            //速度一致检测
            XOvrLding = 0x0100,        //过载报警
            XTrqOvrLim = 0x0200,       //正在进行输出限制
            XSpdOvrLim = 0x0400,       //速度指令上限（+限制/-限制）输出
            XHostPot = 0x0800,         //正转禁止输入
            XHostNot = 0x1000,         //反转禁止输入
            XUiPOT = 0x2000,           //BIT.13输入信号
            XUiNOT = 0x4000,           //BIT.14输入信号
            XHostSon = 0x8000          //伺服使能输入信号
        }

        /// <summary>
        /// 第三个寄存器为最近发生的警报信息
        /// </summary>
        public enum Register3Value
        {
            /// <summary>
            /// Masks run from LSB 0x0001 to MSB 0x8000 and have no matching bools below.
            /// </summary>
            ResBit0 = 0x0001,          //LSB
            ResBit1 = 0x0002,
            ResBit2 = 0x0004,
            ResBit3 = 0x0008,
            ResBit4 = 0x0010,
            ResBit5 = 0x0020,
            ResBit6 = 0x0040,
            ResBit7 = 0x0080,
            ResBit8 = 0x0100,
            ResBit9 = 0x0200,
            ResBit10 = 0x0400,
            ResBit11 = 0x0800,
            ResBit12 = 0x1000,
            ResBit13 = 0x2000,
            ResBit14 = 0x4000,
            ResBit15 = 0x8000          //MSB
        }

        /// <summary>
        /// Bools in register 1's bit order, lowest bit first.
        /// </summary>
        public bool PowerOnIntDone = false;    //POV-ON初始化完成
        public bool HostSoff = false;          //软件OFF1
        public bool RegenBrake = false;        //再生制动器动作
        public bool EepromBusy = false;        //EEPROM动作中
        public bool Trcstl = false;            //转矩限制状态
        public bool TrcstH = false;            //正在进行正转（逆转）转矩限制
        public bool XExtCtrl = false;          //外部控制有效
        public bool XAxisEnbl = false;         //轴使能有效
        public bool XMtrType = false;          //旋转型/线性（OFF 来自H/W)
        public bool XIqRefSelL = false;        //转矩指令：通信
        public bool XIqRefSelH = false;        //BIT.10:17
        public bool SpdRefSelL = false;        //速度指令：通信
        public bool XPdRefSelH = false;        //BIT.12:16
        public bool XPosRefSel = false;        //位置指令：通信
        public bool WarnMontor = false;        //警告监测功能选择状态
        public bool FaultMontor = false;       //异常监测功能选择状态

        /// <summary>
        /// Bools in register 2's bit order, lowest bit first.
        /// </summary>
        public bool XSrvRdy = false;          //准备好状态
        public bool XpwmEnbl = false;         //PWM有效/无效
        public bool XPwrRdy = false;          //主电路电源ON
        public bool XSrvEnbl = false;         //处于servo使能中
        public bool XDrvEnbl = false;         //servo使能有效/无效
        public bool XHldBrk = false;          //抱闸停止
        public bool XZeroSpeedFlag = false;   //0速检测
        public bool XCoin = false;            //速度一致检测
        public bool XOvrLding = false;        //过载报警
        public bool XTrqOvrLim = false;       //正在进行输出限制
        public bool XSpdOvrLim = false;       //速度指令上限（+限制/-限制）输出
        public bool XHostPot = false;         //正转禁止输入
        public bool XHostNot = false;         //反转禁止输入
        public bool XUiPOT = false;           //BIT.13输入信号
        public bool XUiNOT = false;           //BIT.14输入信号
        public bool XHostSon = false;         //伺服使能输入信号
    }
    #endregion

    #region 通信数据类
    /// <summary>
    /// Holds one request's settings; it builds no frames itself.
    /// </summary>
    public class CommClass
    {  
        private UInt16 machineAddress;

        [System.ComponentModel.Description("设置从机地址")]
        public UInt16 MachineAddress
        {
            get { return machineAddress; }
            set { machineAddress = value; }
        }

        private UInt16 functionCoderAddress;

        [System.ComponentModel.Description("功能码地址")]
        public UInt16 FunctionCoderAddress
        {
            get { return functionCoderAddress; }
            set { functionCoderAddress = value; }
        }

        /// <summary>
        /// Defaults to 1 so a request made without setting it covers a single register.
        /// </summary>
        private UInt16 registersNumber = 1;

        [System.ComponentModel.Description("需要写入或读取的寄存器个数，1至125")]
        public UInt16 RwRegstersNumber
        {
            get { return registersNumber; }
            set { registersNumber = value; }
        }
        
        /// <summary>
        /// 125 slots, matching the stated 1-125 count range and the Modbus class's value array.
        /// </summary>
        private UInt16[] registersValue = new UInt16[125];

        [System.ComponentModel.Description("写入寄存器的值")]
        public UInt16[] RegistersValue
        {
            get { return registersValue; }
            set { registersValue = value; }
        }

        /// <summary>
        /// 256 bytes hold all 125 registers at two bytes each (250) with room to spare.
        /// </summary>
        public byte[] registersValueByte = new byte[256];

        /// <summary>
        /// Selects which request type the other fields are meant for.
        /// </summary>
        private CommModel commModel;

        [System.ComponentModel.Description("设置通信类型")]
        public CommModel CommModel
        {
            get { return commModel; }
            set { commModel = value; }
        }

    }
    #endregion
}
