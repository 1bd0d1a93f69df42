/*
 * Declares P/Invoke bindings to the native MGW_SDK.DLL and to kernel32's SetCurrentDirectory,
 * together with the sequential, 4-byte-packed structs passed by reference to them. Most calls
 * return an int status code, and rError or rError2 turn a nonzero code into text through fError.
 * Text comes back through caller-allocated StringBuilder buffers whose capacity is passed as the
 * length argument. The public static fields lError and lLicencia start at zero and can be read or
 * overwritten by any caller.
 */
using System;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MenuTimbradoUltimate
{
    class SDK
    {
        #region SDK Compac MGW_SDK.DLL

        #region declaracion de funciones
        /// <summary>
        /// The two strings are marshalled explicitly as null-terminated ANSI, and the bool goes
        /// across as a 4-byte Win32 BOOL, which is the default P/Invoke marshalling for bool.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fAfectaDocto_Param([MarshalAsAttribute(UnmanagedType.LPStr)] string aCodConcepto, [MarshalAsAttribute(UnmanagedType.LPStr)] string aSerie, double aFolio, bool aAfecta);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fCalculaMovtoSerieCapa(int lIdMovimiento);
        /// <summary>
        /// Passing the struct by ref hands the native side a pointer to a marshalled copy, so the
        /// field order and sizes of tSeriesCapas must match what the library expects.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fAltaMovimientoSeriesCapas(int aIdMovimiento, ref tSeriesCapas lSeries);
        /// <summary>
        /// Strings without MarshalAs are still ANSI because DllImport defaults to CharSet.Ansi;
        /// aLen should equal the StringBuilder's capacity, as rError does with 512.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fLeeDatoDireccion(string aCampo, StringBuilder aValor, int aLen);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fBuscaDireccionCteProv(string aCodCteProv, string aTipoDireccion);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fGuardaDireccion();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fInsertaDireccion();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fSetDatoDireccion(string aCampo, string aValor);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fGuardaDocumento();
        /// <summary>
        /// The key struct is marshalled by reference, so concept code and series are truncated to
        /// their fixed sizes before the call.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fBuscaDocumento(ref tLlaveDocto aLlaveDocto);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fEditarDocumento();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fInicializaLicenseInfo(byte aSistema);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fInicializaSDK();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fSetDatoDocumento([MarshalAsAttribute(UnmanagedType.LPStr)] string aCampo, [MarshalAsAttribute(UnmanagedType.LPStr)] string aValor);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fGuardaMovimiento();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fLeeDatoMovimiento(string aCampo, StringBuilder aValor, int aLen);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fLeeDatoDocumento(string aCampo, StringBuilder aValor, int aLen);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fSetDatoMovimiento(string aCampo, string aValor);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fEditarMovimiento();
        [DllImport("MGW_SDK.DLL")]
        public static extern int fBuscarIdMovimiento(int aIdMovimiento);
        /// <summary>
        /// aIdMovimiento is passed by ref, so the callee gets its address and can write a value
        /// back into the caller's variable.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fAltaMovimiento(int aIdDocumento, ref int aIdMovimiento, ref tMovimiento atMovimiento);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fBorraDocumento();
        /// <summary>
        /// The date is passed as three separate strings, and the result comes back through the ref
        /// Double rather than the int return.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fRegresaExistencia(string aCodigoProducto, string aCodigoAlmacen, string aAnio, string aMes, string aDia, ref Double aExistencia);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fAltaDocumento(ref int aIdDocumento, ref tDocumento atDocumento);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fSiguienteFolio(string aCodigoConcepto, string aSerie, ref Double aFolio);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fLeeDatoConceptoDocto(string aCampo, StringBuilder aValor, int aLen);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fBuscaConceptoDocto(string aCodConcepto);
        /// <summary>
        /// With the default ANSI charset and no ExactSpelling, the runtime binds this to
        /// SetCurrentDirectoryA; it changes the working directory for the whole process, which
        /// affects every relative path resolved afterwards.
        /// </summary>
        [DllImport("kernel32")]
        public static extern int SetCurrentDirectory(string pPtrDirActual);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fSetNombrePAQ(string aNombrePAQ);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fAbreEmpresa(string Directorio);
        /// <summary>
        /// Unlike most entries here, fTerminaSDK and fCierraEmpresa return void, so no status code
        /// is available from them.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern void fTerminaSDK();
        [DllImport("MGW_SDK.DLL")]
        public static extern void fCierraEmpresa();
        /// <summary>
        /// Mensaje must already have at least Longitud characters of capacity, since the native
        /// side writes into that buffer.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern void fError(int NumeroError, StringBuilder Mensaje, int Longitud);
        [DllImport("MGW_SDK.DLL")]
        public static extern int fTimbraNominaXML(string aRutaXML, string aCodConcepto, StringBuilder aUUID, string aRutaDDA, string aRutaResultado, string aPass, string aRutaFormato);
        /// <summary>
        /// aUUID is a caller-allocated output buffer, so the StringBuilder must be created with
        /// enough capacity before the call; the other paths and the password go in as ANSI strings.
        /// </summary>
        [DllImport("MGW_SDK.DLL")]
        public static extern int fTimbraXML(string aRutaXML, string aCodCOncepto, StringBuilder aUUID, string aRutaDDA, string aRutaResultado, string aPass, string aRutaFormato);
        #endregion

        #region variables

        public static int lError = 0;
        /// <summary>
        /// Typed as byte to match the parameter of fInicializaLicenseInfo.
        /// </summary>
        public static byte lLicencia = 0;

        #endregion

        #region estructuras
        /// <summary>
        /// Pack = 4 aligns the doubles on 4-byte rather than 8-byte boundaries, so aTipoCambio sits
        /// at offset 12, right after aNumMoneda at offset 8. Each ByValTStr is an inline char array
        /// of SizeConst bytes that includes the terminating null, so aCodConcepto holds at most 30
        /// characters and longer values are truncated.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct tDocumento
        {
            public Double aFolio;
            public Int32 aNumMoneda;
            public Double aTipoCambio;
            public Double aImporte;
            public Double aDescuentoDoc1;
            public Double aDescuentoDoc2;
            public Int32 aSistemaOrigen;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodConcepto;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string aSerie;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 24)]
            public string aFecha;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodigoCteProv;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodigoAgente;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 21)]
            public string aReferencia;
            /// <summary>
            /// aAfecta is an Int32 here, while fAfectaDocto_Param takes a bool for its own flag.
            /// </summary>
            public Int32 aAfecta;
            public Int32 aGasto1;
            public Int32 aGasto2;
            public Int32 aGasto3;
        };

        /// <summary>
        /// The two ANSI arrays take 31 + 12 = 43 bytes, so with Pack = 4 aFolio starts at offset 44
        /// after one byte of padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct tLlaveDocto
        {
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodConcepto;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string aSerie;
            public Double aFolio;
        };

        /// <summary>
        /// Because of Pack = 4, aUnidades starts at offset 4 right after aConsecutivo instead of at
        /// 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct tMovimiento
        {
            public Int32 aConsecutivo;
            public Double aUnidades;
            public Double aPrecio;
            public Double aCosto;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodProdSer;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodAlmacen;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 21)]
            public string aReferencia;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aCodClasificacion;
        };

        /// <summary>
        /// aSeries, aPedimento and aNumeroLote keep at most 30, 60 and 60 characters; the three
        /// date fields keep at most 23.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct tSeriesCapas
        {
            public Double aUnidades;
            public Double aTipoCambio;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
            public string aSeries;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string aPedimento;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string aAgencia;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string aFechaPedimento;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string aNumeroLote;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string aFechaFabricacion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public string aFechaCaducidad;
        };
        #endregion

        #endregion

        #region Constantes
        public class constantes
        {

        }
        #endregion

        /// <summary>
        /// For iError == 0 fError is never called and the empty 512-character buffer yields "", so
        /// rError(0) returns an empty string; any other code passes 512 as the length so the native
        /// message fits the buffer.
        /// </summary>
        public static string rError(int iError)
        {
            StringBuilder mensaje = new StringBuilder(512);
            if (iError != 0)
            {
                fError(iError, mensaje, 512);
            }

            return mensaje.ToString();
        }

        /// <summary>
        /// Same flow as rError but with a 1024-character buffer and length, so a longer native
        /// message can be returned; zero still gives "".
        /// </summary>
        public static string rError2(int iError)
        {
            StringBuilder mensaje = new StringBuilder(1024);
            if (iError != 0)
            {
                fError(iError, mensaje, 1024);
            }

            return mensaje.ToString();
        }

    }
}
