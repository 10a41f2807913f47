/*
 * Sets process-wide Windows Forms defaults; Program calls this before creating any form, because
 * these settings must be applied before the first window exists.
 */
using System.Windows.Forms;

namespace RalreRia
{
    internal static class ApplicationConfiguration
    {
        /// <summary>
        ///  Initializes the application configuration.
        /// </summary>
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
#if NETCOREAPP3_0_OR_GREATER
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
#endif
        }
    }
}
