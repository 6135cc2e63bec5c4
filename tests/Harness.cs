/*
 * Sets up and tears down each MainWindow test. Every test instance gets a fresh GUID-named
 * directory as the current directory, a cleared install log, a loopback HTTP server and a 50 ms
 * WinForms timer that answers message boxes on the UI thread. Tests build an INI with Ini, write
 * it after a header line into Downloader.exe with Stub, open the window with Open, then drive
 * controls and call Pump until a condition holds. The timer only ticks while messages are pumped,
 * by Pump or by a modal box's own loop. Server records every request path so tests can count
 * downloads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DaldaVan.Tests
{
    // Runs MainWindow as the program joins it: a stub with an INI appended, the stand-in installer
    // served on a loopback port, and message boxes answered by the test.
    public abstract class WindowTest : IDisposable
    {
        /// <summary>
        /// Must match the path the installer program builds from the temp directory, since Log
        /// reads what each installer run was asked.
        /// </summary>
        protected static readonly string InstallLog = Path.Combine(Path.GetTempPath(), "Dalladex", "installer.log");
        /// <summary>
        /// Read once for the whole test process from Installer.exe in the test output directory; if
        /// that file is missing, type initialisation fails for every test. Server sends these
        /// bytes, and tests compare download lengths against them.
        /// </summary>
        internal static readonly byte[] Installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe"));

        protected readonly Server Server = new Server();
        /// <summary>
        /// Downloader.exe and BatchScript.bat of one test instance land here, apart from those of
        /// any other.
        /// </summary>
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "DaldaVanTest" + Guid.NewGuid().ToString("N"));
        protected readonly List<string> Boxes = new List<string>();
        protected readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 50 };

        protected WindowTest()
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;     // where BatchScript.bat is written
            // Clears any log from an earlier test so Log sees only this test's installer runs.
            File.Delete(InstallLog);
            m_timer.Tick += AnswerBoxes;
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Stop();
            // Copied with ToList because closing a form removes it from OpenForms while the loop
            // walks it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Close();
            // Disposing the server sets Released, which frees any response a test's Status is
            // holding.
            Server.Dispose();
        }

        // Each message box is kept and answered with the next of Answers, or OK.
        void AnswerBoxes(object sender, EventArgs e)
        {
            // ToList keeps the walk valid if answering a box closes it and changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // The DialogResult check skips a box already answered but not yet hidden, so two
                // ticks seeing one box count it once.
                if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                {
                    // Reads the box's private text field by reflection.
                    Boxes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult on a modal form ends its ShowDialog loop, so the code
                    // that showed the box receives this answer.
                    f.DialogResult = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                }
            }
        }

        protected string Url(string name)
        {
            // Uses the numeric loopback address, matching the prefix the listener registered.
            return "http://127.0.0.1:" + Server.Port + "/" + name;
        }

        // Option1: a.exe (/S) then b.exe; Option2: a.exe, so a.exe is wanted by every option.
        protected string Ini(string options = null)
        {
            // Keys sit between the ;ADI-------- and ;ADI-end---- lines. Passing options replaces
            // every Option line, e.g. "Option1=Only\nOption1URL1=..." gives a single option with a
            // single file.
            return ";ADI--------\nWindowTitle=Test Downloader\nTitle=Test Title\nLanguageLabel=Language:\nLanguages=English,Deutsch\n"
                + "Description=Read <a href=\"http://example.com/d\">the site</a>.\n"
                + "FinishMessage=Done. See <a href=\"http://example.com/f\">news</a>\n"
                + "FinishMessage2=<a href=\"http://example.com/f2\">Help</a> is here\n"
                + (options ?? "Option1=First option\nOption1URL1=" + Url("a.exe") + "\nOption1URL1CmdLine=/S\nOption1URL2=" + Url("b.exe")
                    + "\nOption2=Second option\nOption2URL1=" + Url("a.exe"))
                + "\n;ADI-end----\n";
        }

        protected string Stub(string content)
        {
            string strStub = Path.Combine(Dir, "Downloader.exe");
            // Since the INI follows a header line, MainWindow has to find it by its markers.
            File.WriteAllText(strStub, "MZ stand-in for the exe's own bytes\r\n" + content);
            return strStub;
        }

        protected MainWindow Open(string content)
        {
            var w = new MainWindow(Stub(content));
            w.Show();
            // Lets start-up work posted to the message loop run before the test reads controls.
            Application.DoEvents();
            return w;
        }

        protected static T Find<T>(Form w, string name) where T : Control
        {
            // Searches every descendant; Single throws unless exactly one control has the name.
            return (T)w.Controls.Find(name, true).Single();
        }

        protected static bool OptionPage(Form w)
        {
            return Find<TableLayoutPanel>(w, "tableLayoutPanel1").Visible && Find<Button>(w, "button_Go").Visible;
        }

        protected static bool FinishPage(Form w)
        {
            return Find<TableLayoutPanel>(w, "tableLayoutPanel_Finish").Visible;
        }

        // Raises a protected On... event method, as a mouse would.
        protected static void Raise(Control c, string method, EventArgs e)
        {
            // Looks the method up on the control's own type, so an override in a derived control
            // is the one run.
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        protected static string[] Log()
        {
            // An empty array means no installer has run yet.
            return File.Exists(InstallLog) ? File.ReadAllLines(InstallLog) : new string[0];
        }

        /// <summary>
        /// Checks done, pumps messages and sleeps 10 ms in turn; after ms milliseconds (30 s by
        /// default) it returns false without throwing, so callers assert on it. Pump(() =&gt;
        /// false, 500) just runs the loop for half a second.
        /// </summary>
        protected static bool Pump(Func<bool> done, int ms = 30000)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }

    // Serves the stand-in installer for any name; Status may answer otherwise, or hold the answer.
    public sealed class Server : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        readonly List<string> m_requests = new List<string>();
        public readonly int Port;
        /// <summary>
        /// Called on a pool thread for each request with the path minus its leading slash; a code
        /// other than 200 is sent with an empty body.
        /// </summary>
        public Func<string, int> Status = name => 200;
        /// <summary>
        /// A Status can wait on this to hold its response until Dispose sets it.
        /// </summary>
        public readonly ManualResetEvent Released = new ManualResetEvent(false);

        public Server()
        {
            // Port 0 lets the system pick a free port, which is then handed to HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_listener.Start();
            // A background thread does not keep the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Requests(string name)
        {
            lock (m_requests)
                return m_requests.Count(r => r == name);
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext c;
                // Once Dispose closes the listener, GetContext throws and the loop ends.
                try { c = m_listener.GetContext(); }
                catch { return; }
                string name = c.Request.Url.AbsolutePath.TrimStart('/');
                // Recorded before Status runs, so a request counts even while its answer is held.
                lock (m_requests)
                    m_requests.Add(name);
                // Answering on the pool keeps a held response from stopping the listener taking
                // the next request.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        c.Response.StatusCode = Status(name);
                        if (c.Response.StatusCode == 200)
                            c.Response.OutputStream.Write(WindowTest.Installer, 0, WindowTest.Installer.Length);
                        c.Response.Close();
                    }
                    catch { }
                });
            }
        }

        public void Dispose()
        {
            Released.Set();
            m_listener.Close();
        }
    }
}
