/*
 * Connects the parameter controller to the main form's Modbus communication cycle and loads the
 * parameter table from an XML file. A read or write request from Parameter2Control fills the
 * single shared parameterData and sets the main form's ParameterSendApply. When the main form
 * later raises its send message with ParameterUpdata, ParameterSend hands that data over as the
 * communication cell. A ParameterUpdata receive message passes the main form's returned Modbus
 * frame to CommResponseEvent, and a response timeout passes null. Parameter2Control_CloseEvent
 * detaches every handler the constructor attached.
 */
using System;
using ServoPcControlSpace;
using ParameterControl;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using XmlSpace;
using ModbusTreatySpace;

namespace ParameterModule
{
    public class Parameter2Module
    {

        /// <summary>
        /// TableInitEvent is raised without a null check; Parameter2Control subscribes to it before
        /// asking for the table.
        /// </summary>
        public static  event  DataInitTable TableInitEvent;
        public static event CommResponse CommResponseEvent;
        /// <summary>
        /// File name, looked up in the Init folder under the application's startup directory.
        /// </summary>
        string path = "SetpperCloseParameterConfig.xml";
        ServoPcControl mainForm;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mdiName"></param>
        public Parameter2Module(ServoPcControl mdiName)
        {
            // These subscriptions to the main form's and the controller's static events are
            // removed again in Parameter2Control_CloseEvent.
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven += ParameterSend;
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven += CommResponseDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven += ParameterResponseOverTime;
            ParameterControl.Parameter2Control.CloseEvent += Parameter2Control_CloseEvent;
            ParameterControl.Parameter2Control.WriteEvent += Parameter2Control_WriteEvent;
            ParameterControl.Parameter2Control.ReadEvent += Parameter2Control_ReadEvent;
            ParameterControl.Parameter2Control.TableInitToModuleEvent +=Parameter2Control_TableInitToModuleEvent;
            mainForm = mdiName;
        }

        /// <summary>
        /// 参数模块关闭处理函数
        /// </summary>
        private void Parameter2Control_CloseEvent()
        {
            ServoPcControlSpace.ServoPcControl.ServoPcControlSendMessageEven -= ParameterSend;
            ServoPcControlSpace.ServoPcControl.ServoPcControlReceiveMessageEven -= CommResponseDeal;
            ServoPcControlSpace.ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= ParameterResponseOverTime;
            ParameterControl.Parameter2Control.CloseEvent -= Parameter2Control_CloseEvent;
            ParameterControl.Parameter2Control.WriteEvent -= Parameter2Control_WriteEvent;
            ParameterControl.Parameter2Control.ReadEvent -= Parameter2Control_ReadEvent;
            ParameterControl.Parameter2Control.TableInitToModuleEvent -= Parameter2Control_TableInitToModuleEvent;
        }
        /// <summary>
        /// Receive messages of other types are ignored; the returned frame is fetched from the main
        /// form only for ParameterUpdata.
        /// </summary>
        private void CommResponseDeal(ServoPcControlMessageType msg)
        {
            if (ServoPcControlMessageType.ParameterUpdata==msg) {
                Modbus buff = mainForm.GetReturnForModbus;
                if (CommResponseEvent!=null) {
                    CommResponseEvent(buff);
                }
            }
        }
        /// <summary>
        /// One shared request object: every read or write overwrites it, so the controller waits
        /// for the previous reply, through its ReadIsbusy flag, before issuing another. A read
        /// leaves RegistersValue as the last write set it.
        /// </summary>
        CommClass parameterData = new CommClass();
        /// <summary>
        /// 写数据配置
        /// </summary>
        /// <param name="Index"></param>
        /// <param name="Value"></param>
        private void Parameter2Control_WriteEvent(ushort Index, ushort[] Value)
        {
            // Modbus function 6 writes a single register, and the controller passes a one-element
            // array, so RwRegistersNumber is 1; the slave address is fixed at 1.
            parameterData.CommModel=CommModel.Write_06;
            parameterData.FunctionCoderAddress=Index;
            parameterData.RwRegistersNumber=(ushort)Value.Length;
            parameterData.MachineAddress=1;
            parameterData.RegistersValue=Value;
            // This only requests a send; the data goes out when the main form raises its send
            // message with ParameterUpdata.
            mainForm.ParameterSendApply=true;
        }

        private void Parameter2Control_ReadEvent(ushort Index, ushort Num)
        {
            // Modbus function 3 reads Num registers from the given address; the controller asks
            // for 1.
            parameterData.CommModel=CommModel.Read_03;
            parameterData.FunctionCoderAddress=Index;
            parameterData.RwRegistersNumber=Num;
            parameterData.MachineAddress=1;
            mainForm.ParameterSendApply=true;

        }

