/*
 * Starts the app on an STA thread, applies shared settings, then runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;
namespace RalreRia
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            Application.Run(new Form1());
        }
    }
}
