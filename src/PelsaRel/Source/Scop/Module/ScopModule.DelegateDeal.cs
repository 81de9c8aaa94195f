/*
 * Connects the oscilloscope module to the servo controller's and the scope control's static
 * events, and answers the scope control's requests. INI reads and writes open the file under the
 * application's startup folder on every call. Register reads and writes fill the shared
 * sendInformation request, mark it unanswered and awaited, set ScopSendApply and then block in
 * GetResponseStatus until a reply, timeout, reconnect or close releases them. Closing clears
 * ScopIsLoad and the wait flag before it detaches every handler, so no waiting call stays blocked.
 */
using PelsaRel.Source.Scop.Control;
using ConfigChannel;
using ServoPcControlSpace;
using Config;
using System.Windows.Forms;

namespace PelsaRel.Source.Scop.Module
{
    public partial class Module
    {
        /// <summary>
        /// Raised by ConfigInit once for each of channels 1 to 4, so handlers must already be
        /// attached when a Module is constructed.
        /// </summary>
        public delegate void ChannelValueInit(int channel, ConfigChannel.ChannelValue value);
        public static event ChannelValueInit ChannelValueInitEven;

        public delegate void ResponseOverTime();       //定义超时处理委托
        /// <summary>
        /// Static and shared by every Module; ScopResponseOverTime raises it before it releases the
        /// waiting request.
        /// </summary>
        public static event ResponseOverTime ResponseOverTimeEvent;     //超时处理事件

        /// <summary>
        /// Every subscription is to a static event, so this instance keeps receiving them until
        /// DelegateEventRemove runs; a second Module built without closing the first attaches a
        /// second set.
        /// </summary>
        private void DelegateEventAdd()
        {
            //电脑——SCOP
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven += new ServoPcControl.ServoPcControlSendMessage(ScopSend);
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven += new ServoPcControl.ServoPcControlReceiveMessage(CommResponseDeal);
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven += new ServoPcControl.ServoPcControlResponseOverTimeMessage(ScopResponseOverTime);
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOnLineMessageEven += new ServoPcControl.ServoPcControlSystemOnLineMessage(SystemOnLineReadAll);
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOffLineMessageEven += new ServoPcControl.ServoPcControlSystemOffLineMessage(ScopSystemOffLine);
            ServoPcControlSpace.ServoPcControl.ServoPcControlVerifyMessageEven += new ServoPcControl.ServoPcControlVerifyErrorMessage(ScopVerifyErrorDeal);
            //SCOP配置模块
            PelsaRel.Source.Scop.Control.Control.ChangeConfigEven += new Source.Scop.Control.Control.ChangeConfig(Control_ChangeConfigEven);
            PelsaRel.Source.Scop.Control.Control.ReadConfigEvent += new Source.Scop.Control.Control.ReadConfig(Control_ReadConfigEven);

            PelsaRel.Source.Scop.Control.Control.ReadDataEven += new Source.Scop.Control.Control.ReadData(Control_ReadDataEven);
            PelsaRel.Source.Scop.Control.Control.OverTimeEven += new Source.Scop.Control.Control.OverTime(Control_OverTimeEven);
            PelsaRel.Source.Scop.Control.Control.WriteDataEvent += new Source.Scop.Control.Control.WriteData(Control_WriteDataEvent);
            PelsaRel.Source.Scop.Control.Control.ControlCloseEvent += new Source.Scop.Control.Control.ControlClose(Control_ControlCloseEvent);
        }

