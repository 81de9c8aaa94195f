using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ModbusTreatySpace;
using ServoPcControlSpace;
using Xunit;

namespace BLDC.Tests
{
    /// <summary>
    /// The drive stand-in (stubs/drive.c) on the test run's own link, started with preset registers
    /// given as address, value pairs.
    /// </summary>
    public sealed class Drive : IDisposable
    {
        /// <summary>
        /// Keyed by the test process id, so two test runs at once use different links, while every
        /// Drive in one run reuses the same path.
        /// </summary>
        public static readonly string Link = "/tmp/bldc-test-" + Process.GetCurrentProcess().Id;
        private readonly Process process;

        public Drive(params int[] registers)
        {
            string file = Path.GetTempFileName();
            using (StreamWriter writer = new StreamWriter(file))
            {
                // Stopping at i + 1 < Length means a trailing value without a partner is not
                // written.
                for (int i = 0; i + 1 < registers.Length; i += 2)
                {
                    writer.WriteLine(registers[i] + " " + registers[i + 1]);
                }
            }
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Dir, "drive"), Link + " " + file);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            process.StandardOutput.ReadLine();      //the link is there once it has said so
        }

        public static string Dir
        {
            get { return Application.StartupPath; }
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            File.Delete(Link);
        }
    }

    /// <summary>
    /// One UI thread for the whole run, pumping messages, and the one main window on it.
    /// </summary>
    public static class Ui
    {
        private static Control invoker;
        private static ServoPcControl main;

        /// <summary>
        /// Built on first use: a background STA thread makes a Control and forces its handle with
        /// CreateControl, so Invoke and BeginInvoke have a window to post to. It then signals and
        /// pumps messages with Application.Run. The caller waits on the event, so the control is
        /// not handed out before its handle exists, and IsBackground lets the test process exit
        /// while the loop still runs.
        /// </summary>
        private static Control Invoker
        {
            get
            {
                if (invoker == null)
                {
                    Control created = null;
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        created = new Control();
                        created.CreateControl();
                        ready.Set();
                        Application.Run();
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                    invoker = created;
                }
                return invoker;
            }
        }

        /// <summary>
        /// The main window, started once with its port on the drive stand-in's link.
        /// </summary>
        public static ServoPcControl Main
        {
            get
            {
                if (main == null)
                {
                    // The port goes into Setting.ini before the window is constructed; the window
                    // is then built and shown on the UI thread and kept for the rest of the run.
                    new Config.IniConfig(Application.StartupPath + "\\Setting.ini").IniWriteValue("Setting", "Port", Drive.Link);
                    main = Run(() => { ServoPcControl m = new ServoPcControl(); m.Show(); return m; });
                }
                return main;
            }
        }

        /// <summary>
        /// Runs func on the UI thread and waits for its result; Control.Invoke passes an exception
        /// thrown there back to the caller.
        /// </summary>
        public static T Run<T>(Func<T> func)
        {
            return (T)Invoker.Invoke(func);
        }

        public static void Run(Action action)
        {
            Invoker.Invoke(action);
        }

        /// <summary>
        /// Starts an action that opens a modal dialog, without waiting for it.
        /// </summary>
        public static void Post(Action action)
        {
            // BeginInvoke returns at once, so a ShowDialog inside the action blocks only the UI
            // thread's modal loop, which still lets later Run calls through.
            Invoker.BeginInvoke(action);
        }

        /// <summary>
        /// Waits for an open form of type T (a dialog or a message box) and returns it.
        /// </summary>
        public static Form WaitForm(string typeName)
        {
            Form found = null;
            // Each probe runs on the UI thread and is repeated every 50 ms until a form turns up
            // or Wait.Until fails.
            Wait.Until(() => (found = Run(() => FindForm(typeName))) != null);
            return found;
        }

        private static Form FindForm(string typeName)
        {
            foreach (Form form in Application.OpenForms)
            {
                // Matching is by short type name and only while visible, so a hidden dialog of
                // that type is passed over.
                if (form.GetType().Name == typeName && form.Visible)
                {
                    return form;
                }
            }
            return null;
        }

        /// <summary>
        /// Clicks a menu item of the main window by its field name.
        /// </summary>
        public static void Menu(string name)
        {
            Run(() => Field<ToolStripMenuItem>(Main, name).PerformClick());
        }

        public static T Child<T>() where T : Form
        {
            // Returns the first MDI child of type T, or null when none is open.
            return Run(() => (T)Array.Find(Main.MdiChildren, c => c is T));
        }

        public static T Field<T>(object owner, string name)
        {
            // Looks up a non-public instance field on the owner's runtime type; a private field
            // declared only on a base class is not found this way.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        public static string Language(string section, string key)
        {
            string language = new Config.IniConfig(Application.StartupPath + "\\Setting.ini").IniReadValue("Setting", "Language");
            // The language file is picked by the current Language setting, so expected texts
            // follow whatever language is active when asked.
            return new Config.IniConfig(Application.StartupPath + "\\Language\\" + language + ".ini").IniReadValue(section, key);
        }

        /// <summary>
        /// Reads the drive's registers through the main window's loop, as the debug assistant does.
        /// </summary>
        public static ushort[] ReadRegisters(ushort address, ushort count)
        {
            ServoPcControl mainForm = Main;
            ushort[] result = null;
            bool asked = false;
            // On the first DebugUpdata send event after asked was cleared, fills in a function 03
            // read of count registers at address from slave 1 and raises the send flag; asked
            // keeps later events from queueing a second request.
            ServoPcControl.ServoPcControlSendMessage send = msg =>
            {
                if (msg == ServoPcControlMessageType.DebugUpdata && !asked)
                {
                    mainForm.CommunicationCell.CommModel = CommModel.Read_03;
                    mainForm.CommunicationCell.MachineAddress = 1;
                    mainForm.CommunicationCell.FunctionCoderAddress = address;
                    mainForm.CommunicationCell.RwRegistersNumber = count;
                    mainForm.CommunicationSendDataUpdata = true;
                    asked = true;
                }
            };
            // A reply is taken only after the request was queued; its first count values are
            // copied out, which ends the wait below.
            ServoPcControl.ServoPcControlReceiveMessage receive = msg =>
            {
                if (msg == ServoPcControlMessageType.DebugUpdata && asked)
                {
                    result = new ushort[count];
                    Array.Copy(mainForm.GetReturnForModbus.ReturnRegistersValue, result, count);
                }
            };
            // On a timeout the request is forgotten, so the next DebugUpdata send event asks
            // again.
            ServoPcControl.ServoPcControlResponseOverTimeMessage overTime = () => asked = false;
            ServoPcControl.ServoPcControlSendMessageEven += send;
            ServoPcControl.ServoPcControlReceiveMessageEven += receive;
            ServoPcControl.ServoPcControlResponseOverTimeMessageEven += overTime;
            // The flag is raised only while the three handlers are attached; the finally clears it
            // and detaches them even when the wait times out.
            mainForm.DebugCmdIsLoad = true;
            try
            {
                Wait.Until(() => result != null);
            }
            finally
            {
                mainForm.DebugCmdIsLoad = false;
                ServoPcControl.ServoPcControlSendMessageEven -= send;
                ServoPcControl.ServoPcControlReceiveMessageEven -= receive;
                ServoPcControl.ServoPcControlResponseOverTimeMessageEven -= overTime;
            }
            return result;
        }
    }

    public static class Wait
    {
        /// <summary>
        /// The condition is checked before each 50 ms sleep, so one that is already true returns at
        /// once; after milliseconds (20 s by default) the test fails through Assert.True.
        /// </summary>
        public static void Until(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting");
                Thread.Sleep(50);
            }
        }
    }
}
