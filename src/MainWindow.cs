/*
 * Drives a borderless installer-downloader window whose settings come from a key=value block
 * embedded near the end of its own executable. Load reads that block, fills the title, description
 * and finish texts, adds one radio button per option plus a language picker, and prepares a
 * download per URL. Next shows the progress panel, and DownloadNextFile walks the selected
 * option's URLs by the index m_nFileInProgress: each file is downloaded if needed and then run
 * through RunInstall, whose InstallComplete callback either advances to the next file or cancels.
 * After the last file, Finish shows the finish panel, and closing the form schedules deletion of
 * the stub and the downloaded files.
 */
using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;

using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace DaldaVan
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Loads an embedded resource image by its full manifest name. Any failure, including a
        /// missing resource whose stream comes back null, yields null, so the caller gets no image
        /// instead of an exception.
        /// </summary>
        public Image GetImage(string imagename)
        {
            try
            {
                return Image.FromStream(GetType().Assembly.GetManifestResourceStream(imagename));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Default caption and message-box title, replaced by the WindowTitle ini value when that
        /// key exists.
        /// </summary>
        string m_strAppName = "Dalladex Downloader";
        Image m_ImageClose;
        Image m_ImageCloseActive;
        /// <summary>
        /// True between a left-button press and its release on the form or title label; while true,
        /// the window follows the mouse.
        /// </summary>
        bool bMove = false;
        /// <summary>
        /// Throttles progress updates. It is reset and restarted each time the size line is
        /// refreshed.
        /// </summary>
        Stopwatch m_stopwatch = new Stopwatch();
        /// <summary>
        /// Full path of the executable that carries the embedded ini; it is also the file deleted
        /// after the form closes.
        /// </summary>
        string m_strStubExe = "";
        string m_strOrigDir = "";
        /// <summary>
        /// Language passed to each RunInstall. It is set from the combo box's first entry at load
        /// and again on every selection change.
        /// </summary>
        string m_strLanguage;

        Label m_langLabel;
        ComboBox m_langComboBox;

        /// <summary>
        /// Keys compare case-insensitively, so WindowTitle and windowtitle are the same entry, and
        /// a later duplicate key overwrites an earlier one.
        /// </summary>
        Dictionary<string, string> m_ini = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        Point m_dragOriginPoint;
        List<Option> m_options;
        /// <summary>
        /// Downloads keyed by URL string; every lookup uses the selected option's
        /// m_URLs[i].m_strURL.
        /// </summary>
        Dictionary<string, Download> m_downloads;
        /// <summary>
        /// Index into m_selection.m_URLs of the file being handled. -1 means no sequence is active,
        /// which button_Cancel_Click uses to choose between closing the window and cancelling.
        /// </summary>
        int m_nFileInProgress = -1;
        /// <summary>
        /// Assigned by the option radios' CheckedChanged handler; checking the first radio at load
        /// assigns it.
        /// </summary>
        Option m_selection;
        /// <summary>
        /// True while an external installer runs; it blocks Cancel and makes closing ask for
        /// confirmation.
        /// </summary>
        bool m_bRunInProgress = false;
        /// <summary>
        /// Set by Finish; it turns the Go button into the finish action.
        /// </summary>
        bool m_bComplete = false;

        /// <summary>
        /// The stub path must be stored before Load, because ReadIni reads that file.
        /// InitializeComponent must come before the image assignments, because they touch designer
        /// controls.
        /// </summary>
        public MainWindow(string strStub)
        {
            m_strStubExe = strStub;
            m_strOrigDir = Path.GetDirectoryName(strStub);
            InitializeComponent();

            m_ImageClose = GetImage("DaldaVan.Graphics.Close.PNG");
            m_ImageCloseActive = GetImage("DaldaVan.Graphics.CloseActive.png");
            pictureBox_Close.Image = m_ImageClose;
            BackgroundImage = GetImage("DaldaVan.Graphics.BG.png");
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Setup is deferred to Load so that an error can be shown over the window before it
            // closes.
            Load += MainWindow_Load;
        }

        /// <summary>
        /// Turns ini text into LinkLabel content. Literal backslash-n and backslash-t pairs become
        /// a real newline and tab, and each anchor element with a double-quoted href becomes plain
        /// text with a Link over it whose data is the href value.
        /// </summary>
        void SetLinkLabel(LinkLabel l, string t)
        {
            l.LinkClicked += LinkLabel_LinkClicked;
            l.LinkColor = Color.White;
            l.Text = "";
            t = t.Replace("\\n", "\n").Replace("\\t", "\t");
            l.Links.Clear();
            int n = 0;
            foreach (Match m in Regex.Matches(t, "<a\\s+href=\"([^\"]+)\"\\s*>([^\"]+)</a>", RegexOptions.IgnoreCase))
            {
                l.Text += t.Substring(n, m.Index - n);
                // The link start is the text length taken before the link text is appended, so it
                // points where that text begins. Example: with four characters of plain text
                // before the first anchor and a four-character link text, the link covers offsets
                // 4 to 7.
                l.Links.Add(new LinkLabel.Link(l.Text.Length, m.Groups[2].Value.Length, m.Groups[1].Value));
                l.Text += m.Groups[2].Value;
                // n moves past the whole matched anchor, so the next slice of plain text starts
                // after it.
                n = m.Index + m.Length;
            }

            // Appends the text after the last anchor, or the whole string when nothing matched.
            if (t.Length > n)
                l.Text += t.Substring(n);
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Hands the link data to the shell, so a URL opens in its default handler;
                // failures are shown instead of thrown.
                Process.Start(e.Link.LinkData.ToString());
            }
            catch (Exception x)
            {
                MessageBox.Show(this, x.Message, m_strAppName);
            }
        }

        /// <summary>
        /// Missing keys read as empty, so absent texts leave labels blank instead of throwing.
        /// </summary>
        private string GetIni(string strKey)
        {
            if (m_ini.ContainsKey(strKey))
                return m_ini[strKey];
            return "";
        }

        void MainWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the options table shows at start. The progress and finish panels share its
                // location and are toggled later.
                panel_Progress.Visible = false;
                tableLayoutPanel_Finish.Visible = false;
                ReadIni();
                // Checked with ContainsKey so that a missing key keeps the default name instead of
                // making it empty.
                if (m_ini.ContainsKey("WindowTitle"))
                    m_strAppName = GetIni("WindowTitle");
                Text = m_strAppName;

                label_Title.Text = GetIni("Title");

                SetLinkLabel(label_Description, GetIni("Description"));
                SetLinkLabel(linkLabel_Finish, GetIni("FinishMessage"));
                SetLinkLabel(linkLabel_Finish2, GetIni("FinishMessage2"));

                // Each option gets a new auto-sized row appended below the description row.
                m_options = Option.ReadIni(m_ini);
                bool bFirst = true;
                foreach (var option in m_options)
                {
                    tableLayoutPanel1.RowCount++;
                    tableLayoutPanel1.RowStyles.Add(new RowStyle());

                    var radio = new RadioButton();
                    radio.AutoSize = true;
                    radio.Text = option.Description;
                    radio.CheckedChanged += radio_CheckedChanged;
                    radio.Tag = option;
                    radio.BackColor = Color.Transparent;
                    radio.ForeColor = Color.White;
                    // Only the first radio starts checked, which raises CheckedChanged and sets
                    // m_selection.
                    radio.Checked = bFirst;
                    bFirst = false;
                    tableLayoutPanel1.Controls.Add(radio, 0, tableLayoutPanel1.RowCount - 1);
                }

                // The language rows follow all option rows, since each helper appends a row at the
                // current end.
                AddLanguageLabel();
                AddLanguageComboBox();
                m_downloads = Download.InitDownloads(m_options, m_strOrigDir);
            }
            catch (Exception x)
            {
                // Any load failure, such as a missing ini block, is reported and the window
                // closes.
                MessageBox.Show(this, x.Message, m_strAppName);
                Close();
            }
        }

        private void AddLanguageLabel()
        {
            tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            
            m_langLabel = new Label();
            m_langLabel.BackColor = Color.Transparent;
            m_langLabel.ForeColor = Color.White;
            m_langLabel.Name = "langLabel";
            m_langLabel.Text = GetIni("LanguageLabel");
            m_langLabel.Margin = new Padding(0, 21, 3, 3);
            m_langLabel.AutoSize = true;

            tableLayoutPanel1.Controls.Add(m_langLabel, 0, tableLayoutPanel1.RowCount - 1);
        }

        private void AddLanguageComboBox()
        {
            tableLayoutPanel1.RowCount++;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            m_langComboBox = new ComboBox();
            m_langComboBox.FormattingEnabled = true;
            m_langComboBox.Name = "langComboBox";
            m_langComboBox.Margin = new Padding(3, 10, 3, 3);
            m_langComboBox.Size = new Size(200, 23);
            m_langComboBox.SelectedIndexChanged += new EventHandler(langComboBox_SelectedIndexChanged);

            tableLayoutPanel1.Controls.Add(m_langComboBox, 0, tableLayoutPanel1.RowCount - 1);

            // An absent Languages key still yields one empty item, because splitting an empty
            // string gives one element, so the index 0 used next is valid.
            PopulateLanguages();
            SetDefaultLanguage();
        }

        void PopulateLanguages ()
        {
            string langNamesString = GetIni("Languages");

            // Entries are not trimmed, so spaces after commas stay part of each name.
            string[] langNames = langNamesString.Split(',');
            foreach (var langName in langNames) {
                m_langComboBox.Items.Add(langName);
            }
        }

        void SetDefaultLanguage ()
        {
            m_langComboBox.SelectedIndex = 0;
            m_strLanguage = m_langComboBox.Text;
        }

        void radio_CheckedChanged(object sender, EventArgs e)
        {
            // Reads the option from the Tag set at load.
            m_selection = (sender as RadioButton).Tag as Option;
        }

        /// <summary>
        /// Scans the stub's bytes backwards for two 12-byte markers, an end marker ;ADI-end---- and
        /// a start marker ;ADI--------. Because the scan runs backwards, the end marker that
        /// follows the block is seen first. The bytes from the start marker up to the end marker
        /// are then decoded as UTF-8 and parsed as key=value lines.
        /// </summary>
        void ReadIni()
        {
            byte[] data = File.ReadAllBytes(m_strStubExe);
            int nIniEnd = -1;
            // Starts 12 bytes before the end so every n+11 index stays inside the array.
            for (int n = data.Length - 12; n > 0; n--)
            {
                if (data[n] == ';' && data[n + 1] == 'A' && data[n + 2] == 'D' && data[n + 3] == 'I' && data[n + 4] == '-' && data[n + 5] == 'e' && data[n + 6] == 'n' && data[n + 7] == 'd' && data[n + 8] == '-' && data[n + 9] == '-' && data[n + 10] == '-' && data[n + 11] == '-')
                {
                    // Each match found further back overwrites this value, so when the start
                    // marker is hit, it holds the nearest end marker after it.
                    nIniEnd = n;
                }

                if (data[n] == ';' && data[n + 1] == 'A' && data[n + 2] == 'D' && data[n + 3] == 'I' && data[n + 4] == '-' && data[n + 5] == '-' && data[n + 6] == '-' && data[n + 7] == '-' && data[n + 8] == '-' && data[n + 9] == '-' && data[n + 10] == '-' && data[n + 11] == '-')
                {
                    if (nIniEnd < 0)
                        throw new Exception(";ADI-end---- not present in INI");
                    // The decoded text begins with the start marker's own line, which the comment
                    // rule below skips because it starts with ';'.
                    var lines = Encoding.UTF8.GetString(data, n, nIniEnd - n).Split('\n');
                    foreach (var line in lines)
                    {
                        var trimmed = line.Trim();
                        // Blank lines and lines starting with ';' are skipped. Trim also removes
                        // the carriage return left by CRLF line endings.
                        if (trimmed.Length == 0 || trimmed[0] == ';')
                        {
                            continue;
                        }
                        int indexOfEqual = trimmed.IndexOf('=');
                        if (indexOfEqual < 0)
                            throw new Exception("The following line in the INI had no =\n\n" + trimmed);
                        // Splits at the first '=', so values may contain '='. Example: A=b=c
                        // stores key A with value b=c. Spaces before the '=' stay part of the key.
                        m_ini[trimmed.Substring(0, indexOfEqual)] = trimmed.Substring(indexOfEqual + 1);
                    }
                    // Stops at the first start marker met from the end, which is the last one in
                    // the file.
                    break;
                }
            }
            // Reached both when no start marker exists and when the block holds no key lines.
            if (m_ini.Count == 0)
                throw new Exception("Could not find valid INI embedded in exe.  INI must start with ;ADI--------");
        }

        private void pictureBox_Close_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_Close.Image = m_ImageCloseActive;
        }

        private void pictureBox_Close_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_Close.Image = m_ImageClose;
        }

        private void pictureBox_Close_Click(object sender, EventArgs e)
        {
            // While an installer runs, closing needs a Yes confirmation.
            if (m_bRunInProgress)
            {
                if (DialogResult.Yes != MessageBox.Show(this, "There is currently an install running.  Are you sure you want to exit the " + m_strAppName + "?", m_strAppName, MessageBoxButtons.YesNo))
                    return;
            }
            Close();
        }

        /// <summary>
        /// The pressed control captures the mouse so move events keep arriving outside it. The
        /// press point is in the sender's client coordinates.
        /// </summary>
        private void MainWindow_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                (sender as Control).Capture = true;
                bMove = true;
                m_dragOriginPoint = e.Location;
            }
        }

        private void MainWindow_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as Control).Capture = false;
            bMove = false;
        }

        private void MainWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Shifts the window by the mouse's offset from the press point. Example: pressed at
            // (10,10) and moved to (15,12), the form moves 5 right and 2 down. Since the control
            // moves with the window, the offset returns toward zero.
            if (bMove)
                Location = new Point(Location.X + e.X - m_dragOriginPoint.X, Location.Y + e.Y - m_dragOriginPoint.Y);
        }

        /// <summary>
        /// Handles three cases. With an installer running, it only shows a notice. With nothing
        /// started, it closes. During a download sequence, it stops all downloads and returns to
        /// the option list with the button reading Exit.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            if (m_bRunInProgress)
            {
                MessageBox.Show(this, "The installer \"" + m_selection.m_URLs[m_nFileInProgress]?.ToString() + "\" is currently running.\n\nYou must exit that installer to close this application.", m_strAppName);
            }
            else if (m_nFileInProgress < 0)
                Close();
            else
            {
                // Handler removal and each Cancel are wrapped separately, so one failure does not
                // stop the rest of the reset.
                try
                {
                    UnsubscribeDownloadEvents();
                }
                catch
                { }
                if (m_downloads != null)
                {
                    foreach (var d in m_downloads.Values)
                    {
                        try
                        {
                            d.Cancel();
                        }
                        catch
                        { }
                    }
                }
                // Resetting to -1 makes the next Cancel click close the window.
                m_nFileInProgress = -1;
                button_Go.Visible = true;
                button_Cancel.Text = "Exit";
                tableLayoutPanel1.Visible = true;
                panel_Progress.Visible = false;
            }
        }
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every download and deletes temporary files before the form goes away.
            if (m_downloads != null)
            {
                foreach (var d in m_downloads.Values)
                    d.Cancel();
            }
            TempFiles.DeleteFiles();
        }
        /// <summary>
        /// Writes a batch script that checks the task list for this process id once a second,
        /// looping while find reports errorlevel 1, and then deletes the stub executable.
        /// </summary>
        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                string batchFile = "BatchScript.bat";
                // AppendText adds to any existing script of that name in the current directory
                // instead of replacing it.
                using (StreamWriter outputFile = File.AppendText(batchFile))
                {
                    outputFile.WriteLine(":Loop");
                    outputFile.WriteLine("Tasklist /fi \"PID eq " + Process.GetCurrentProcess().Id.ToString() + "\" | find \":\"");
                    outputFile.WriteLine("if Errorlevel 1 (");
                    outputFile.WriteLine("  Timeout /T 1 /Nobreak");
                    outputFile.WriteLine("  Goto Loop");
                    outputFile.WriteLine(")");
                    outputFile.WriteLine("Del \"" + m_strStubExe + "\"");
                }
                // Chains the script, its own deletion and one deletion per download path with &,
                // all in one hidden cmd process.
                StringBuilder command = new StringBuilder("/C " + batchFile + " & Del " + batchFile);
                if (m_downloads != null)
                {
                    foreach (var download in m_downloads)
                    {
                        command.Append(" & Del \"" + download.Value.PathOnDisk + "\"");
                    }
                }

                ProcessStartInfo info = new ProcessStartInfo()
                {
                    Arguments = command.ToString(),
                    WindowStyle = ProcessWindowStyle.Hidden,
                    CreateNoWindow = true,
                    FileName = "cmd.exe"
                };
                Process.Start(info);
            }
            catch
            {
                // no recourse here.
            }
        }

        /// <summary>
        /// After Finish, this button closes the window, first starting the GUI executable when the
        /// checkbox is ticked. Before that, it starts the download sequence.
        /// </summary>
        private void button_Go_Click(object sender, EventArgs e)
        {
            if (m_bComplete)
            {
                try
                {
                    if (checkBox_RunDalladex.Checked)
                    {

                        string strGuiExe = "";
                        // Tries the per-user install folder first, then falls back to the
                        // machine-wide 32-bit registry view when no path was built or the
                        // executable is not there.
                        object o = Registry.GetValue(@"HKEY_CURRENT_USER\Software\SRC\Dalladex", "LastInstallDir", "");
                        if (o != null)
                            strGuiExe = Path.Combine(o.ToString(), "DalladexGui.exe");
                        if (string.IsNullOrEmpty(strGuiExe) || !File.Exists(strGuiExe))
                        {
                            o = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\SRC\Dalladex", "LastInstallDir", "");
                            if (o != null)
                                strGuiExe = Path.Combine(o.ToString(), "DalladexGui.exe");
                        }
                        Process.Start(strGuiExe);
                    }
                    Close();

                }
                catch (Exception x)
                {
                    MessageBox.Show(this, x.Message, m_strAppName);
                }
            }
            else
            {
                panel_Progress.Visible = true;
                tableLayoutPanel1.Visible = false;
                // Set to -1 because DownloadNextFile increments before use, so the first file
                // handled is index 0.
                m_nFileInProgress = -1;
                button_Go.Visible = false;
                button_Cancel.Text = "Cancel";
                DownloadNextFile();
            }
        }

        /// <summary>
        /// Detaches this window's handlers from the current file's download. Only a download whose
        /// file was not already on disk had them attached.
        /// </summary>
        void UnsubscribeDownloadEvents()
        {
            if (m_nFileInProgress >= 0)
            {
                var d = m_downloads[m_selection.m_URLs[m_nFileInProgress].m_strURL];
                if (!d.FileExists)
                {
                    d.DownloadProgressChanged -= d_DownloadProgressChanged;
                    d.DownloadFileCompleted -= d_DownloadFileCompleted;
                }
            }
        }

        /// <summary>
        /// Advances to the next URL of the selected option. Past the last one, it calls Finish. A
        /// file already on disk goes straight to its installer; otherwise its download starts, and
        /// the completion event continues the chain.
        /// </summary>
        void DownloadNextFile()
        {
            progressBar1.Value = 0;
            // Must come before the increment, because it uses the current index to find the
            // previous file's download.
            UnsubscribeDownloadEvents();
            ++m_nFileInProgress;

            // Example: with 3 URLs, indexes 0, 1 and 2 are handled, and the call that raises the
            // index to 3 finishes.
            if (m_nFileInProgress == m_selection.m_URLs.Count)
            {
                Finish();
            }
            else
            {
                var d = m_downloads[m_selection.m_URLs[m_nFileInProgress].m_strURL];
                if (d.FileExists)
                    NowRunInstaller();
                else
                {
                    try
                    {
                        label_Downloading.Text = "Downloading " + d.FileName + " (" + (m_nFileInProgress + 1) + " of " + m_selection.m_URLs.Count + ")";
                        progressBar1.Visible = true;
                        d.DownloadProgressChanged += d_DownloadProgressChanged;
                        d.DownloadFileCompleted += d_DownloadFileCompleted;
                        d.Start();
                        m_stopwatch.Start();
                    }
                    catch (Win32Exception x)
                    {
                        MessageBox.Show(this, x.Message, m_strAppName);
                        button_Cancel_Click(null, null);
                    }

                }
            }
        }

        /// <summary>
        /// Example: 5,242,880 bytes gives 5.0MB. The decimal separator follows the current culture.
        /// </summary>
        static string ConvertToMB(Int64 n)
        {
            double d = n;
            d /= (1024 * 1024);
            return d.ToString("0.0MB");
        }
        
        private void d_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Limits label and bar updates to one per 250 ms.
            if (m_stopwatch.ElapsedMilliseconds < 250)
                return;
            m_stopwatch.Reset();
            m_stopwatch.Start();

            {
                // Drops the previous size line, so the label keeps its first line plus one fresh
                // size line.
                int nNewLine = label_Downloading.Text.IndexOf('\n');
                if (nNewLine >= 0)
                    label_Downloading.Text = label_Downloading.Text.Substring(0, nNewLine);
            }
            label_Downloading.Text += "\n" + ConvertToMB(e.BytesReceived) + " of " + ConvertToMB(e.TotalBytesToReceive);
            progressBar1.Value = e.ProgressPercentage;
        }

        private void d_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancelled downloads end here without any message.
            if (e.Cancelled)
                return;

            if (e.Error != null)
            {
                string url = m_selection.m_URLs[m_nFileInProgress].m_strURL;
                Download d = m_downloads[url];
                string strAppend = "\n\n\nVerify that your internet connection is valid and try again.";
                string strAppendMore = "\n\n(Some issues may be resolved by using individual installers from: http://downloads.example/downloads.html)";
                // Yes cancels and restarts the same download. Its handlers stay attached, so the
                // next completion comes back here. No resets through the Cancel path.
                if (DialogResult.Yes == MessageBox.Show(this, "There was an error downloading \"" + d.FileName + "\":\n\n" + e.Error.Message + strAppend + strAppendMore + "\n\nDo you want to retry?", m_strAppName, MessageBoxButtons.YesNo))
                {
                    d.Cancel();
                    d.Start();
                }
                else
                    button_Cancel_Click(null, null);
            }
            else
            {
                // Starts the next file's download before running this installer, so it can
                // download while the installer runs.
                if ((m_nFileInProgress + 1) < m_selection.m_URLs.Count)
                {
                    var d2 = m_downloads[m_selection.m_URLs[m_nFileInProgress + 1].m_strURL];
                    d2.Start();
                }
                NowRunInstaller();
            }
        }

        /// <summary>
        /// Minimizes the window and disables Cancel while the installer runs. RunInstall reports
        /// back through InstallComplete.
        /// </summary>
        void NowRunInstaller()
        {
            var u = m_selection.m_URLs[m_nFileInProgress];
            var d = m_downloads[u.m_strURL];
            label_Downloading.Text = "Now installing " + d.FileName;
            progressBar1.Visible = false;
            m_bRunInProgress = true;
            button_Cancel.Enabled = false;
            WindowState = FormWindowState.Minimized;
            new RunInstall(this, d, u.m_strCmdLine, m_strLanguage).Run();
        }

        /// <summary>
        /// Restores the window. Success continues with the next file; failure goes through the
        /// Cancel path back to the option list.
        /// </summary>
        internal void InstallComplete(bool bSuccess)
        {
            m_bRunInProgress = false;
            WindowState = FormWindowState.Normal;
            button_Cancel.Enabled = true;
            if (bSuccess)
                DownloadNextFile();
            else
                button_Cancel_Click(null, null);
        }

        /// <summary>
        /// Moves the Go button into the Cancel button's place and shows only the finish panel.
        /// m_bComplete makes the next Go click run the finish action.
        /// </summary>
        void Finish()
        {
            m_nFileInProgress = -1;
            m_bComplete = true;
            button_Go.Text = "Finish";
            button_Go.Visible = true;
            button_Cancel.Enabled = false;
            button_Cancel.Visible = false;
            button_Go.Location = button_Cancel.Location;
            tableLayoutPanel1.Visible = false;
            panel_Progress.Visible = false;
            tableLayoutPanel_Finish.Visible = true;
        }

        /// <summary>
        /// Keeps the language used by later installers in step with the combo box.
        /// </summary>
        private void langComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_strLanguage = m_langComboBox.Text;
        }
    }
}
