/*
 * Builds the oscilloscope module around one servo controller: the constructor marks the scope as
 * loaded, subscribes the event handlers and passes four channel settings from Config\ScopInit.ini
 * to ChannelValueInitEven handlers. A request is held in sendInformation and is copied into the
 * controller's CommunicationCell when the controller raises a ScopData send message. Callers then
 * wait in GetResponseStatus on waitingResponse, which the reply, timeout, reconnect and close
 * handlers clear. responseSuccessful tells them how the wait ended, and a successful read leaves
 * the registers in responseBuff.
 */
using System;
using ServoPcControlSpace;
using Config;
using System.Drawing;
using System.Windows.Forms;
using ConfigChannel;

namespace PelsaRel.Source.Scop.Module
{
    public partial class Module
    {
        ServoPcControl mainForm;

        /// <summary>
        /// The single pending request: read, write and ScopSend share it, so only one request can
        /// be in flight at a time.
        /// </summary>
        CommClass sendInformation = new CommClass();

        public Module(ServoPcControl mdiName)
        {
            mainForm = mdiName;
            // Set before the handlers attach, because GetResponseStatus keeps waiting only while
            // ScopIsLoad is true.
            mainForm.ScopIsLoad = true;
            DelegateEventAdd();
            ConfigInit();
        }

        ~Module()
        {
        }

        void ConfigInit()
        {
            ////设定通道值初始化,读取初始化文本
            string applicationRoute = System.Windows.Forms.Application.StartupPath;
            IniConfig scopInit = new IniConfig(applicationRoute + @"\Config\ScopInit.ini");

            // One instance is reused for all four channels. Channel 1 reads no GainIndex key, so
            // its GainIndex stays at the value a new ChannelValue starts with.
            ChannelValue cgInit = new ChannelValue();
            // Each Parse throws if the INI value does not parse, and that exception escapes the
            // constructor.
            cgInit.ChannelMeasureIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel1Measure"));
            // The key holds a packed ARGB int; e.g. -16776961 is 0xFF0000FF, opaque blue.
            cgInit.ChannelColor = Color.FromArgb(Int32.Parse(scopInit.IniReadValue("Setting", "Channel1Color")));
            cgInit.Y0Offset = float.Parse(scopInit.IniReadValue("Setting", "Channel1Y0Offset"));
            cgInit.Enable = bool.Parse(scopInit.IniReadValue("Setting", "Channel1Enable"));
            cgInit.ChannelDiv = decimal.Parse(scopInit.IniReadValue("Setting", "Channel1Div"));
            ChannelValueInitEven(1, cgInit);

            cgInit.ChannelMeasureIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel2Measure"));
            cgInit.ChannelColor = Color.FromArgb(Int32.Parse(scopInit.IniReadValue("Setting", "Channel2Color")));
            cgInit.Y0Offset = float.Parse(scopInit.IniReadValue("Setting", "Channel2Y0Offset"));
            cgInit.GainIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel2GainIndex"));
            cgInit.Enable = bool.Parse(scopInit.IniReadValue("Setting", "Channel2Enable"));
            cgInit.ChannelDiv = decimal.Parse(scopInit.IniReadValue("Setting", "Channel2Div"));
            ChannelValueInitEven(2, cgInit);

            cgInit.ChannelMeasureIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel3Measure"));
            cgInit.ChannelColor = Color.FromArgb(Int32.Parse(scopInit.IniReadValue("Setting", "Channel3Color")));
            cgInit.Y0Offset = float.Parse(scopInit.IniReadValue("Setting", "Channel3Y0Offset"));
            cgInit.GainIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel3GainIndex"));
            cgInit.Enable = bool.Parse(scopInit.IniReadValue("Setting", "Channel3Enable"));
            cgInit.ChannelDiv = decimal.Parse(scopInit.IniReadValue("Setting", "Channel3Div"));
            ChannelValueInitEven(3, cgInit);

            cgInit.ChannelMeasureIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel4Measure"));
            cgInit.ChannelColor = Color.FromArgb(Int32.Parse(scopInit.IniReadValue("Setting", "Channel4Color")));
            cgInit.Y0Offset = float.Parse(scopInit.IniReadValue("Setting", "Channel4Y0Offset"));
            cgInit.GainIndex = Int32.Parse(scopInit.IniReadValue("Setting", "Channel4GainIndex"));
            cgInit.Enable = bool.Parse(scopInit.IniReadValue("Setting", "Channel4Enable"));
            cgInit.ChannelDiv = decimal.Parse(scopInit.IniReadValue("Setting", "Channel4Div"));
            ChannelValueInitEven(4, cgInit);
        }

