/*
 * Keeps one file path and offers two operations on it: CreatText creates or empties the file, and
 * WriteJournal appends one line. Path must be set before either call, because both use it exactly
 * as given.
 */
using System.IO;
using System.Windows.Forms;

namespace MyClassSpace
{
    /// <summary>
    /// 日志类
    /// </summary>
    public class Log
    {
        private string path = "";//文件路径

        public Log()
        {
        }

        #region 属性定义
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        #endregion

        #region 创建日志
        public void CreatText()
        {
                // FileMode.Create truncates an existing file to zero length, so this call wipes
                // any earlier log lines.
                FileStream fs = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                StreamWriter sw = new StreamWriter(fs);//创建写入流
                sw.Flush();//关闭缓冲区
                sw.Close();
                fs.Dispose();//释放资源
         }
        #endregion

        #region 写入日志
        public void WriteJournal(string log)
        {
            StreamWriter sw = File.AppendText(path);
            sw.WriteLine(log);
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }
        #endregion
    }
}
