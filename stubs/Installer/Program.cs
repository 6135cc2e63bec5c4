// Stand-in, not the product: served in place of the product's installers, and started as the
// installed program DalladexGui.exe by the finish page. It installs a copy of itself and logs what it is asked.
using Microsoft.Win32;

using System;
using System.IO;
using System.Reflection;

namespace DaldaVan.Stubs
{
    static class Installer
    {
        static int Main(string[] args)
        {
            string strInstallDir = Path.Combine(Path.GetTempPath(), "Dalladex");
            string strLog = Path.Combine(strInstallDir, "installer.log");
            string strExe = Assembly.GetEntryAssembly().Location;
            Directory.CreateDirectory(strInstallDir);

            if (string.Equals(Path.GetFileName(strExe), "DalladexGui.exe", StringComparison.OrdinalIgnoreCase))
            {
                File.AppendAllText(strLog, "DalladexGui started" + Environment.NewLine);
                return 0;
            }

            File.AppendAllText(strLog, Environment.CommandLine + Environment.NewLine);
            if (Environment.CommandLine.Contains("FAIL"))
                return 1;

            File.Copy(strExe, Path.Combine(strInstallDir, "DalladexGui.exe"), true);
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\SRC\Dalladex", "LastInstallDir", strInstallDir);
            return 0;
        }
    }
}
