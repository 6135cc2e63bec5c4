/*
 * Starts the Windows Forms app and hands MainWindow the first command-line argument, or else the
 * program's own executable path.
 */
using System;
using System.Windows.Forms;

namespace DaldaVan
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow(args.Length > 0 ? args[0] : Application.ExecutablePath));
        }
    }
}
