/*
 * Exposes native calls through P/Invoke: Win32 registry and working-directory functions, and the
 * entry points of mgw_sdk.dll for starting a session, opening a company, creating products,
 * documents and movements, and issuing or cancelling electronic documents. The sequential structs
 * mirror the native records that the by-ref functions read or fill, so their field order, packing
 * and fixed string lengths set the byte offsets the library sees. Most SDK functions return an int
 * code, and the three helpers at the end turn a nonzero code into text through fError, either
 * showing it or handing it back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    class SDK
    {
        #region buscarRuta
        /// <summary>
        /// CharSet.Auto binds the Unicode form of the function on current Windows. The return value
        /// is a Win32 error code that is zero on success, and hkResult receives the opened handle,
        /// which is then released with RegCloseKey.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        public static extern int RegOpenKeyEx(UIntPtr hKey, string subKey, int ulOptions, int samDesired, out UIntPtr hkResult);

        [DllImport("advapi32")]
        public static extern int RegCloseKey(UIntPtr hKey);

        /// <summary>
        /// lpcbData is measured in bytes, not characters: it passes in the capacity of lpData and
        /// is overwritten with the size of the stored value, while lpType receives the registry
        /// value type.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int RegQueryValueEx(UIntPtr hKey, string lpValueName, int lpReserved, out uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);

        /// <summary>
        /// Changes the current directory for the whole process, so any relative path used
        /// afterwards resolves against the new folder; a nonzero result means success.
        /// </summary>
        [DllImport("KERNEL32")]
        public static extern int SetCurrentDirectory(string pPtrDirActual);
        #endregion


        #region SDK

        public class constantes
        {

        }
        /// <summary>
        /// Se utiliza para guardar informacion de facturacion y totales de documentos.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)] public struct tDocumento
        {
            /// <summary>
            /// Pack = 4 aligns each double on a 4-byte boundary instead of 8, so the offsets are
            /// aFolio 0–7, aNumMoneda 8–11 and aTipoCambio 12–19. With default packing, aTipoCambio
            /// would start at 16 and every later field would move by four bytes.
            /// </summary>
            public double aFolio;
            public int aNumMoneda;
            public double aTipoCambio;
            public double aImporte;
            public double aDescuentoDoc1;
            public double aDescuentoDoc2;
            public int aSistemaOrigen;
            /// <summary>
            /// ByValTStr embeds the text inline as a fixed buffer of SizeConst ANSI bytes whose
            /// last byte is always the terminating null, so aCodConcepto holds at most 30
            /// characters and longer text is truncated when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodConcepto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string aSerie;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string aFecha;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodigoCteProv;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodigoAgente;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string aReferencia;

            public int aAfecta;
            public int aGasto1;
            public int aGasto2;
            public int aGasto3;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de productos.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)] public struct tProduto
        {
            /// <summary>
            /// No CharSet is given, and the C# default for StructLayout is Ansi, so these buffers
            /// also use one byte per character; for example, the 61-byte name holds up to 60
            /// characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string cCodigoProducto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cNombreProducto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string cDescripcionProducto;

            public int cTipoProducto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string cFechaAltaProducto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string cFechaBaja;

            public int cStatusProducto;
            public int cControlExistencia;
            public int cMetodoCosteo;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string cCodigoUnidadBase;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string cCodigoUnidadNoConvertible;

            public double cPrecio1;
            public double cPrecio2;
            public double cPrecio3;
            public double cPrecio4;
            public double cPrecio5;
            public double cPrecio6;
            public double cPrecio7;
            public double cPrecio8;
            public double cPrecio9;
            public double cPrecio10;
            public double cImpuesto1;
            public double cImpuesto2;
            public double cImpuesto3;
            public double cRetencion1;
            public double cRetencion2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cNombreCaracteristica1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cNombreCaracteristica2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string cNombreCaracteristica3;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion3;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion4;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion5;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string cCodigoValorClasificacion6;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string cTextoExtra1;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string cTextoExtra2;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string cTextoExtra3;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string cFechaExtra;

            public double cImporteExtra1;
            public double cImporteExtra2;
            public double cImporteExtra3;
            public double cImporteExtra4;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de movimientos.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)] public struct tMovimiento
        {
            /// <summary>
            /// With Pack = 4 the first double follows the int without padding: aConsecutivo
            /// occupies 0–3, aUnidades 4–11, aPrecio 12–19, aCosto 20–27, and the strings start at
            /// 28.
            /// </summary>
            public int aConsecutivo;
            public double aUnidades;
            public double aPrecio;
            public double aCosto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodProdSer;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodAlmacen;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string aReferencia;


            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodClasificacion;

        }
        /// <summary>
        /// Se utiliza para guardar informacion de documento para el acceso a los datos mediante llaves.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)] public struct tLlaveDocto
        {

            /// <summary>
            /// The two strings take 31 + 12 = 43 bytes, so one padding byte places aFolio at offset
            /// 44, the next 4-byte boundary, and the whole key is 52 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodConcepto;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string aSerie;
            public double aFolio;

        }
        /// <summary>
        /// Se utiliza para guardar informacion de cliente y/o proveedor.
        /// </summary>
        public struct tClienteProveedor
        {
            /// <summary>
            /// Carries no layout or marshalling attributes and keeps every field private, with no
            /// members that read or set them, so its strings are plain references rather than
            /// fixed-size buffers.
            /// </summary>
            private string cCodigoCliente;
            private string cRazonSocial;
            private string cFechaAlta;
            private string CRFC;
            private string cCURP;
            private string cDenComercial;
            private string cRepLega;
            private string cNombreMoneda;
            private int cListaPreciosCliente;
            private double cDescuentoMovto;
            private int cBanVentaCredito;
            private string cCodigoValorClasificacionCliente1;
            private string cCodigoValorClasificacionCliente2;
            private string cCodigoValorClasificacionCliente3;
            private string cCodigoValorClasificacionCliente4;
            private string cCodigoValorClasificacionCliente5;
            private string cCodigoValorClasificacionCliente6;
            private int cTipoCliente;
            private int cEstatus;
            private string cFechaBaja;
            private string cFechaUltimaRevision;
            private double cLimiteCreditoCliente;
            private int cDiasCreditoCliente;
            private int cBanExcederCredito;
            private double cDescuentoProntoPago;
            private int cDiasProntoPago;
            private double cInteresMoratorio;
            private int cDiaPago;
            private int cDiasRevision;
            private string cMensajeria;
            private string cCuentaMensajeria;
            private int cDiasEmbarqueCliente;
            private string cCodigoAlmacen;
            private string cCodigoAgenteVenta;
            private string cCodigoAgenteCobro;
            private int cRestriccionAgente;
            private double cImpuesto1;
            private double cImpuesto2;
            private double cImpuesto3;
            private double cRetencionCliente1;
            private double cRetencionCliente2;
            private string cCodigoValorClasificacionProveedor1;
            private string cCodigoValorClasificacionProveedor2;
            private string cCodigoValorClasificacionProveedor3;
            private string cCodigoValorClasificacionProveedor4;
            private string cCodigoValorClasificacionProveedor5;
            private string cCodigoValorClasificacionProveedor6;
            private double cLimiteCreditoProveedor;
            private int cDiasCreditoProveedor;
            private int cTiempoEntrega;
            private int cDiasEmbarqueProveedor;
            private double cImpuestoProveedor1;
            private double cImpuestoProveedor2;
            private double cImpuestoProveedor3;
            private double cRetencionProveedor1;
            private double cRetencionProveedor2;
            private int cBanInteresMoratorio;
            private string cTextoExtra1;
            private string cTextoExtra2;
            private string cTextoExtra3;
            private string cFechaExtra;
            private double cImporteExtra1;
            private double cImporteExtra2;
            private double cImporteExtra3;
            private double cImporteExtra4;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de unidades.
        /// </summary>
        public struct tUnidad
        {

            /// <summary>
            /// Follows the same pattern as tClienteProveedor: private fields, no attributes and no
            /// fixed string lengths.
            /// </summary>
            private string cNombreUnidad;
            private string cAbreviatura;
            private string cDespliegue;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de las caracteristicas.
        /// </summary>
        public struct tCaracteristicas
        {
            private double aUnidades;
            private string aValorCaracteristica1;
            private string aValorCaracteristica2;
            private string aValorCaracteristica3;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de las unidades de las caracteristicas.
        /// </summary>
        public struct tCaracteristicasUnidades
        {
            private string aUnidad;
            private double aUnidades;
            private double aUnidadesNC;
            private string aValorCaracteristica1;
            private string aValorCaracteristica2;
            private string aValorCaracteristica3;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de clasificadores.
        /// </summary>
        public struct tValorClasificacion
        {
            private int cClasificacionDe;
            private int cNumClasificacion;
            private string cCodigoValorClasificacion;
            private string cValorClasificacion;


        }
        /// <summary>
        /// Se utiliza para guardar informacion de series, lotes y pedimentos.
        /// </summary>
        public struct tSeriesCapas
        {
            private double aUnidades;
            private double aTipoCambio;
            private string aSeries;
            private string aPedimento;
            private string aAgencia;
            private string aFechaPedimento;
            private string aNumeroLote;
            private string aFechaFabricacion;
            private string aFechaCaducidad;
        }
        /// <summary>
        /// Se utiliza para guardar informacion de direcciones.
        /// </summary>
        public struct tDireccion
        {
            private string cCodCteProv;
            private int cTipoCatalogo;
            private int cTipoDireccion;
            private string cNombreCalle;
            private string cNumeroExterior;
            private string cNumeroInterior;
            private string cColonia;
            private string cCodigoPostal;
            private string cTelefono1;
            private string cTelefono2;
            private string cTelefono3;
            private string cTelefono4;
            private string cEmail;
            private string cDireccionWeb;
            private string cCiudad;
            private string cEstado;
            private string cPais;
            private string cTextoExtra;
        }
        #endregion
        #region comercial
        /// <summary>
        /// Like most entries here, this returns an int code where zero means success, which is what
        /// the error helpers below assume when they skip fError for zero.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fInicializaSDK();
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern void fTerminaSDK();
        /// <summary>
        /// fSDK.fAbreSDK calls this after moving the working directory to the folder read from the
        /// registry, and passes the product name chosen by its switch.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fSetNombrePAQ(string aNombrePAQ);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAbreEmpresa(string Directorio);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern void fCierraEmpresa();
        /// <summary>
        /// Writes the text for NumeroError into Mensaje. Longitud is the size limit, and every
        /// caller here passes 512 together with a StringBuilder of that same capacity.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern void fError(int NumeroError, System.Text.StringBuilder Mensaje, int Longitud);

        /// <summary>
        /// The struct is passed by ref so the native side reads its packed fields in place, and
        /// aIdProducto is also by ref so that a value can be written back into it.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAltaProducto(ref int aIdProducto, ref tProduto astProducto);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fBuscaProducto(string aCodProducto);
        /// <summary>
        /// This call, fSetDatoProducto and fGuardaProducto take no product key, so the record they
        /// work on is held inside the native library rather than passed in.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fEditaProducto();
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fSetDatoProducto(string aCampo, string aValor);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fGuardaProducto();
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fEliminarProducto(string aCodProducto);

        /// <summary>
        /// This follows the same by-ref pattern as fAltaProducto, so aIdDocumento can receive a
        /// value. fAltaMovimiento takes an int of the same name, but by value.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAltaDocumento(ref int aIdDocumento, ref tDocumento atDocumento);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAltaDocumentoCargoAbono(ref tDocumento atDocumento);
        /// <summary>
        /// Each of the two documents is identified by concept code, series and folio, the same
        /// triple that tLlaveDocto holds, with the folio as a double.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fSaldarDocumento_Param(string aCodConcepto_Pagar, string aSerie_Pagar, double aFolio_Pagar, string aCodConcepto_Pago, string aSerie_Pago, double aFolio_Pago, double aImporte, int aIdMoneda, string aFecha);

        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAltaMovimiento(int aIdDocumento, ref int aIdMovimiento, ref tMovimiento atMovimiento);
        /// <summary>
        /// In P/Invoke, a C# bool marshals by default as a 4-byte Win32 BOOL, so the native side
        /// sees 1 or 0 in a 32-bit slot.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAfectaDocto(ref tDocumento atDocumento, bool aAfectarDocumento);

        /// <summary>
        /// LPStr passes each string as a pointer to null-terminated ANSI text, which matches the
        /// Ansi charset on the import; fBuscarDocumento below takes its folio as a string instead
        /// of a double.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fAfectaDocto_Param([MarshalAs(UnmanagedType.LPStr)] string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)] string aSerie, double aFolio, bool aAfecta);

        /// <summary>
        /// The series is a StringBuilder and the folio a ref double, so both can be written back;
        /// the caller has to size the StringBuilder beforehand, because no length is passed.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fSiguienteFolio([MarshalAs(UnmanagedType.LPStr)] string aCodigoConcepto, [MarshalAs(UnmanagedType.LPStr)] System.Text.StringBuilder aSerie, ref double aFolio);

        #endregion
        #region Electronica
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fInicializaLicenseInfo(byte aSistema);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fEmitirDocumento([MarshalAs(UnmanagedType.LPStr)] string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)] string aSerie, double aFolio, [MarshalAs(UnmanagedType.LPStr)] string aPassword, [MarshalAs(UnmanagedType.LPStr)] string aArchivoAdicional);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fEntregEnDiscoXML([MarshalAs(UnmanagedType.LPStr)] string aCodConcepto, [MarshalAs(UnmanagedType.LPStr)] string aSerie, double aFolio, int aFormato, string aFormatoAmigable);
        /// <summary>
        /// aUUID is a StringBuilder so that the native side can write text into it, and since no
        /// length argument accompanies it, the caller must set its capacity before the call.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fTimbraXML(string aRutaXML, string aCodConcepto, System.Text.StringBuilder aUUID, string aRutaDDA, string aRutaResultado, string aPass, string aRutaFormato);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fCancelaUUID(string aUUID, string aIdCodConcepto, string aPass);
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fCancelaNominaUUID(string aUUID, string aIdCodConcepto, string aPass);

        /// <summary>
        /// Unlike fCancelaUUID, this variant also takes a reason, a replacing UUID, RFCReceptor and
        /// a total, and it reports a status through the by-ref aEstatusCancelacion alongside the
        /// returned code.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fCancelaUUID40(string aUUID, string aMotivoCancelacion, string aUUIDReemplaza, string RFCReceptor, double aTotal, string aIdDConcepto, string aPass, ref int aEstatusCancelacion);

        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fTimbraNominaXML(string aRutaXML, string aCodConcepto, System.Text.StringBuilder aUUID, string aRutaDDA, string aRutaResultado, string aPass, string aRutaFormato);
        /// <summary>
        /// The concept code and series are passed as StringBuilders rather than strings, and
        /// atPtrCFDIUUID is a writable buffer; all three need their capacity set before the call.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fDocumentoUUID(System.Text.StringBuilder aCodigoConcepto, System.Text.StringBuilder aSerie, double aFolio, System.Text.StringBuilder atPtrCFDIUUID);
        #endregion

        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fBuscarDocumento(string aCodConcepto, string aSerie, string aFolio);
        /// <summary>
        /// It takes no arguments, so the document it affects comes from state inside the native
        /// library rather than from this call.
        /// </summary>
        [DllImport("mgw_sdk.dll", CharSet = CharSet.Ansi)] public static extern int fCancelaDocumento();

        /// <summary>
        /// For a nonzero code, shows the SDK's text in a modal box with a caption and stop icon;
        /// for zero it does nothing. fSDK.rError does the same with a plain box.
        /// </summary>
        public static void rError(int iError)
        {
            System.Text.StringBuilder tMensaje = new System.Text.StringBuilder(512);
            if ( iError != 0)
            {
                fError( iError, tMensaje, 512 );
                MessageBox.Show("Error : " + tMensaje, "Mastergroup SDK", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// Returns the buffer itself rather than a string, and shows nothing. For zero the caller
        /// gets an empty StringBuilder with capacity 512.
        /// </summary>
        public static System.Text.StringBuilder rErrorA(int iError)
        {
            System.Text.StringBuilder tMensaje = new System.Text.StringBuilder(512);
            if (iError != 0)
            {
                fError(iError, tMensaje, 512);
            }
            return tMensaje;
        }
        /// <summary>
        /// Works like rErrorA but converts the result to a string, which is "" when the code is
        /// zero.
        /// </summary>
        public static string rErrorMensaje(int iError)
        {
            System.Text.StringBuilder tMensaje = new System.Text.StringBuilder(512);
            string aMensaje = "";
            if (iError != 0)
            {
                fError(iError, tMensaje, 512);
                aMensaje = tMensaje.ToString();
            }
            return aMensaje;
        }
    }
}
