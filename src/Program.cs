using System;
using System.Windows.Forms;

namespace QXAPIDemo
{
    /// <summary>
    /// Start of the demo.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point of the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmQXDemo());
        }
    }
}