        /// <summary>
        /// Each -= uses a new delegate, and this still detaches the matching handler because
        /// delegate equality compares target and method.
        /// </summary>
        private void DelegateEventRemove()
        {
            //电脑——SCOP
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven -= new ServoPcControl.ServoPcControlSendMessage(ScopSend);
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven -= new ServoPcControl.ServoPcControlReceiveMessage(CommResponseDeal);
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= new ServoPcControl.ServoPcControlResponseOverTimeMessage(ScopResponseOverTime);
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOnLineMessageEven -= new ServoPcControl.ServoPcControlSystemOnLineMessage(SystemOnLineReadAll);
            ServoPcControlSpace.ServoPcControl.ServoPcControlSystemOffLineMessageEven -= new ServoPcControl.ServoPcControlSystemOffLineMessage(ScopSystemOffLine);
            ServoPcControlSpace.ServoPcControl.ServoPcControlVerifyMessageEven -= new ServoPcControl.ServoPcControlVerifyErrorMessage(ScopVerifyErrorDeal);
            //SCOP配置模块
            PelsaRel.Source.Scop.Control.Control.ChangeConfigEven -= new Source.Scop.Control.Control.ChangeConfig(Control_ChangeConfigEven);
            PelsaRel.Source.Scop.Control.Control.ReadConfigEvent -= new Source.Scop.Control.Control.ReadConfig(Control_ReadConfigEven);

            PelsaRel.Source.Scop.Control.Control.ReadDataEven -= new Source.Scop.Control.Control.ReadData(Control_ReadDataEven);
            PelsaRel.Source.Scop.Control.Control.OverTimeEven -= new Source.Scop.Control.Control.OverTime(Control_OverTimeEven);
            PelsaRel.Source.Scop.Control.Control.WriteDataEvent -= new Source.Scop.Control.Control.WriteData(Control_WriteDataEvent);
            PelsaRel.Source.Scop.Control.Control.ControlCloseEvent -= new Source.Scop.Control.Control.ControlClose(Control_ControlCloseEvent);
        }

        /// <summary>
        /// path is appended to StartupPath with no separator, so it must start with a backslash,
        /// e.g. @"\Config\ScopInit.ini".
        /// </summary>
        void Control_ChangeConfigEven(string path, string section, string key, string value)
        {
            string dir = Application.StartupPath;
            IniConfig ini = new IniConfig(dir + path);
            ini.IniWriteValue(section, key, value);
        }

        /// <summary>
        /// Builds the path the same way as Control_ChangeConfigEven and returns whatever
        /// IniReadValue gives back.
        /// </summary>
        string Control_ReadConfigEven(string path, string section, string key)
        {
            string dir = Application.StartupPath;
            IniConfig ini = new IniConfig(dir + path);
            return ini.IniReadValue(section, key);
        }

        /// <summary>
        /// Example: addr 0x1000 and num 4 queue a function 03 read of 4 registers, and a successful
        /// reply returns a 4-element array.
        /// </summary>
        private ushort[] Control_ReadDataEven(ushort machineNum, ushort addr, int num)
        {
            sendInformation.CommModel = ModbusTreatySpace.CommModel.Read_03;
            sendInformation.FunctionCoderAddress = addr;
            // The cast is unchecked by default, so num 65536 wraps to 0.
            sendInformation.RwRegistersNumber = (ushort)num;
            sendInformation.MachineAddress = machineNum;
            responseSuccessful = false;
            waitingResponse = true;
            mainForm.ScopSendApply = true;
            ushort[] buff;
            // Blocks until a reply, timeout, reconnect or close clears waitingResponse.
            if (GetResponseStatus())
            {
                buff = GetResponseData(num);
            }
            else
            {
                // An empty array is the failure signal, so callers tell failure apart by Length 0.
                buff = new ushort[0];
            }
            return buff;
        }

        private void Control_OverTimeEven()
        {
            SetOverTime();
        }

        /// <summary>
        /// Returns true only if CommResponseDeal ended the wait; a timeout, reconnect, close or
        /// SetOverTime makes it false.
        /// </summary>
        private bool Control_WriteDataEvent(ushort machineNum, ushort addr, int num, ushort[] buff)
        {
            sendInformation.CommModel = ModbusTreatySpace.CommModel.WriteMultiple_10;
            sendInformation.FunctionCoderAddress = addr;
            sendInformation.RwRegistersNumber = (ushort)num;
            sendInformation.MachineAddress = machineNum;
            // buff and sendInformation.RegistersValue must each hold at least num entries.
            for (int i = 0; i < num; i++)
            {
                sendInformation.RegistersValue[i] = buff[i];
            }
            // Set only after the whole request is filled, because ScopSend copies sendInformation
            // as it stands.
            responseSuccessful = false;
            waitingResponse = true;
            mainForm.ScopSendApply = true;
            return GetResponseStatus();
        }

        /// <summary>
        /// The wait is released before the handlers are detached, and the waiting GetResponseStatus
        /// returns false, as the request cleared responseSuccessful.
        /// </summary>
        void Control_ControlCloseEvent()
        {
            mainForm.ScopIsLoad = false;
            waitingResponse = false;
            DelegateEventRemove();
        }
    }
}
