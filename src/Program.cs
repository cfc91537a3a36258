using System;
using System.Windows.Forms;

namespace CCRServer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ComSelect is the main form, so closing it ends the application.
            Application.Run(new ComSelect());
        }
    }
}
