using System;
using System.Windows.Forms;

namespace Meter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. An optional meter address and incoming UDP
        /// port on the command line are read by Form1 itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
