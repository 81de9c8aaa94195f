/*
 * Entry point: enables visual styles and default text rendering, then runs the ServoPcControl form
 * on a single-threaded apartment thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace BLDC
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ServoPcControlSpace.ServoPcControl());
        }
    }
}
