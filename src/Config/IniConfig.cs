/*
 * Wraps the kernel32 private-profile calls for one INI file whose path is fixed at construction.
 * Values are written by section and key, a whole section can be removed, and reads come back as
 * strings decoded with the system ANSI code page.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Config
{
    class IniConfig
    {
        private string path;

        #region 声明读写INI文件的API函数     
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        private static extern long GetPrivateProfileString(string section, string key, string defVal, byte[] retVal, int size, string filePath);
        #endregion

        #region     类的构造函数，传入INI文件名     
        public IniConfig(string path)
        {
            this.path = path;
        }
        #endregion

        #region     写INI文件     
        public void IniWriteValue(string section, string key, string iValue)
        {
            WritePrivateProfileString(section, key, iValue, this.path);
        }//function
        #endregion

        #region     删除一个Section
        public void DeleteSection(string section, string iValue)
        {
            // Passing a null key to WritePrivateProfileString deletes the section along with every
            // key in it.
            WritePrivateProfileString(section, null, null, this.path);
        }//function
        #endregion

        #region     读取INI文件中的配置值     
        public string IniReadValue(string section, string key)
        {
            byte[] buffer = new byte[255];
            // The empty default means a missing section or key returns an empty string; values
            // longer than 254 bytes are cut to fit the 255-byte buffer.
            GetPrivateProfileString(section, key, "", buffer, 255, this.path);
            int validLen = 0;//有效字符串长度
            // The API ends the value with a zero byte, so the length is counted up to it; for
            // "COM3", validLen is 4.
            foreach (byte item in buffer)
            {
                if (item == 0)
                {
                    break;
                }
                validLen++;
            }
            byte[] tmpBuffer = new byte[validLen];
            for (int i = 0; i < validLen; i++)
            {
                tmpBuffer[i] = buffer[i];
            }
            return Encoding.Default.GetString(tmpBuffer);
        }//function
        #endregion

    }//class
}//namespace Config
