using System;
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
        public static event UpdataDate UpdateDataEvent;          //更新数据
        public static event GetDataList GetDataListEvent;        //获取列表数据
        public static event RootResult RootResultEvent;        //确认权限,参数更改
        public static event Close CloseEvent;//参数控制关闭
        public static event Read ReadEvent;//读参数
        public static event Write WriteEvent;//写参数
        public static event TableInitToModule TableInitToModuleEvent;

        bool ReadIsbusy =false   ;
        /// <summary>
        /// 构造函数，绑定参数功能界面
        /// </summary>
        public Parameter2Control(ServoPcControl mdiNane)
        {
            PcConntrolSpaceParameter2.Parameter2.OutputTheParameterListEvent += SaveTheParameter;//参数输出到文件
            PcConntrolSpaceParameter2.Parameter2.InputTheParameterListEvent += InputTheParameter;//类内函数，将文件的参数导入
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListAllEvent += WriteAllParametere;//写全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListAllEvent += ReadAllParameter;//读全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListOneEvent += ReadOneParameter;//读一个参数
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListOneEvent += WriteOneParameter;//写一个参数
            PcConntrolSpaceParameter2.Parameter2.Parameter2CloseEvent += CloseControl;//注册关闭界面
            global::Root.ParamterRoot.CheckRootEvent += Root;//检查权限
            ParameterModule.Parameter2Module.CommResponeleEvent += this.Parameter2Module_CommResponeleEvent;
            ParameterModule.Parameter2Module.TableInitEvent+= this.Parameter2Module_TableInitEvent;
            Parameter_M = new ParameterModule.Parameter2Module(mdiNane);
            f = mdiNane;
            if(TableInitToModuleEvent !=null) {
                TableInitToModuleEvent();
            }
        }


        private void Parameter2Module_TableInitEvent(System.Data.DataSet Data) {
            TableInitToViewEvent(Data);
        }

        private void Parameter2Module_CommResponeleEvent(Modbus buff) {
            
        }

        /// <summary>
        /// 参数界面关闭处理函数
        /// </summary>
        private void CloseControl()
        {
            CloseEvent();
            PcConntrolSpaceParameter2.Parameter2.OutputTheParameterListEvent -= SaveTheParameter;//参数输出到文件
            PcConntrolSpaceParameter2.Parameter2.InputTheParameterListEvent -= InputTheParameter;//类内函数，将文件的参数导入
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListAllEvent -= WriteAllParametere;//写全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListAllEvent -= ReadAllParameter;//读全部参数
            PcConntrolSpaceParameter2.Parameter2.ReadParameterListOneEvent -= ReadOneParameter;//读一个参数
            PcConntrolSpaceParameter2.Parameter2.WriteParameterListOneEvent -= WriteOneParameter;//写一个参数
            PcConntrolSpaceParameter2.Parameter2.Parameter2CloseEvent -= CloseControl;//注册关闭界面
            global::Root.ParamterRoot.CheckRootEvent -= Root;//检查权限
            ParameterModule.Parameter2Module.CommResponeleEvent -= this.Parameter2Module_CommResponeleEvent;
            ParameterModule.Parameter2Module.TableInitEvent -= this.Parameter2Module_TableInitEvent;
        }

        private void SaveTheParameter(int[] Groud,string Path)
        {
            MsgBoxEvent("导出完成！导出地址" +Path);
        }

        private void InputTheParameter(string Path)
        {
            MsgBoxEvent("输入完成！输入地址"+Path);
        }

        private void WriteAllParametere(int[] groud)
        {
            MsgBoxEvent("写全部参数");
        }

        private void ReadAllParameter(int[] groud)
        {
            System.Threading.Thread Thread = new System.Threading.Thread(ReadAllParameter);
            Thread.Start(groud);
        }
        private void ReadAllParameter(object sender)
        {
            int[] groud = (int[])sender;
            int num = 0, rows = 0;

            while (true) {
                if (ReadIsbusy == false) {
                    if (GetDataListEvent !=null ) {
                        string [] date= GetDataListEvent(num,rows);
                        if (ReadEvent!=null) {
                            MyClassSpace.StringDeal String = new MyClassSpace.StringDeal();
                            ushort Index = String.String2Uint16(date[12]);
                            ushort num1 = 1;
                            ReadEvent(Index, num1);
                        }
                        rows++;
                    }
                }
                if (rows >= groud[num]) {
                    rows = 0;
                    num++;
                }
                if (num >= groud.Length) {
                    ReadIsbusy = false;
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
            MsgBoxEvent("读取一个参数");
        }

        /// <summary>
        /// 写一个参数处理函数
        /// </summary>
        /// <param name="Value">值</param>
        /// <param name="Index">二级功能码</param>
        private void WriteOneParameter(string Value, string Index)
        {
            MsgBoxEvent("写一个参数");
        }
        private void Root(int root, string Password)
        {
            if (root == 1) {
                if (RootResultEvent !=null) {
                    RootResultEvent(true);
                }
            }else {
                if (RootResultEvent !=null) {
                    RootResultEvent(false); 
                }
            }
        }

        private ServoPcControl f;
        private ParameterModule.Parameter2Module Parameter_M;
        public delegate void MsgBox(string msg);
        public delegate void TableInitToView(System.Data.DataSet Data);
        public delegate void UpdataDate(string name, string Data);
        public delegate string[] GetDataList(int Groud, int Rows);
        public delegate void RootResult(bool result);
        public delegate void Close();
        public delegate void Read(ushort Index, ushort Num);
        public delegate void Write(ushort Index, ushort[] Value);
        public delegate void TableInitToModule();

    }
}
