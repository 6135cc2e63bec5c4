/*
 * Drives the download-and-install flow end to end. Next picks an option and a language and presses
 * Go; each test then pumps until the finish or option page shows and checks the installer log, the
 * server's request counts and the boxes answered. Downloads land in the temp directory as a.exe
 * and b.exe, unless an installers folder beside Downloader.exe holds them. The installer program
 * logs its command line and returns 1 on FAIL; otherwise it copies itself into its folder and
 * records that folder under LastInstallDir, which the finish-button tests rely on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace DaldaVan.Tests
{
    public class InstallTests : WindowTest
    {
        /// <summary>
        /// The log shows installers run from these paths, so this is where downloads are saved.
        /// </summary>
        static readonly string TempA = Path.Combine(Path.GetTempPath(), "a.exe");
        static readonly string TempB = Path.Combine(Path.GetTempPath(), "b.exe");

        // Chooses an option and a language on the option page and presses Next.
        static MainWindow Next(MainWindow w, int option = 0, int language = 0)
        {
            // Counts RadioButtons in table order, so option 1 is the second option.
            Find<TableLayoutPanel>(w, "tableLayoutPanel1").Controls.OfType<RadioButton>().ElementAt(option).Checked = true;
            Find<ComboBox>(w, "langComboBox").SelectedIndex = language;
            Find<Button>(w, "button_Go").PerformClick();
            return w;
        }

        // Mono hands the installer its arguments parsed, so the quotes around the language are gone.
        [Fact]
        public void NextDownloadsAndRunsEachFileInOrderThenFinishes()
        {
            // Language index 1 is Deutsch, which reaches each installer as DOWNLOAD_LANGUAGE.
            var w = Next(Open(Ini()), 0, 1);
            Assert.True(Pump(() => FinishPage(w)));
            // Option1 runs a.exe with /S and then b.exe with an empty command line, so b's line
            // keeps a space before the comma.
            Assert.Equal(new[] { TempA + " /S,DOWNLOAD_LANGUAGE=Deutsch", TempB + " ,DOWNLOAD_LANGUAGE=Deutsch" }, Log());
            Assert.Equal("Finish", Find<Button>(w, "button_Go").Text);
            Assert.False(OptionPage(w));
        }

        [Fact]
        public void AnInstallerBesideTheStubIsRunFromThereAndNotDownloaded()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "installers"));
            // With b.exe in the installers folder, the second log line's path names that folder
            // and the server never sees a request for b.exe.
            File.WriteAllBytes(Path.Combine(Dir, "installers", "b.exe"), Installer);
            var w = Next(Open(Ini()));
            Assert.True(Pump(() => FinishPage(w)));
            Assert.Contains("installers", Log()[1]);
            Assert.Equal(0, Server.Requests("b.exe"));
        }

        [Fact]
        public void TheFileEveryOptionWantsIsFetchedAtStartAndItsKeptFinishMovesOn()
        {
            var w = Open(Ini());
            // a.exe is wanted by both options, so it downloads as soon as the window opens;
            // waiting for the full length avoids acting on a half-written file.
            Assert.True(Pump(() => File.Exists(TempA) && new FileInfo(TempA).Length == Installer.Length));
            // Half a second of pumping gives any early fetch of b.exe time to arrive.
            Pump(() => false, 500);
            Assert.Equal(0, Server.Requests("b.exe"));
            Next(w, 1);
            Assert.True(Pump(() => FinishPage(w)));
            // Option index 1 reuses the a.exe fetched at start, so the server saw exactly one
            // request.
            Assert.Equal(1, Server.Requests("a.exe"));
        }

        [Fact]
        public void ADownloadErrorOffersARetryAndNoGoesBack()
        {
            // Every request gets 404. The first box is answered Yes, which retries, and the second
            // No, which returns to the option page, so c.exe is asked for twice.
            Server.Status = name => 404;
            Answers.Enqueue(DialogResult.Yes);
            Answers.Enqueue(DialogResult.No);
            var w = Next(Open(Ini("Option1=Only\nOption1URL1=" + Url("c.exe"))));
            Assert.True(Pump(() => Boxes.Count == 2 && OptionPage(w)));
            Assert.All(Boxes, b => Assert.Contains("Do you want to retry?", b));
            Assert.Equal(2, Server.Requests("c.exe"));
        }

        [Fact]
        public void CancelDuringADownloadGoesBackAndThenExits()
        {
            // Holds each response until Dispose sets Released, so the download stays in progress
            // while cancel is pressed.
            Server.Status = name => { Server.Released.WaitOne(); return 200; };
            var w = Next(Open(Ini("Option1=Only\nOption1URL1=" + Url("c.exe"))));
            var cancel = Find<Button>(w, "button_Cancel");
            Assert.True(Pump(() => Server.Requests("c.exe") == 1));
            // The label counts files, here file 1 of 1.
            Assert.StartsWith("Downloading c.exe (1 of 1)", Find<Label>(w, "label_Downloading").Text);
            cancel.PerformClick();
            Assert.True(OptionPage(w));
            Assert.Equal("Exit", cancel.Text);
            Find<Button>(w, "button_Go").PerformClick();    // a cancelled download starts anew
            Assert.True(Pump(() => Server.Requests("c.exe") == 2));
            cancel.PerformClick();
            // The first click cancels the second download; the second, on the button now reading
            // Exit, closes the window.
            cancel.PerformClick();
            Assert.True(w.IsDisposed);
        }

        [Fact]
        public void AnInstallerThatFailsBringsBackTheOptionPage()
        {
            // FAIL in the command line makes the installer return 1 before it copies itself.
            var w = Next(Open(Ini("Option1=Only\nOption1URL1=" + Url("c.exe") + "\nOption1URL1CmdLine=FAIL")));
            Assert.True(Pump(() => Log().Length == 1 && OptionPage(w)));
            Assert.False(FinishPage(w));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FinishStartsTheInstalledProgramFoundInTheRegistry(bool registered)
        {
            // Option index 1 installs only a.exe, whose run copies the installer program and sets
            // LastInstallDir.
            var w = Next(Open(Ini()), 1);
            Assert.True(Pump(() => FinishPage(w)));
            if (!registered)
                Registry.CurrentUser.OpenSubKey(@"Software\SRC\Dalladex", true).DeleteValue("LastInstallDir");
            Find<Button>(w, "button_Go").PerformClick();
            if (registered)
            {
                Assert.True(w.IsDisposed);
                // The started copy, named as the installed program, logs one line and exits.
                Assert.True(Pump(() => Log().Contains("DalladexGui started")));
            }
            else
            {
                Assert.Single(Boxes);
                Assert.False(w.IsDisposed);
            }
        }

        // A cmd.exe on PATH that logs what it is handed, as Mono splits it into arguments.
        [Fact]
        public void ClosingDeletesTheDownloadsAndScriptsTheStubsDeletion()
        {
            // A shell script named cmd.exe, put first on PATH, records the command the window
            // starts when it closes.
            File.WriteAllText("cmd.exe", "#!/bin/sh\necho \"$@\" >> cmd.log\n");
            Process.Start("chmod", "+x cmd.exe").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + path);
            var w = Open(Ini());
            Assert.True(Pump(() => File.Exists(TempA)));
            w.Close();
            Assert.False(File.Exists(TempA));
            // The batch file is written in the current directory, Dir, and its last line deletes
            // Downloader.exe.
            Assert.Equal("Del \"" + Path.Combine(Dir, "Downloader.exe") + "\"", File.ReadAllLines(Path.Combine(Dir, "BatchScript.bat")).Last());
            // Waits for a full line, since the script runs apart from the test and may still be
            // writing.
            Assert.True(Pump(() => File.Exists("cmd.log") && File.ReadAllText("cmd.log").EndsWith("\n")));
            // The command runs the batch file, deletes it, then deletes each download, here a.exe.
            Assert.StartsWith("/C BatchScript.bat & Del BatchScript.bat & Del " + TempA, File.ReadAllText("cmd.log"));

            var failed = Open("No INI here");    // a window whose INI failed to load has no downloads
            Assert.True(Pump(() => failed.IsDisposed));
            // The command then holds only the batch file steps, with no download to delete.
            Assert.True(Pump(() => File.ReadAllLines("cmd.log").Contains("/C BatchScript.bat & Del BatchScript.bat")));
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }
}
