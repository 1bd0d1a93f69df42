/*
 * Prepares the native SDK for one of three product modes. fAbreSDK maps the mode number to a
 * registry subkey, a product name and a license byte. It then reads the Path value under that
 * subkey, makes that folder the process's working directory and registers the product name with
 * SDK.fSetNombrePAQ. A registry failure ends the method after a message box, and an SDK error code
 * is shown through rError, which gets its text from SDK.fError.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    class fSDK
    {

        /// <summary>
        /// Every branch of fAbreSDK's switch sets this before any registry access, so it keeps the
        /// byte for the last mode requested even when the method returns early.
        /// </summary>
        public static byte bLicencia;


        public static void rError(int iError)
        {
            System.Text.StringBuilder tMensaje = new System.Text.StringBuilder(512);
            if ( iError != 0)
            {
                SDK.fError( iError, tMensaje, 512 );
                MessageBox.Show("Error : " + tMensaje);
            }
        }
        public static void fAbreSDK(int iSistemas) 
        {

            System.Text.StringBuilder tMensaje = new System.Text.StringBuilder(512);
            String aRutaRegistry;
            String aPaq;
            switch( iSistemas )
            {
                case 0: //Comercial
                    aRutaRegistry = @"Software\Mastergroup\License\CONTPAQ Comercial SDK";
                    aPaq = "CONTPAQ COMERCIAL";
                    bLicencia = 0;
                    break;
                case 1: //Factura Electronica
                    aRutaRegistry = @"Software\Mastergroup\License\CONTPAQ Facturacion SDK";
                    aPaq = "CONTPAQ FACTURACION";
                    bLicencia = 1;
                    break;
                case 2: //Nominas
                    aRutaRegistry = @"Software\Mastergroup\License\CONTPAQ Nominas SDK";
                    aPaq = "CONTPAQ NOMINAS";
                    bLicencia = 205;
                    break;
                // Any other mode uses the subkey and product name of mode 0 but the same license
                // byte as mode 2.
                default:
                    aRutaRegistry = @"Software\Mastergroup\License\CONTPAQ Comercial SDK";
                    aPaq = "CONTPAQ COMERCIAL";
                    bLicencia = 205;
                    break;
            }
            
            // 0x80000002 is the predefined HKEY_LOCAL_MACHINE handle, and the 0x0001 passed below
            // is KEY_QUERY_VALUE, which grants reading values only.
            UIntPtr key = new UIntPtr(0x80000002);
            System.UIntPtr keyResult;
            long res;
            System.Text.StringBuilder aRuta = new System.Text.StringBuilder(255);
            System.Text.StringBuilder aPath = new System.Text.StringBuilder(255);


            res = SDK.RegOpenKeyEx(key, aRutaRegistry, 0, 0x0001, out keyResult);
            // A failure warns and stops here, before the SDK is pointed at any folder.
            if (res != 0)
            {
                MessageBox.Show("No se pudo Acceder al Registry.");
                return;
            }
            // The size is given in bytes, and the query overwrites it with the size of the stored
            // value.
            uint tamPida = 1024;
            System.Text.StringBuilder path = new System.Text.StringBuilder(1024);

            uint pType = 0;

            res = SDK.RegQueryValueEx(keyResult, "Path", 0, out pType, path, ref tamPida);
            SDK.RegCloseKey(keyResult);
            // Without the value there is no folder to point the SDK at.
            if (res != 0)
            {
                MessageBox.Show("No se pudo Acceder al Registry.");
                return;
            } 


            // This is reached only after both registry steps succeed, so fSetNombrePAQ always
            // comes after an attempt to switch into the folder named by Path.
            SDK.SetCurrentDirectory(path.ToString());

            int iErr = SDK.fSetNombrePAQ(aPaq);
            if (iErr != 0)
                rError(iErr);


        }
    }
}
