using System;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// Entry point; the access form decides when the SDK is opened.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before any control is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the access form closes, which ends the process.
            Application.Run(new frmAccesoSistema());
        }
    }
}