        /// <summary>
        /// waitingResponse and responseSuccessful form the handshake between the requesting call
        /// and the event handlers; a request sets both before ScopSendApply, so no reply can come
        /// first, and a reply sets responseSuccessful before it ends the wait.
        /// </summary>
        volatile bool waitingResponse = false;     //等待回复
        bool responseSuccessful = false;           //是否回复正确标识符
        ushort[] responseBuff = new ushort[125];    //接受到的数据
        /// <summary>
        /// Polls without yielding. It stops only when another handler clears waitingResponse or
        /// ScopIsLoad is found false, and it returns whatever responseSuccessful holds at that
        /// moment.
        /// </summary>
        bool GetResponseStatus()
        {
            while (waitingResponse)
            {
                if (!mainForm.ScopIsLoad)
                {
                    waitingResponse = false;
                }
            }
            return responseSuccessful;
        }

        /// <summary>
        /// Has the same effect as a device timeout, but without raising ResponseOverTimeEvent, so
        /// the waiting request returns false.
        /// </summary>
        public void SetOverTime()
        {
            responseSuccessful = false;
            waitingResponse = false;
        }

        private void ScopSend(ServoPcControlMessageType msg)//通讯发送数据
        {
            // Any message type other than ScopData returns without touching CommunicationCell.
            if (msg == ServoPcControlMessageType.ScopData)
            {
                mainForm.CommunicationCell.CommModel = sendInformation.CommModel;
                mainForm.CommunicationCell.FunctionCoderAddress = sendInformation.FunctionCoderAddress;
                mainForm.CommunicationCell.MachineAddress = sendInformation.MachineAddress;
                mainForm.CommunicationCell.RegistersValue = sendInformation.RegistersValue;
                mainForm.CommunicationCell.RwRegistersNumber = sendInformation.RwRegistersNumber;
                // Set last, after every field of CommunicationCell has been filled.
                mainForm.CommunicationSendDataUpdata = true;
            }
        }

        /// <summary>
        /// Copies the first num entries. Array.Copy throws ArgumentException if num exceeds
        /// responseBuff's length.
        /// </summary>
        private ushort[] GetResponseData(int num)//获取返回值
        {
            ushort[] buff = new ushort[num];
            Array.Copy(responseBuff, buff, num);
            return buff;
        }

        private void CommResponseDeal(ServoPcControlMessageType msg)//通讯返回数据处理
        {
            // Only ScopData replies end the wait; other message types are ignored.
            if (msg == ServoPcControlMessageType.ScopData)
            {
                responseBuff = mainForm.GetReturnForModbus.ReturnRegistersValue;

                responseSuccessful = true;
                waitingResponse = false;
            }
        }

        /// <summary>
        /// Subscribers to ResponseOverTimeEvent run before the waiting request is released as
        /// failed.
        /// </summary>
        private void ScopResponseOverTime()//设备无响应
        {
            ResponseOverTimeEvent();
            responseSuccessful = false;
            waitingResponse = false;
        }

        /// <summary>
        /// A reconnect releases any waiting request as failed.
        /// </summary>
        private void SystemOnLineReadAll()//连接上线
        {
            waitingResponse = false;
            responseSuccessful = false;
        }

        private void ScopSystemOffLine()//系统离线
        {
        }

        /// <summary>
        /// Sets ScopSendApply again and leaves sendInformation unchanged, so the waiting caller
        /// keeps waiting on the same request.
        /// </summary>
        private void ScopVerifyErrorDeal(ServoPcControlMessageType msg)
        {
            if (msg == ServoPcControlMessageType.ScopData)
            {
                mainForm.ScopSendApply = true;
            }
        }
    }
}
