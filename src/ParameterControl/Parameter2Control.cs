/*
 * Handles the parameter screen's export, import, read, write, close and permission actions against
 * the servo drive. The constructor attaches these handlers, creates a Parameter2Module and then
 * raises TableInitToModuleEvent, so the module loads the parameter table and returns it through
 * Parameter2Module_TableInitEvent to the view. Reads and writes go out through the static
 * ReadEvent and WriteEvent, and each reply or timeout comes back through the module's
 * CommResponseEvent, which clears ReadIsbusy. Bulk reads and writes run on a background thread
 * that waits on that flag, so one request is outstanding at a time. Rows are string arrays in the
 * module's column order: 0 code, 2 set value, 10 address, 12 sign flag, 13 decimal places.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ServoPcControlSpace;
using ModbusTreatySpace;

namespace ParameterControl
{
    /// <summary>
    /// 参数监控类
    /// </summary>
    public class Parameter2Control
    {
        public static  event MsgBox MsgBoxEvent;               //消息框回传函数
        public static event TableInitToView TableInitToViewEvent;//表格初始化加载数据并展示
        public static event UpdateData UpdateDataEvent;          //更新数据
        /// <summary>
        /// Its subscriber returns the row at a group index and a row index within that group, with
        /// columns in the module's ParameterColumnNameIndex order.
        /// </summary>
        public static event GetDataList GetDataListEvent;        //获取列表数据
        public static event RootResult RootResultEvent;        //确认权限,参数更改
        public static event Close CloseEvent;//参数控制关闭
        public static event Read ReadEvent;//读参数
        public static event Write WriteEvent;//写参数
        public static event TableInitToModule TableInitToModuleEvent;

        /// <summary>
        /// Set by ReadParameter and WriteParameter and cleared on every reply or timeout; volatile
        /// because the bulk loop polls it on its own thread while the reply path clears it.
        /// </summary>
        volatile bool ReadIsbusy =false   ;
        /// <summary>
        /// A reply is shown only while this is set, and it is cleared on every response, so a reply
        /// arriving after a timeout is dropped unless a new read has set it again.
        /// </summary>
        string[] readRow;       //正在读取的参数行
        bool writeAll = false;  //写全部参数
        /// <summary>
        /// 构造函数，绑定参数功能界面
        /// </summary>
        public Parameter2Control(ServoPcControl mdiName)
        {
            // These are static events, so CloseControl must detach each handler attached here.
            PcConntrolSpaceParameter2.Parameter2.OutputTheParameterListEvent += SaveTheParameter;//参数输出到文件
            PcConntrolSpaceParameter2.Parameter2.InputTheParameterListEvent += InputTheParameter;//类内函数，将文件的参数导入
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListAllEvent += WriteAllParameter;//写全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListAllEvent += ReadAllParameter;//读全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListOneEvent += ReadOneParameter;//读一个参数
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListOneEvent += WriteOneParameter;//写一个参数
            PcConntrolSpaceParameter2.Parameter2.Parameter2CloseEvent += CloseControl;//注册关闭界面
            global::Root.ParamterRoot.CheckRootEvent += Root;//检查权限
            ParameterModule.Parameter2Module.CommResponseEvent += this.Parameter2Module_CommResponseEvent;
            ParameterModule.Parameter2Module.TableInitEvent+= this.Parameter2Module_TableInitEvent;
            // The module's constructor subscribes to this class's static events, so it must exist
            // before TableInitToModuleEvent is raised below, and TableInitEvent is attached above
            // so the loaded table reaches the view.
            module = new ParameterModule.Parameter2Module(mdiName);
            mainForm = mdiName;
            if(TableInitToModuleEvent !=null) {
                TableInitToModuleEvent();
            }
        }


        private void Parameter2Module_TableInitEvent(System.Data.DataSet Data) {
            TableInitToViewEvent(Data);
        }

        /// <summary>
        /// 参数回复，buff为null时为超时
        /// </summary>
        private void Parameter2Module_CommResponseEvent(Modbus buff) {
            // A null buff means timeout; only a function 3 read reply with a pending row is shown,
            // and a write reply just ends the wait.
            if (buff != null && readRow != null && buff.ReturnCmd == CommModel.Read_03) {
                // Column 12 says whether the register is signed: 65526 becomes -10 when true and
                // stays 65526 when false; bool.Parse throws on any text other than true or false.
                int value = bool.Parse(readRow[12]) ? (int)(short)buff.ReturnRegistersValue[0] : buff.ReturnRegistersValue[0];
                // Column 13 holds decimal places: -10 with 1 place shows as -1, and 65526 with 2
                // places shows as 655.26; the view row is found by its code in column 0.
                UpdateDataEvent(readRow[0], (value / Math.Pow(10, int.Parse(readRow[13]))).ToString());
            }
            // Cleared on every outcome, including timeout, so the bulk loop can issue its next
            // request.
            readRow = null;
            ReadIsbusy = false;
        }

        /// <summary>
        /// 二级功能码PA_05为PA组第5行
        /// </summary>
        private string[] GetRow(string Index) {
            // Takes the number after the underscore, so PA_05 gives row 5; lookups always use
            // group 0, and a code without an underscore is parsed whole.
            return GetDataListEvent(0, int.Parse(Index.Substring(Index.IndexOf('_') + 1)));
        }

        private void ReadParameter(string[] row) {
            ReadIsbusy = true;
            // Stored before the request goes out so the reply handler can find the row's sign and
            // decimal places.
            readRow = row;
            ReadEvent(new MyClassSpace.StringDeal().String2Uint16(row[10]), 1);
        }

        /// <summary>
        /// 写入值按小数位换算回寄存器值
        /// </summary>
        private void WriteParameter(string[] row, string Value) {
            ReadIsbusy = true;
            // Inverse of the read scaling: "-1.5" with 1 place gives -15, which the unchecked cast
            // sends as 65521; Math.Round rounds halves to even, so 0.25 with 1 place gives 2.
            int value = (int)Math.Round(double.Parse(Value) * Math.Pow(10, int.Parse(row[13])));
            WriteEvent(new MyClassSpace.StringDeal().String2Uint16(row[10]), new ushort[] { (ushort)value });
        }

        /// <summary>
        /// 参数界面关闭处理函数
        /// </summary>
        private void CloseControl()
        {
            // Raised first so the module detaches from this class and the main form before this
            // instance detaches its own handlers.
            CloseEvent();
            PcConntrolSpaceParameter2.Parameter2.OutputTheParameterListEvent -= SaveTheParameter;//参数输出到文件
            PcConntrolSpaceParameter2.Parameter2.InputTheParameterListEvent -= InputTheParameter;//类内函数，将文件的参数导入
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListAllEvent -= WriteAllParameter;//写全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListAllEvent -= ReadAllParameter;//读全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListOneEvent -= ReadOneParameter;//读一个参数
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListOneEvent -= WriteOneParameter;//写一个参数
            PcConntrolSpaceParameter2.Parameter2.Parameter2CloseEvent -= CloseControl;//注册关闭界面
            global::Root.ParamterRoot.CheckRootEvent -= Root;//检查权限
            ParameterModule.Parameter2Module.CommResponseEvent -= this.Parameter2Module_CommResponseEvent;
            ParameterModule.Parameter2Module.TableInitEvent -= this.Parameter2Module_TableInitEvent;
        }

        /// <summary>
        /// groups holds each group's row count; each row is saved as code=value from columns 0 and
        /// 2, and File.WriteAllLines replaces any existing file.
        /// </summary>
        private void SaveTheParameter(int[] groups,string Path)
        {
            List<string> lines = new List<string>();
            for (int i = 0; i < groups.Length; i++) {
                for (int j = 0; j < groups[i]; j++) {
                    string[] row = GetDataListEvent(i, j);
                    lines.Add(row[0] + "=" + row[2]);
                }
            }
            File.WriteAllLines(Path, lines);
            MsgBoxEvent("导出完成！导出地址" +Path);
        }

        private void InputTheParameter(string Path)
        {
            foreach (string line in File.ReadAllLines(Path)) {
                string[] pair = line.Split('=');
                // Only lines with exactly one '=' are applied, matched by code; nothing is sent to
                // the drive from here.
                if (pair.Length == 2) {
                    UpdateDataEvent(pair[0], pair[1]);
                }
            }
            MsgBoxEvent("输入完成！输入地址"+Path);
        }

        private void WriteAllParameter(int[] groups)
        {
            // The flag turns the shared loop below into a write loop that sends each row's current
            // value from column 2.
            writeAll = true;
            ReadAllParameter(groups);
        }

        private void ReadAllParameter(int[] groups)
        {
            // The loop runs on its own thread, so this call returns at once while the loop waits
            // for each reply.
            System.Threading.Thread thread = new System.Threading.Thread(ReadAllParameter);
            thread.Start(groups);
        }
        /// <summary>
        /// Issues one request per row whenever ReadIsbusy is clear and moves to the next group once
        /// rows reaches that group's count. For groups {2,0,1} it requests (0,0) and (0,1), skips
        /// group 1, requests (2,0) and returns with num at 3.
        /// </summary>
        private void ReadAllParameter(object sender)
        {
            int[] groups = (int[])sender;
            int num = 0, rows = 0;

            while (true) {
                if (ReadIsbusy == false && num < groups.Length && rows < groups[num]) {
                    if (GetDataListEvent !=null ) {
                        string [] row= GetDataListEvent(num,rows);
                        if (writeAll) {
                            WriteParameter(row, row[2]);
                        } else if (ReadEvent!=null) {
                            ReadParameter(row);
                        }
                        rows++;
                    }
                }
                if (num < groups.Length && rows >= groups[num]) {
                    rows = 0;
                    num++;
                }
                // Returns right after issuing the last request and clears the flag itself; in
                // write mode it also resets writeAll and reports completion.
                if (num >= groups.Length) {
                    ReadIsbusy = false;
                    if (writeAll) {
                        writeAll = false;
                        MsgBoxEvent("写全部参数");
                    }
                    return;
                }
                
            }
        }

        /// <summary>
        /// 读一个参数处理函数
        /// </summary>
        /// <param name="Value">值</param>
        /// <param name="Index">二级功能码</param>
        private void ReadOneParameter(string Value,string  Index)
        {
            // Value is not used, and the message appears as soon as the request is queued, before
            // any reply.
            ReadParameter(GetRow(Index));
            MsgBoxEvent("读取一个参数");
        }

        /// <summary>
        /// 写一个参数处理函数
        /// </summary>
        /// <param name="Value">值</param>
        /// <param name="Index">二级功能码</param>
        private void WriteOneParameter(string Value, string Index)
        {
            WriteParameter(GetRow(Index), Value);
            MsgBoxEvent("写一个参数");
        }
        private void Root(int root, string Password)
        {
            // Access is granted only for level 1 with a password that matches SuperRootString
            // after lowercasing; any other input reports false.
            if (root == 1 && Password.ToLower() == RootSpace.WriteRoot.SuperRootString) {
                if (RootResultEvent !=null) {
                    RootResultEvent(true);
                }
            }else {
                if (RootResultEvent !=null) {
                    RootResultEvent(false); 
                }
            }
        }

        private ServoPcControl mainForm;
        private ParameterModule.Parameter2Module module;
        public delegate void MsgBox(string msg);
        public delegate void TableInitToView(System.Data.DataSet Data);
        public delegate void UpdateData(string name, string Data);
        public delegate string[] GetDataList(int group, int Rows);
        public delegate void RootResult(bool result);
        public delegate void Close();
        public delegate void Read(ushort Index, ushort Num);
        public delegate void Write(ushort Index, ushort[] Value);
        public delegate void TableInitToModule();

    }
}
