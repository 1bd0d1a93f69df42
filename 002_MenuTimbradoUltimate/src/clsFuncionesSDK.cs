/*
 * Points an external SDK at an installed system and opens companies through it.
 * setCurrentDirectory turns a system index into a registry key, a caption and a value for
 * SDK.lLicencia. It then reads DIR_INSTALACION from that key under HKEY_LOCAL_MACHINE, makes it
 * the SDK's current directory and sets the caption through setNombrePaq. setAbreEmpresa opens a
 * company path. SDK calls report failure with a non-zero code, which is passed to SDK.rError.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;

namespace MenuTimbradoUltimate
{
    class clsFuncionesSDK
    {
        clsAdministradorINI objini;
        /// Constructor por defecto
        public clsFuncionesSDK()
        {
            // The INI path is built from the executable's folder, so an executable in C:\App reads
            // C:\App\INIs\Config.ini.
            string rutaAdmon = Path.GetDirectoryName(Application.ExecutablePath) + @"\INIs\Config.ini";
            objini = new clsAdministradorINI(rutaAdmon);
        }

        /// <summary>
        /// Establece el Directorio de Trabajo del Sistema del PC
        /// </summary>
        /// <param name="iSistema">Recibe la Exe del PC</param>
        public void setCurrentDirectory(int iSistema)
        {
            string rutaRegistro = "";
            string nombrepaq = "";
            // Index 0 and every value other than 1 and 2 choose the same key and caption. Cases 0,
            // 1 and default store the index itself in lLicencia, while case 2 stores 205.
            // Convert.ToByte throws OverflowException for an index outside 0–255, such as -1 or
            // 300.
            switch (iSistema)
            {
                case 0://Sistema Comercial 4.0 ** 2014
                    rutaRegistro = @"Software\WOW6432Node\Computación en Acción, SA CV\Aspel SAE\4.00";
                    // Convert.ToChar(10) inserts a line feed, so the caption spans three lines.
                    // Case 2 uses character 13, a carriage return, instead.
                    nombrepaq = "CONTPAQ I COMERCIAL " + Convert.ToChar(10) + "Versión: 4.0." + Convert.ToChar(10) + "Contable";
                    SDK.lLicencia = Convert.ToByte(iSistema);
                    break;
                case 1://Sistema Bancos 1.1 ** 2014
                    rutaRegistro = @"Software\WOW6432Node\Computación en Acción, SA CV\Aspel BANCOS\1.00";
                    nombrepaq = "CONTPAQ I BANCOS  " + Convert.ToChar(10) + "Versión: 1.1." + Convert.ToChar(10) + "RENNOREN Consulting";
                    SDK.lLicencia = Convert.ToByte(iSistema);
                    break;
                case 2://Sistema Nóminas 7.0 ** 2014
                    rutaRegistro = @"Software\WOW6432Node\Computación en Acción, SA CV\Aspel NOI\7.00";
                    nombrepaq = "NOI 7.0 SDK" + Convert.ToChar(13) + "Versión: 7.0." + Convert.ToChar(13) + "Nóminas";
                    SDK.lLicencia = Convert.ToByte(205);
                    break;
                default://Sistema Comercial 4.0 ** 2014
                    rutaRegistro = @"Software\WOW6432Node\Computación en Acción, SA CV\Aspel SAE\4.00";
                    nombrepaq = "CONTPAQ I COMERCIAL " + Convert.ToChar(10) + "Versión: 4.0." + Convert.ToChar(10) + "Contable";
                    SDK.lLicencia = Convert.ToByte(iSistema);
                    break;
            }
            RegistryKey rkhkLocalMachine = Registry.LocalMachine;
            RegistryKey claveInstalacion;
            object dirInstalacion;
            // The WOW6432Node path is the 32-bit registry view on 64-bit Windows. OpenSubKey opens
            // the key read-only and returns null when it is missing.
            claveInstalacion = rkhkLocalMachine.OpenSubKey(rutaRegistro);
            if (claveInstalacion == null)
            {
                MessageBox.Show("No se encontró la ruta de instalación del sistema en el registro", "Alerta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips both the directory change and the caption update.
                return;
            }

            dirInstalacion = claveInstalacion.GetValue("DIR_INSTALACION");
            // The key is closed as soon as the value has been read.
            claveInstalacion.Close();
               
            SDK.SetCurrentDirectory(dirInstalacion.ToString());

            setNombrePaq(nombrepaq);
        }

        /// <summary>
        /// Abre las Empresas de la Ruta SELECCIONADA
        /// </summary>
        /// <param name="rutaEmpresa">Recibe la Ruta de la Empresa a Abrir</param>
        public void setAbreEmpresa(string rutaEmpresa, int iSistema)
        {
            int error = 0;
            // Zero means success, and any other code is handed to SDK.rError.
            error = SDK.fAbreEmpresa(rutaEmpresa);
            if (error != 0)
            {
                SDK.rError(error);
            }
        }

        /// <summary>
        /// Sobreescribe el Titulo del Sistema
        /// </summary>
        /// <param name="recibeSNombrePAQ">Recibe la Nueva Cadena para Actualizar el Titulo del Paquete</param>
        public void setNombrePaq(string recibeSNombrePAQ)
        {
            int error = 0;
            error = SDK.fSetNombrePAQ(recibeSNombrePAQ);
            if (error != 0)
            {
                SDK.rError(error);
            }
        }

    }
}
