/*
 * Loads a parameter XML file and either turns it into data tables or reads and writes single
 * fields in it. The file's second top-level node holds group elements, and each group holds
 * parameter elements whose fields are child elements in a fixed order. ParameterDataTable builds
 * one ten-column display table per group. CompareDataTable builds a two-column code and value
 * table per group. Both drop reserved parameters and, unless the caller passes 10, parameters
 * whose Root field is 10. XmlValue finds a parameter by a three-character group prefix and then
 * its exact element name, reparsing the file on every call so each read sees the latest
 * WriteValue.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
namespace PelsaRel.Source.Parameter.parameter
{
    public class ParameterDataTable
    {
        /// <summary>
        /// Positions of the child elements inside one parameter element, from 0 for FunctionCoder
        /// to 16 for Reserve, so the XML must keep this child order. In the built table the same
        /// values double as column indexes shifted by one, because column 0 holds the access
        /// marker.
        /// </summary>
        public enum XmlColumnNameIndex
        { 
        FunctionCoder,//功能码
        Name,//参数名
        Set,//参数设置值
        ValueRange,//参数范围
        SetInit,//初始值
        Unit,//单位
        SetModel,//设置方式
        EffectTime,//生效时间
        Addr,//地址
        Min,
        Max,
        Describe,
        CodeSign,
        PointNum,
        Root,
        StopEdit,
        Reserve,//预留位
        }
        /// <summary>
        /// Holds one DataTable per non-empty group; it is cleared at the start of each GetXmlTable,
        /// so tables from an earlier file do not survive.
        /// </summary>
        DataSet ParameterData = new DataSet();

        /// <summary>
        /// After a new set is assigned here, later GetXmlTable calls clear and fill that set
        /// instead.
        /// </summary>
        public DataSet DataTableList
        {
            set { ParameterData = value; }
            get { return ParameterData; }
        }
        public ParameterDataTable()
        {
        }

        public void TableClear()
        { 
        
        }

        /// <summary>
        /// root is the caller's access grade: 10 reveals parameters whose Root field is 10, and 0
        /// turns on the filled marker for parameters whose Root field is 1. Unparsable Root or
        /// Reserve text, or a missing field, throws out of this method.
        /// </summary>
        public void GetXmlTable(string path, int root)
        {
            ParameterData.Tables.Clear();
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);
            // Each child of the second top-level node is one parameter group and becomes one
            // table.
            int xmlTypeCount = xmlDoc.ChildNodes[1].ChildNodes.Count;//参数分组
            for (int i = 0; i < xmlTypeCount; i++)
            {
                DataTable table = new DataTable();
                string modname = xmlDoc.ChildNodes[1].ChildNodes[i].Name;
                modname = modname.Replace("_", " ");
                table.TableName = modname;
                // Column 0 has an empty caption because it shows the marker, not an XML field.
                table.Columns.Add();
                table.Columns[(int)XmlColumnNameIndex.FunctionCoder].Caption = "";
                table.Columns.Add();

                // Captions for columns 1 to 9 are the element names of fields 0 to 8 of the
                // group's first parameter, with underscores shown as spaces. A group must
                // therefore hold at least one parameter, and that first one supplies the headers
                // even if it is filtered out below.
                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.FunctionCoder].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.Name].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.Name].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.Set].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.Set].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.ValueRange].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.ValueRange].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.SetInit].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.SetInit].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.Unit].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.Unit].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.SetModel].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.SetModel].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.EffectTime].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.EffectTime].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.Addr].Caption = modname;
                table.Columns.Add();

                modname = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.Addr].Name;
                modname = modname.Replace("_", " ");
                table.Columns[(int)XmlColumnNameIndex.Min].Caption = modname;

                int ParameterCount = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes.Count;
                for (int j = 0; j < ParameterCount; j++)
                {                    
                    // With root 1, a parameter whose Root field is 10 is skipped, while with root
                    // 10 it is kept. Reserve must read true or false in any letter case, or
                    // bool.Parse throws.
                    if (root != 10 && int.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Root].InnerText) == 10)
                        continue;

                    if (bool.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Reserve].InnerText))
                    {
                        continue;
                    }
                    table.Rows.Add();

                    // Only a caller with root 0 sees the filled dot, and only on parameters whose
                    // Root field is 1. Every other row, including all rows when root is 1 or 10,
                    // gets the hollow dot.
                    if (root == 0 && int.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Root].InnerText) == 1)
                    {
                        table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.FunctionCoder] = "●";
                    }
                    else
                    {
                        table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.FunctionCoder] = "○";
                    }
                    // Fields 0 to 8 are copied as text into columns 1 to 9; Min through Reserve
                    // never reach the table.
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.Name] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.FunctionCoder].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.Set] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Name].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.ValueRange] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Set].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.SetInit] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.ValueRange].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.Unit] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.SetInit].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.SetModel] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Unit].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.EffectTime] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.SetModel].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.Addr] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.EffectTime].InnerText;
                    table.Rows[table.Rows.Count - 1][(int)XmlColumnNameIndex.Min] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Addr].InnerText;
                }

                    // A group whose parameters were all filtered out produces no table, so table
                    // positions in the set need not match group positions in the file.
                    if (table.Rows.Count > 0)
                    {
                        ParameterData.Tables.Add(table);
                    }
                
            }
            stream.Close();
        }
    }

    /// <summary>
    /// Builds one two-column table per group holding each parameter's function code and setting
    /// value. It applies the same Root and Reserve filtering as ParameterDataTable but keeps group
    /// names as written, underscores included.
    /// </summary>
    public class CompareDataTable
    {
        public enum XmlColumnNameIndex
        { 
        FunctionCoder,//功能码
        Name,//参数名
        Set,//参数设置值
        ValueRange,//参数范围
        SetInit,//初始值
        Unit,//单位
        SetModel,//设置方式
        EffectTime,//生效时间
        Addr,//地址
        Min,
        Max,
        Describe,
        CodeSign,
        PointNum,
        Root,
        StopEdit,
        Reserve,//预留位
        }
        DataSet ParameterData = new DataSet();
        
        public DataSet DataTableList
        {
            set { ParameterData = value; }
            get { return ParameterData; }
        }

        public void GetXmlTable(string path, int root)
        {
            ParameterData.Tables.Clear();
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);
            int xmlTypeCount = xmlDoc.ChildNodes[1].ChildNodes.Count;//参数分组
            for (int i = 0; i < xmlTypeCount; i++)
            {
                DataTable table = new DataTable();
                table.TableName = xmlDoc.ChildNodes[1].ChildNodes[i].Name;
                table.Columns.Add();
                // Column 0 is captioned with the name of field 0 and column 1 with the name of
                // field 2 of the group's first parameter; rows take the text of those same two
                // fields.
                table.Columns[(int)XmlColumnNameIndex.FunctionCoder].Caption = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.FunctionCoder].Name;
                table.Columns.Add();

                table.Columns[(int)XmlColumnNameIndex.Name].Caption = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[0].ChildNodes[(int)XmlColumnNameIndex.Set].Name;

                int ParameterCount = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes.Count;
                // Any exception from a parameter, such as unparsable Root text, is swallowed and
                // discards the whole group's table, because the table is added only after the
                // loop. Failures while setting the captions above sit outside this block and still
                // propagate.
                try
                {
                    for (int j = 0; j < ParameterCount; j++)
                    {
                        // Keeps a parameter when its Root field is not 10, or when both it and the
                        // caller's root are 10. For example, Root 10 with root 2 is dropped. This
                        // equals ParameterDataTable's skip test.
                        if (int.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Root].InnerText) != 10
                             || (root == 10 && int.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Root].InnerText) == 10)
                              )
                        {

                            if (bool.Parse(xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Reserve].InnerText))
                            {
                                continue;
                            }
                            table.Rows.Add();
                            table.Rows[table.Rows.Count - 1][0] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.FunctionCoder].InnerText;
                            table.Rows[table.Rows.Count - 1][1] = xmlDoc.ChildNodes[1].ChildNodes[i].ChildNodes[j].ChildNodes[(int)XmlColumnNameIndex.Set].InnerText;
                        }
                    }
                    
                        if (table.Rows.Count > 0)
                        {
                            ParameterData.Tables.Add(table);
                        }
                    
                }
                catch
                {
                }
            }
            stream.Close();
        }
    }

    /// <summary>
    /// Reads and writes single fields of one parameter file, opening and parsing the file anew for
    /// each call, so calls share no in-memory document.
    /// </summary>
    internal class XmlValue
    {
        string filePath;
        
        public XmlValue(string path)
        {
            filePath = path;
        }
        /// <summary>
        /// 获取参数值 
        /// </summary>
        /// <param name="parameterName">参数名</param>
        /// <param name="index">1、参数显示值
        /// 2、参数范围
        /// 3、出厂设置
        /// 4、单位
        /// 5、设置方式
        /// 6、生效时间
        /// 7、地址
        /// 8、root权限等级</param>
        /// <returns></returns>
        public string GetValue(string parameterName,int index)
        {
            // Stays empty when no group or parameter matches, or when anything throws. That
            // includes a name shorter than three characters, an index past the parameter's fields,
            // or a file that cannot be opened.
            string ReturnValue="";
            FileStream stream = null;
            try 
            {
                stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(stream);
                int groupCount = xmlDoc.ChildNodes[1].ChildNodes.Count;
                int childCount;
                for (int j = 0; j < groupCount; j++)
                {
                    // Groups are matched on their first three characters only. The search stops
                    // after the first matching group even when the parameter is not in it, so a
                    // later group with the same prefix is never searched.
                    if (parameterName.Substring(0, 3) == xmlDoc.ChildNodes[1].ChildNodes[j].Name.Substring(0, 3))
                    {
                        childCount = xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes.Count;
                        for (int k = 0; k < childCount; k++)
                        {
                            if (xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].Name == parameterName)
                            {
                                // index counts the parameter's child elements, so it follows the
                                // XmlColumnNameIndex positions.
                                ReturnValue = xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].ChildNodes[index].InnerText;
                                break;
                            }
                        }
                        break;
                    }
                }
                stream.Close();
                stream.Dispose();
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return ReturnValue;
        }

        /// <summary>
        /// 获取参数名称 
        /// </summary>
        /// <param name="parameterName">参数名</param>
        /// <param name="index">0、功能码
        ///                     1、参数名
        ///                     3、参数范围
        ///                     4、初始值
        ///                     7、备注
        ///                   </param>
        /// <returns></returns>
        public string GetName(string parameterName, int index)
        {
            // Does the same lookup as GetValue but returns the element name of the chosen field.
            // There is no try block here, so a short name, a bad index or an unreadable file
            // throws to the caller.
            string ReturnValue = "";
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);
            int groupCount = xmlDoc.ChildNodes[1].ChildNodes.Count;
            int childCount;
            for (int j = 0; j < groupCount; j++)
            {
                if (parameterName.Substring(0, 3) == xmlDoc.ChildNodes[1].ChildNodes[j].Name.Substring(0, 3))
                {
                    childCount = xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes.Count;
                    for (int k = 0; k < childCount; k++)
                    {
                        // There is no break here, so if a name repeats within the group, the last
                        // matching element wins.
                        if (parameterName == xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].Name)
                        {
                            ReturnValue = xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].ChildNodes[index].Name;
                        }
                    }
                    break;
                }
            }
            stream.Close();
            stream.Dispose();
            return ReturnValue;
        }

        /// <summary>
        /// 向参数文件写入
        /// </summary>
        /// <param name="parameterName">参数名称</param>
        /// <param name="index">
        /// 父节点index=1时，参数信息
        /// 0、功能码
        ///  1、参数名
        ///  3、参数范围
        ///  4、出厂设置
        ///  7、备注
        /// 父节点1到17时，设置类型等信息
        /// 1、参数显示值
        /// 2、参数范围
        /// 3、出厂设置
        /// 4、单位
        /// 5、设置方式
        /// 6、生效时间
        /// 7、地址
        /// 8、root权限等级
        ///</param>
        /// <param name="value">写入字符串</param>
        public void WriteValue(string parameterName, int index, string value)
        {
            // The stream is opened for reading and writing because the same stream loads the
            // document and then saves it back.
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);
            int groupCount = xmlDoc.ChildNodes[1].ChildNodes.Count;
            int childCount;
            for (int j = 0; j < groupCount; j++)
            {
                // If no parameter matches, nothing changes, but the document is still saved back
                // in full.
                if (parameterName.Substring(0, 3) == xmlDoc.ChildNodes[1].ChildNodes[j].Name.Substring(0, 3))
                {
                    childCount = xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes.Count;
                    for (int k = 0; k < childCount; k++)
                    {
                        if (xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].Name == parameterName)
                        {
                            xmlDoc.ChildNodes[1].ChildNodes[j].ChildNodes[k].ChildNodes[index].InnerText = value;
                            break;
                        }
                    }
                    break;
                }
            }
            // Loading leaves the position at the end of the file. Truncating to zero also moves it
            // to the start, so Save overwrites from the beginning and leaves no trailing bytes
            // when the new text is shorter.
            stream.SetLength(0);
            xmlDoc.Save(stream);
            stream.Close();
            stream.Dispose();
        }
        /// <summary>
        /// 反射对应的机型
        /// </summary>
        /// <returns></returns>
        public string MachineTyped()
        {
            FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(stream);

            // Reads the first attribute of the second top-level node, so that node must carry at
            // least one attribute or this lookup throws.
            string machine = xmlDoc.ChildNodes[1].Attributes[0].InnerText;
            stream.Close();
            stream.Dispose();
            return machine;
        }
    }
}