        /// <summary>
        /// 通讯发送处理函数
        /// </summary>
        /// <param name="msg"></param>
        private void ParameterSend(ServoPcControlMessageType msg)
        {
            // Only ParameterUpdata send messages take the pending request, and
            // CommunicationSendDataUpdata is set after the cell is assigned.
            if (ServoPcControlMessageType.ParameterUpdata==msg) {
                mainForm.CommunicationCell=parameterData;
                mainForm.CommunicationSendDataUpdata=true;    
            }
        }

        /// <summary>
        /// 参数响应超时
        /// </summary>
        private void ParameterResponseOverTime()
        {
            //超时也结束等待中的读写
            if (CommResponseEvent != null) {
                // null is the timeout signal: Parameter2Control clears its pending row and busy
                // flag without showing a value.
                CommResponseEvent(null);
            }
        }

        private void Parameter2Control_TableInitToModuleEvent()
        {
            DataSet dataSet = new DataSet();
            // The path is built from Application.StartupPath, so the file is found relative to the
            // executable, not the working directory.
            XmlOperation xmlOperation = new XmlOperation(Application.StartupPath + "\\Init\\" + path);
            dataSet.Tables.Add();
            // 16 unnamed columns, one per ParameterColumnNameIndex member, so every field is read
            // and written by position.
            for (int i = 0; i < 16; i++) {
                dataSet.Tables[0].Columns.Add();
            }
            //读取节点PARAMETER--ParameterConfig
            XmlNode root = xmlOperation.XmlReadFileValueNode("ParameterConfig", null, null, null);
            // Runs once per child of ParameterConfig, asking each time for the node named PA under
            // the root.
            for (int i = 0; i < root.ChildNodes.Count; i++) {
                //读取节点PARAMETER--PA
                XmlNode group = xmlOperation.XmlReadFileValueNode(root, "PA");
                for (int j = 0; j < group.ChildNodes.Count; j++) {
                    // Rows are added here and then addressed by j, the index within the group.
                    dataSet.Tables[0].Rows.Add();

                    //位数统一
                    string PA_Num;
                    // Pads the index to two digits: j 5 gives PA_05 and j 12 gives PA_12; the node
                    // name stored in column 0 is what GetRow in Parameter2Control parses back to a
                    // row index.
                    if (j < 10) {
                        PA_Num = "0" + j.ToString();
                    } else {
                        PA_Num = j.ToString();
                    }

                    XmlNode parameter = xmlOperation.XmlReadFileValueNode(group, "PA_" + PA_Num);
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.FunctionCoder] = parameter.Name;                       //PA01-00(名称)
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Name] = xmlOperation.XmlReadFileValueString(parameter, "名称");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Set] = xmlOperation.XmlReadFileValueString(parameter, "设定");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Min] = xmlOperation.XmlReadFileValueString(parameter, "最小值");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Max] = xmlOperation.XmlReadFileValueString(parameter, "最大值");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.SetInit] = xmlOperation.XmlReadFileValueString(parameter, "默认参数");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Unit] = xmlOperation.XmlReadFileValueString(parameter, "量纲");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.SetModel] = xmlOperation.XmlReadFileValueString(parameter, "设定方式");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.EffectTime] = xmlOperation.XmlReadFileValueString(parameter, "重新上电");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Addr] = xmlOperation.XmlReadFileValueString(parameter, "通讯地址");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Describe] = xmlOperation.XmlReadFileValueString(parameter, "说明");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.CodeSign] = xmlOperation.XmlReadFileValueString(parameter, "符号");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.PointNum] = xmlOperation.XmlReadFileValueString(parameter, "小数位");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.Root] = xmlOperation.XmlReadFileValueString(parameter, "权限");//读取内容
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.StopEdit] = xmlOperation.XmlReadFileValueString(parameter, "停机设定");//读取内容
                    // Range text joins the two limits with a dash, for example 0—100.
                    dataSet.Tables[0].Rows[j][(int)ParameterColumnNameIndex.ValueRange] = xmlOperation.XmlReadFileValueString(parameter, "最小值") + "—" + xmlOperation.XmlReadFileValueString(parameter, "最大值");
                    if (dataSet != null) {
                        // Raised inside the row loop, so the view receives the same DataSet after
                        // every row, each time with one more row filled.
                        TableInitEvent(dataSet);
                    }
                }
            }
        }

        /// <summary>
        /// Column positions of the table; Parameter2Control reads positions 0, 2, 10, 12 and 13
        /// directly, so reordering members changes what reads and writes use.
        /// </summary>
        private enum ParameterColumnNameIndex
        {
            FunctionCoder, //二级功能码
            Name,          //名称
            Set,           //设定
            ValueRange,    //值域
            Min,           //最小值
            Max,           //最大值
            SetInit,       //默认参数
            Unit,          //量纲
            SetModel,      //设定方式
            EffectTime,    //重新上电
            Addr,          //通讯地址
            Describe,      //说明
            CodeSign,      //符号
            PointNum,      //小数点个数
            Root,          //权限
            StopEdit,      //停机设定
        }
        public delegate void  DataInitTable(System.Data.DataSet Data);
        public delegate void CommResponse(ModbusTreatySpace.Modbus buff);

    }
}
