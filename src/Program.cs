/*
 * Polls the selected module and sends its results to other windows with WM_COPYDATA. Main builds
 * the settings and the form, polls once, then Run starts a timer that repeats the poll every
 * RenewInterval seconds inside the message loop. Each poll writes the three results to the form
 * and packs them, with the format and an on-air flag, into one UTF-16 string that goes to every
 * top-level window of one class.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

namespace CyveVia
{
    class Program
    {
        const int WM_COPYDATA = 0x004A;
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindowEx(IntPtr hWnd, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Unicode)]
        public static extern int SendMessageCds(IntPtr h, uint m, IntPtr wp, ref Program.COPYDATASTRUCT cds);

        /// <summary>
        /// Sequential layout matches the Win32 COPYDATASTRUCT that the receiving window reads: a
        /// caller-defined number, a byte count, then a pointer to the data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        private const string Separator = "\\0";
        static AssemblyTitleAttribute assemblyTitle;
        static System.Diagnostics.FileVersionInfo ver;
        static Form1 MainForm;

        static void Main(string[] args)
        {
            assemblyTitle = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute));
            ver = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The Settings constructor may ask about a reset and already creates and initializes
            // the module, so the module exists before the first poll.
            MainForm = new Form1(new Settings());
            MainForm.setTitle(assemblyTitle.Title);

            Program program = new Program();
            // Polling once here fills the form right away instead of after the first tick.
            program.RenewMes();
            program.Run();
        }

        public void Run()
        {
            // 定期処理用のTimerオブジェクトを生成～取得間隔の設定
            System.Windows.Forms.Timer MyTimer = new System.Windows.Forms.Timer();
            MyTimer.Tick += new EventHandler(MyClock);
            // The setting is in seconds, so the default 120 gives 120000 ms. The timer is local
            // and set only here, so a later change to RenewInterval does not reach the running
            // timer.
            MyTimer.Interval = MainForm.CSettings.RenewInterval * 1000;
            MyTimer.Enabled = true;

            // アプリケーションを実行
            Application.Run();
        }

        public void MyClock(Object sender, EventArgs e)
        {
            RenewMes();
        }

        /// <summary>
        /// Module errors are caught, so a message is still sent: both results are emptied and the
        /// error text goes in Result2.
        /// </summary>
        public void RenewMes()
        {
            Settings ss = MainForm.CSettings;
            SNowModule m = ss.Module;
            try
            {
                m.GetResults();
                MainForm.setStatusBar(DateTime.Now + " 取得成功");
                MainForm.lightTextBox(true);
            }
            catch (Exception ex)
            {
                MainForm.setStatusBar(DateTime.Now + " 取得失敗");
                m.Result0 = "";
                m.Result1 = "";
                m.Result2 = ex.Message;
                MainForm.lightTextBox(false);
            }

            MainForm.setTextBox(0, m.Result0);
            MainForm.setTextBox(1, m.Result1);
            MainForm.setTextBox(2, m.Result2);

            // With ZeroSend on, the flag is '0' only when both song and artist are empty, and '1'
            // otherwise. With ZeroSend off, it is always '1'.
            char onair = (ss.ZeroSend) ? ((m.Result0 == "" && m.Result1 == "") ? '0' : '1') : ('1');

            // The escaped "\\0" puts a literal backslash and zero between fields, not a NUL
            // character. The messenger sees the fields title, Music, flag, format, then the three
            // results.
            string str = assemblyTitle.Title + "\\0" +
                "Music\\0" + onair + Separator + ss.Format + Separator + m.Result0 + Separator + m.Result1 + Separator + m.Result2;

            IntPtr h = IntPtr.Zero;
            COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)1351;
            cds.lpData = Marshal.StringToHGlobalUni(str);
            // Two bytes are added for the UTF-16 terminator that StringToHGlobalUni writes after
            // the text.
            cds.cbData = System.Text.Encoding.Unicode.GetByteCount(str) + 2;

            // A zero parent searches top-level windows, and each call resumes after the last
            // handle found. The loop ends when zero comes back, so it sends to none, one or many
            // windows.
            while ((h = FindWindowEx(IntPtr.Zero, h, "MsnMsgrUIManager", null)) != IntPtr.Zero)
            {
                SendMessageCds(h, WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            // SendMessage returns only after each window has handled the message, so the buffer is
            // no longer read when it is freed.
            Marshal.FreeHGlobal(cds.lpData);
        }
    }
}
