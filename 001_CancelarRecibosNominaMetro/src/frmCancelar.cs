/*
 * Loads CFDI nómina XML receipts for one company from a folder named in the
 * CancelarRecibosNominaConfig table and cancels them one at a time through the SDK. Cargar runs
 * m_oWorkerA, whose DoWork calls leerArchivosXML to fill dtRecibosNomina; RunWorkerCompleted binds
 * that table to dgvXML, and the cancel loop later reads its values back from the grid rows. Play
 * captures the reason code and starts a thread on InicioProcesoCancelarRecibosNomina, which reads
 * the company's concept id, key and system number; ProcesoCancelarRecibosNomina then opens the
 * SDK, calls fCancelaUUID40 per row, moves each successful file into a year and month folder and
 * logs failures in dtErroresSDK. Pause goes through the persisted ProcesoCorriendo setting, stop
 * through the stop field, and errors through tituloMensajeError and mensajeError, which the thread
 * entry shows at its end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Management;
using System.Runtime.InteropServices;

namespace CancelarRecibosNominaMetro
{
    public partial class frmCancelar : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Receipts found by the last scan. FormarTabla replaces this table on each scan, and
        /// RunWorkerCompleted makes it dgvXML's DataSource, so clearing its rows (Limpiar, Stop)
        /// also empties the grid.
        /// </summary>
        DataTable dtRecibosNomina;
        /// <summary>
        /// Progress window. It is created when the scan reports 1 and hidden when it reports 100.
        /// </summary>
        FrmProcesarA ventanaPA = null;
        /// <summary>
        /// Shown modally by Stop and closed from the batch thread's finally block, so Stop's
        /// handler waits until the batch has wound down.
        /// </summary>
        FrmAviso aviso = new FrmAviso();
        /// <summary>
        /// Created only at the end of a batch that logged at least one SDK error. It shows
        /// dtErroresSDK.
        /// </summary>
        FrmMensaje mensajeErrorSDK = null;
        /// <summary>
        /// Id/Clave pairs bound to cbMotivoCancelacion. The Id column is the value that reaches the
        /// SDK as the cancellation reason.
        /// </summary>
        DataTable dtMotivosCancelacion;
        clsFunciones objFunciones = new clsFunciones();
        clsFuncionesConexionSQL objConexionSQL = new clsFuncionesConexionSQL();
        DataTable dtConfiguracion;

        /// <summary>
        /// Reassigned by every method that reads the configuration. Each one opens it, runs its
        /// queries and closes it again before touching files.
        /// </summary>
        SqlConnection conexion = new SqlConnection();

        /// <summary>
        /// One row per failed receipt: the file name and the SDK's text for the error code. Play
        /// rebuilds it for each fresh batch, so earlier errors are not shown again.
        /// </summary>
        DataTable dtErroresSDK;
        /// <summary>
        /// Third column of the company's configuration row, passed to fSDK.fAbreSDK before the
        /// company is opened.
        /// </summary>
        int iSistema = 0;
        /// <summary>
        /// Company id from the constructor, used to build every "IdEmpresa = n" filter on the
        /// configuration table.
        /// </summary>
        int idEmpresa = 0;
        /// <summary>
        /// Passed by ref to fCancelaUUID40 and reset to 0 before each call, so a value from one
        /// receipt does not carry into the next.
        /// </summary>
        int estatusCancelacion = 0;
        /// <summary>
        /// First column of the configuration row. A batch starts only when it is greater than 0,
        /// and it is passed to the SDK as a string.
        /// </summary>
        int idConcepto = 0;
        /// <summary>
        /// Last SDK return code; 0 means success. CancelarAnterior and AbrirEmpresaSDK declare
        /// their own local of the same name, so only the batch loop writes this field.
        /// </summary>
        int lError = 0;
        /// <summary>
        /// The receipt's Total attribute (kept in the Sueldo column) parsed as a double for the
        /// cancel call.
        /// </summary>
        double total = 0.0;

        string rutaEmpresa = "";
        string mensaje = "";
        string tituloMensajeError = "";
        string mensajeError = "";
        /// <summary>
        /// Reason Id copied from the combo on the UI thread when Play starts, so the batch thread
        /// never reads the combo. For example, choosing "Errores sin Relación" gives "02".
        /// </summary>
        string motivoCancelacion = "";
        /// <summary>
        /// Relation UUID passed to fCancelaUUID40. InicioProcesoCancelarRecibosNomina resets it to
        /// an empty string and nothing in the batch sets it again.
        /// </summary>
        string UUIDRemplaza = "";
        string UUID = "";
        string RFCReceptor = "";
        /// <summary>
        /// Second column of the configuration row. A key that is empty after Trim stops the batch
        /// with a warning.
        /// </summary>
        string clave = "";
        string archivosCancelar = "";
        /// <summary>
        /// Start and end times are formatted "h:mm:ss tt", for example "3:07:45 PM", before being
        /// written to lblInicio and lblTermina.
        /// </summary>
        string hora = "";

        DataColumn column;
        /// <summary>
        /// stop is set by Stop and read by the batch loop after each receipt. Reinicio is set by
        /// Stop and cleared by Pause, and Play checks it when starting a new batch.
        /// </summary>
        bool stop = false, Reinicio = false;
        /// <summary>
        /// The batch thread from the last fresh Play. Play checks IsAlive to decide whether to
        /// resume it or start a new one.
        /// </summary>
        Thread thread;
        bool existe = false;

        /// <summary>
        /// rutas is the company path given to SDK.fAbreEmpresa; cambiarNombre also reads XML files
        /// from its XML subfolder.
        /// </summary>
        public frmCancelar(string rutas, int empresa)
        {


            InitializeComponent();

            rutaEmpresa = rutas;
            idEmpresa = empresa;
        }

        private void toolBtnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the same scan as the worker, but on the calling thread, then shows the grid's row
        /// count, or "0" when the grid has no rows.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
        {
            leerArchivosXML(@"IdEmpresa = " + idEmpresa.ToString());

            if (dgvXML.Rows.Count > 0)
                lblNumero.Text = dgvXML.Rows.Count.ToString();
            else
                lblNumero.Text = "0";

        }


        /// <summary>
        /// Builds a fresh table of seven string columns. Their names match the grid columns'
        /// DataPropertyName values, so binding fills cNombre through cRFCReceptor. Any exception is
        /// swallowed, leaving whatever columns were already added.
        /// </summary>
        private void FormarTabla()
        {
            try
            {
                // A new table rather than a cleared one, so a scan never shows rows from the scan
                // before it.
                dtRecibosNomina = new DataTable();
                column = new DataColumn();

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Nombre";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Sueldo";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "UUID";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Ruta";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Archivo";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Cancelados";
                dtRecibosNomina.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "RFCReceptor";
                dtRecibosNomina.Columns.Add(column);

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The rows are added positionally as (file name, message), so Archivo must stay first and
        /// Mensaje second.
        /// </summary>
        private void FormarTablaErroresSDK()
        {
            try
            {
                dtErroresSDK = new DataTable();
                column = new DataColumn();

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Archivo";
                dtErroresSDK.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Mensaje";
                dtErroresSDK.Columns.Add(column);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// where is the SQL filter, e.g. "IdEmpresa = 4". Reads the rutaServidorFTP path, rebuilds
        /// dtRecibosNomina, and adds one row per XML file that has a Comprobante, a Nomina and a
        /// Complemento element.
        /// </summary>
        public void leerArchivosXML(String where)
        {
            string rutaArchivos = "";
            string nombre = "";
            string empleado = "";
            string uuid = "";
            string folio = "";
            string cancelado = "";
            string sueldo = "";
            string rfc = "";
            string CFDI = "";



            // The connection is opened for this one query and closed before the files are read.
            conexion = objConexionSQL.doConexionSQL();
            rutaArchivos = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaServidorFTP", where, conexion);
            objConexionSQL.doCerrarConexionSQL(conexion);

            // Called before the try, so the table exists even when the folder cannot be read.
            // RunWorkerCompleted then binds an empty table and shows its "no information" notice.
            FormarTabla();


            try
            {

                // An empty or missing path throws here, and the catch shows the message. Rows
                // added before an exception stay in the table.
                DirectoryInfo dir = new DirectoryInfo(rutaArchivos);

                // Windows matches this pattern without regard to case, so ".xml" files are listed
                // too.
                foreach (System.IO.FileInfo f in dir.GetFiles("*.XML"))
                {
                    var xmlDoc = new XmlDocument();

                    // A file that fails to load throws out of the loop into the catch, so the
                    // files after it are not read in that scan.
                    xmlDoc.Load(f.FullName);

                    // GetElementsByTagName matches the qualified name, so the prefix must be
                    // exactly "cfdi". With no such element the indexer returns null and the file
                    // is skipped.
                    XmlNodeList XmlComprobante = xmlDoc.GetElementsByTagName("cfdi:Comprobante");

                    if (XmlComprobante[0] != null)
                    {
                        // Both searches are limited to the first Comprobante and its descendants.
                        XmlNodeList XmlComplemento = ((XmlElement)XmlComprobante[0]).GetElementsByTagName("cfdi:Complemento");
                        XmlNodeList XmlNomina = ((XmlElement)XmlComprobante[0]).GetElementsByTagName("nomina12:Nomina");
                        // With several Comprobante elements, the values from the last one win.
                        foreach (XmlElement item in XmlComprobante)
                        {
                            if (item.SelectSingleNode("@Sello") != null)
                            {
                                CFDI = item.SelectSingleNode("@Sello").InnerText; ;
                            }
                            else
                            {
                                CFDI = "";
                            }

                            // The Total attribute becomes the Sueldo column. A missing Total
                            // leaves an empty string, and the batch later fails to convert it to a
                            // number.
                            if (item.SelectSingleNode("@Total") != null)
                            {
                                sueldo = item.SelectSingleNode("@Total").InnerText;
                            }
                            else
                            {
                                sueldo = "";
                            }

                            // XPath attribute names are case-sensitive, so "@folio" and "@Folio"
                            // are different lookups. When either is missing, "NA" is used.
                            if (item.SelectSingleNode("@Serie") != null)
                            {
                                empleado = item.SelectSingleNode("@Serie").InnerText;
                            }
                            else
                            {
                                empleado = "";
                            }

                            if (item.SelectSingleNode("@folio") != null)
                            {
                                folio = item.SelectSingleNode("@folio").InnerText;
                            }
                            else
                            {
                                folio = "NA";

                            }
                            if (item.SelectSingleNode("@Folio") != null)
                            {
                                cancelado = item.SelectSingleNode("@Folio").InnerText;
                            }
                            else
                            {
                                cancelado = "NA";
                            }
                        }


                        // Name and RFC are read only when a nomina12:Nomina element exists. The
                        // loop body reads from the Comprobante, not from item, so several Nomina
                        // elements all give the same values.
                        if (XmlNomina[0] != null)
                        {

                            foreach (XmlElement item in XmlNomina)
                            {
                                // Matching on name() finds the prefixed child element without a
                                // namespace manager. The path looks only at direct children of the
                                // Comprobante.
                                if (XmlComprobante[0].SelectSingleNode("*[name()='cfdi:Receptor']/@Nombre") != null)
                                {
                                    nombre = XmlComprobante[0].SelectSingleNode("*[name()='cfdi:Receptor']/@Nombre").InnerText;
                                }
                                else
                                {
                                    nombre = "";
                                }


                                // The RFCReceptor column is filled from cfdi:Receptor's Rfc attribute.
                                // The same value goes to fCancelaUUID40 as the receiver argument.
                                if (XmlComprobante[0].SelectSingleNode("*[name()='cfdi:Receptor']/@Rfc") != null)
                                {
                                    rfc = XmlComprobante[0].SelectSingleNode("*[name()='cfdi:Receptor']/@Rfc").InnerText;
                                }
                                else
                                {
                                    rfc = "";
                                }


                            }
                        }


                        // Only the first Complemento is searched. With several TimbreFiscalDigital
                        // nodes, the last one's UUID is kept.
                        if (XmlComplemento[0] != null)
                        {
                            XmlNodeList XmlTFD = ((XmlElement)XmlComplemento[0]).GetElementsByTagName("tfd:TimbreFiscalDigital");
                            uuid = "";

                            foreach (XmlElement item in XmlTFD)
                            {
                                if (item.SelectSingleNode("@UUID") != null)
                                {
                                    uuid = item.SelectSingleNode("@UUID").InnerText;
                                }
                                else
                                {
                                    uuid = "";
                                }

                            }
                        }

                        // Variables persist across files, so a field missing from this file keeps its
                        // value from the previous file unless the else branch reset it. The UUID is
                        // reset for every Complemento, so a file without TimbreFiscalDigital gets none.
                        if (XmlNomina[0] != null && XmlComprobante[0] != null && XmlComplemento[0] != null)
                        {
                            // Only files that have all three required elements reach the table;
                            // the others are skipped without notice.
                            DataRow dr = dtRecibosNomina.NewRow();
                            dr["Nombre"] = nombre;
                            dr["Sueldo"] = sueldo;
                            dr["UUID"] = uuid;
                            // Ruta gets the scanned folder, not the file's own path.
                            dr["Ruta"] = dir;
                            // Only the bare name is kept. cambiofolder later joins it with
                            // rutaServidorFTP, so the file must still be in that folder when it is
                            // cancelled.
                            dr["Archivo"] = f.Name;
                            // Left empty until the batch writes "Cancelado Correctamente" or
                            // "Cancelado Incorrectamente" into this column.
                            dr["Cancelados"] = "";
                            dr["RFCReceptor"] = rfc;

                            dtRecibosNomina.Rows.Add(dr);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The scan also runs on m_oWorkerA's thread, so the box is shown on the form's thread.
                this.Invoke((MethodInvoker)delegate { MetroFramework.MetroMessageBox.Show(this, "Ocurrió lo siguiente: " + ex.Message, "Cancelado Recibos de Nomina", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); });
            }
        }

        /// <summary>
        /// Moves each XML file in rutaEmpresa\XML into the rutaCanceladosPDFsHTMLS folder for the
        /// current year and month, renamed to the UUID derived below plus ".xml".
        /// </summary>
        public void cambiarNombre(String carpeta, String where)
        {
            string queryFolder = "";
            string nuevo = "";
            DateTime fechaActual = DateTime.Now;

            DataTable data = new DataTable();
            DataColumn col = new DataColumn();
            bool sw = true;

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Archivo";
            data.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "UUID";
            data.Columns.Add(col);

            conexion = objConexionSQL.doConexionSQL();
            queryFolder = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaCanceladosPDFsHTMLS", where, conexion);
            objConexionSQL.doCerrarConexionSQL(conexion);



            // The month is not zero-padded, so month three gives a folder named "3". The trailing
            // backslash lets the file name be appended directly.
            queryFolder = queryFolder + @"\" + fechaActual.Year.ToString() + @"\" + fechaActual.Month.ToString() + @"\";
            if (!System.IO.Directory.Exists(queryFolder))
            {
                System.IO.Directory.CreateDirectory(queryFolder);

            }

            string rutaEmpresaXML = rutaEmpresa + @"\XML";
            DirectoryInfo dir = new DirectoryInfo(rutaEmpresaXML);
            foreach (System.IO.FileInfo f in dir.GetFiles("*.XML"))
            {
                var xmlDoc = new XmlDocument();
                string uuid = "";

                xmlDoc.Load(dir + "\\" + f);

                XmlNodeList XmlTFD = xmlDoc.GetElementsByTagName("tfd:TimbreFiscalDigital");

                // Files without a TimbreFiscalDigital node set sw to false and are left where they
                // are.
                if (XmlTFD[0] != null)
                {

                    foreach (XmlElement item in XmlTFD)
                    {
                        // The UUID here is derived from the node's InnerText with its last three
                        // characters removed, not from the UUID attribute. If there are several
                        // nodes, the last one wins. Shorter or no text gives no UUID, so the file
                        // stays.
                        uuid = item.InnerText;
                        uuid = uuid.Length > 3 ? uuid.Substring(0, uuid.Length - 3) : "";
                        sw = true;
                    }

                }
                else
                {
                    sw = false;
                }

                // A move happens only when a node was found and a non-empty UUID was derived from
                // it.
                if (sw == true)
                {
                    if (uuid != String.Empty)
                    {
                        try
                        {

                            nuevo = f.FullName.ToString();

                            // A move that throws, for example when a file of that name already
                            // exists at the destination, is ignored and the loop goes on.
                            File.Move(nuevo, queryFolder + uuid + ".xml");

                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the company before ending the SDK session, the same order the batch's finally
        /// block uses.
        /// </summary>
        public void setCerrarEmpresaTerminaSesion()
        {
            SDK.fCierraEmpresa();
            SDK.fTerminaSDK();
        }

        /// <summary>
        /// Moves one file, keeping its name, from rutaServidorFTP to the rutaCanceladosPDFsHTMLS
        /// folder for the current year and month. It runs on the batch thread after the SDK reports
        /// success for that receipt.
        /// </summary>
        private void cambiofolder(String archivo, String where)
        {
            string rutaArchivos = "";
            string rutaCarpeta = "";
            DateTime fechaActual = DateTime.Now;

            conexion = objConexionSQL.doConexionSQL();
            // Both paths are read on one open connection before it is closed.
            rutaArchivos = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaCanceladosPDFsHTMLS", where, conexion);
            rutaCarpeta = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaServidorFTP", where, conexion);

            objConexionSQL.doCerrarConexionSQL(conexion);
            // No trailing separator here, because Path.Combine adds one between folder and file
            // name.
            rutaArchivos = rutaArchivos + @"\" + fechaActual.Year.ToString() + @"\" + fechaActual.Month.ToString();

            if (!System.IO.Directory.Exists(rutaArchivos))
            {
                System.IO.Directory.CreateDirectory(rutaArchivos);

            }
            // Full path of the file

            string sDestPath = Path.Combine(rutaArchivos, archivo);
            string sPath = Path.Combine(rutaCarpeta, archivo);

            // Exceptions are not caught here. In the batch loop, one reaches the outer catch and
            // ends the loop, after that receipt's SDK call has already returned success.
            File.Move(sPath, sDestPath);

        }

        private void frmCancelar_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            dgvXML.Rows.Clear();
            lblNumero.Text = "0";
        }

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so it is disposed here once
        /// the dialog returns.
        /// </summary>
        private void btnBitacora_Click(object sender, EventArgs e)
        {
            frmBitacora frmBitacora = new frmBitacora();
            frmBitacora.ShowDialog();
            frmBitacora.Dispose();
        }

        private void dgvXML_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// CargarInformcion calls CargarTabla itself, so the table built by the first call is
        /// replaced before the combo is bound.
        /// </summary>
        private void frmCancelar_Load(object sender, EventArgs e)
        {
            CargarTabla();
            CargarInformcion();
        }

        /// <summary>
        /// The scan runs on the BackgroundWorker. Calling RunWorkerAsync while a scan is still busy
        /// throws InvalidOperationException.
        /// </summary>
        private void btnCargarXML_Click(object sender, EventArgs e)
        {
            m_oWorkerA.RunWorkerAsync();


        }

        /// <summary>
        /// Clearing the bound table also empties the grid. When the table is null or empty, nothing
        /// changes.
        /// </summary>
        private void btnLimpiarXML_Click(object sender, EventArgs e)
        {
            try
            {
                if (dtRecibosNomina != null && dtRecibosNomina.Rows.Count > 0)
                {
                    dtRecibosNomina.Rows.Clear();
                    lblNumero.Text = "0";
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Disposed after the modal dialog returns, for the same reason as the other log button.
        /// </summary>
        private void btnBitacoraCancelacion_Click(object sender, EventArgs e)
        {
            frmBitacora frmBitacora = new frmBitacora();
            frmBitacora.ShowDialog();
            frmBitacora.Dispose();
        }

        private void btnCancelarXML_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cancels every grid row on the calling thread after a Yes/No confirmation. It then moves
        /// successful files, sums up the SDK errors in one message box, and closes the SDK in the
        /// finally block.
        /// </summary>
        private void CancelarAnterior()
        {
            DataTable tabla = new DataTable();
            int id = 0;
            int lError = 0;
            int cont = 0;
            int r = 0;
            String generar = "";
            String queryIdEmpresa = "";
            String queryClave = "";
            String queryMotivoCancelacion = "";
            String queryUUIDRelacion = "";
            String queryUUID = "";
            String queryRFCReceptor = "";
            double queryNumerico = 0.0;

            if (dgvXML.Rows.Count > 0)
            {
                // More than one receipt gives the plural prompt with the count. One receipt gives
                // the fixed singular text.
                if (Convert.ToInt32(lblNumero.Text) > 1)
                {
                    generar = "Se Cancelarán " + lblNumero.Text + " archivos, ¿Desea continuar?";
                }
                else
                {
                    generar = "Se Cancelará 1 recibo de nómina electrónico, ¿Desea continuar?";
                }

                DialogResult r1 = MessageBox.Show("El motivo de cancelación es: " + cbMotivoCancelacion.Text + "\n\n" + generar + "", "Cancelar XML", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                if (r1 == DialogResult.Yes)
                {
                    queryIdEmpresa = "";
                    mensaje = "";
                    try
                    {

                        #region Consulta de Configuración
                        conexion = objConexionSQL.doConexionSQL();
                        // Columns 0, 1 and 2 of the first row are the concept id, the key and the
                        // system number. With no row, Rows[0] throws into the catch, and the
                        // finally block still closes the SDK.
                        tabla = objFunciones.getSelectQueryBusquedaGrid("CancelarRecibosNominaConfig", "*", "IdEmpresa = " + idEmpresa + "", conexion);
                        objConexionSQL.doCerrarConexionSQL(conexion);

                        id = Convert.ToInt32(tabla.Rows[0][0]);
                        queryClave = tabla.Rows[0][1].ToString();
                        iSistema = Convert.ToInt32(tabla.Rows[0][2]);

                        #endregion Consulta de Configuración

                        if (dgvXML.Rows.Count > 0)
                        {
                            if (id > 0)
                            {
                                if (queryClave.Trim().Length > 0)
                                {
                                    #region Abrir SDK


                                    // The SDK is opened first, then the company, then the licence.
                                    // A nonzero code shows the error and returns, and the finally
                                    // block still runs.
                                    fSDK.fAbreSDK(iSistema);
                                    //  Abre la empresa
                                    lError = SDK.fAbreEmpresa(rutaEmpresa);
                                    if (lError != 0)
                                    {
                                        SDK.rError(lError);
                                        return;
                                    }

                                    // Inicializa licencia para usar el SDK
                                    lError = SDK.fInicializaLicenseInfo(fSDK.bLicencia);
                                    if (lError != 0)
                                    {
                                        SDK.rError(lError);
                                        return;
                                    }

                                    #endregion Abrir SDK

                                    #region Consulta de Configuración
                                    // SelectedValue is the Id column of the chosen reason, such as
                                    // "04".
                                    queryMotivoCancelacion = cbMotivoCancelacion.SelectedValue.ToString();
                                    queryUUIDRelacion = "";

                                    #endregion Consulta de Configuración

                                    #region SDK de Tipificación

                                    r = dgvXML.Rows.Count;
                                    cont = 0;
                                    foreach (DataGridViewRow row1 in dgvXML.Rows)
                                    {
                                        try
                                        {
                                            queryUUID = dgvXML.Rows[row1.Index].Cells["cUUID"].Value.ToString();
                                            queryRFCReceptor = dgvXML.Rows[row1.Index].Cells["cRFCReceptor"].Value.ToString();

                                            queryNumerico = Convert.ToDouble(dgvXML.Rows[row1.Index].Cells["cSueldo"].Value);

                                            estatusCancelacion = 0;
                                            lError = SDK.fCancelaUUID40(queryUUID, queryMotivoCancelacion, queryUUIDRelacion, queryRFCReceptor, queryNumerico, id.ToString(), queryClave, ref estatusCancelacion);
                                            // cont counts only calls that returned without an
                                            // exception.
                                            cont = cont + 1;

                                        }
                                        catch (Exception ex)
                                        {

                                        }
                                        if (lError != 0)
                                        {
                                            // Each failure adds a line "UUID -- SDK text" to the
                                            // message shown once the loop ends.
                                            mensaje = mensaje + dgvXML.Rows[row1.Index].Cells["cUUID"].Value.ToString().Trim() + " -- " + SDK.rErrorA(lError)?.ToString() + "\n";
                                            dgvXML.Invoke((MethodInvoker)delegate {
                                                dgvXML.Rows[row1.Index].Cells[5].Value = "Cancelado Incorrectamente";

                                            });
                                        }
                                        else
                                        {
                                            // The file is moved before the row is marked, so a
                                            // move that throws leaves the status cell unchanged.
                                            cambiofolder(dgvXML.Rows[row1.Index].Cells["cArchivo"].Value.ToString().Trim(), @"IdEmpresa = " + idEmpresa + "");
                                            dgvXML.Invoke((MethodInvoker)delegate {
                                                dgvXML.Rows[row1.Index].Cells[5].Value = "Cancelado Correctamente";
                                            });
                                        }
                                    }

                                    #endregion SDK de Tipificación

                                    #region Recorrer Dataset

                                    // Only the last row's code decides which closing message is
                                    // shown.
                                    if (lError == 0)
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Recibos de Nómina Cancelados.", "Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        MetroFramework.MetroMessageBox.Show(this, "Si cancelaron todos los Recibos de Nómina, solo hubo un error que no afecta en lo absoluto.", "Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    }

                                    #endregion Recorrer Dataset

                                    #region Cerrar SDK
                                    if (mensaje.Trim().Length > 0)
                                    {
                                        MessageBox.Show("Error SDK " + mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                }
                                else
                                {
                                    MessageBox.Show("No se a configurado una Empresa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show("No se encontro la configuración de la empresa.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Se presento el siguiente error: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        setCerrarEmpresaTerminaSesion();
                    }
                    #endregion Cerrar SDK

                }
            }
            else
            {
                MetroFramework.MetroMessageBox.Show(this, "No hay XML's por cancelar.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Entry point of the thread started by Play. It resets the shared fields, reads the
        /// company's configuration and either runs the batch or restores the controls and explains
        /// what is missing.
        /// </summary>
        private void InicioProcesoCancelarRecibosNomina()
        {
            try
            {
                tituloMensajeError = "";
                mensajeError = "";
                UUIDRemplaza = "";
                UUID = "";
                RFCReceptor = "";
                total = 0.0;
                estatusCancelacion = 0;
                dtConfiguracion = new DataTable();

                idConcepto = 0;
                clave = "";
                archivosCancelar = "";

                conexion = objConexionSQL.doConexionSQL();
                // The filter text becomes, for example, "IdEmpresa =4".
                dtConfiguracion = objFunciones.getSelectQueryBusquedaGrid("CancelarRecibosNominaConfig", "*", string.Format("IdEmpresa ={0}", idEmpresa), conexion);
                objConexionSQL.doCerrarConexionSQL(conexion);

                // With no configuration row, idConcepto stays 0 and clave stays empty, so the
                // check below fails.
                if (dtConfiguracion != null && dtConfiguracion.Rows.Count > 0)
                {
                    idConcepto = Convert.ToInt32(dtConfiguracion.Rows[0][0]);
                    clave = dtConfiguracion.Rows[0][1].ToString();
                    iSistema = Convert.ToInt32(dtConfiguracion.Rows[0][2]);
                }

                // All three conditions are needed. For example, 10 rows with idConcepto 0 give "No
                // hay concepto o motivo de cancelación".
                if (dgvXML.Rows.Count > 0 && idConcepto > 0 && clave.Trim().Length > 0)
                {
                    ProcesoCancelarRecibosNomina();
                }
                else
                {

                    // This runs off the UI thread, so each control is changed through Invoke on
                    // the thread that owns it.
                    btnPlay.Invoke((MethodInvoker)delegate { btnPlay.Enabled = true; });
                    btnCerrar.Invoke((MethodInvoker)delegate { btnCerrar.Enabled = true; });
                    btnCargarXML.Invoke((MethodInvoker)delegate { btnCargarXML.Enabled = true; });
                    btnLimpiarXML.Invoke((MethodInvoker)delegate { btnLimpiarXML.Enabled = true; });
                    btnBitacoraCancelacion.Invoke((MethodInvoker)delegate { btnBitacoraCancelacion.Enabled = true; });
                    cbMotivoCancelacion.Invoke((MethodInvoker)delegate { cbMotivoCancelacion.Enabled = true; });
                    btnPausa.Invoke((MethodInvoker)delegate { btnPausa.Enabled = false; });
                    btnStop.Invoke((MethodInvoker)delegate { btnStop.Enabled = false; });
                    // Only the first failed condition is reported: no rows, then no concept id,
                    // then no key.
                    if (dgvXML.Rows.Count == 0)
                    {
                        tituloMensajeError = "Aviso";
                        mensajeError = "No hay recibos de nómina, por cancelar";
                    }
                    else
                    {
                        if (idConcepto <= 0)
                        {
                            tituloMensajeError = "Aviso";
                            mensajeError = "No hay concepto o motivo de cancelación";

                        }
                        else
                        {
                            if (clave.Trim().Length == 0)
                            {
                                tituloMensajeError = "Aviso";
                                mensajeError = "Faltan configurar las claves de acceso para la empresa, favor de verificar";
                            }
                        }
                    }
                }





            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error";
                mensajeError = "Ocurrio lo siguiente: " + ex.Message;
            }
            finally
            {
                // ProcesoCancelarRecibosNomina and AbrirEmpresaSDK write the same two fields, so
                // their errors are also shown here once the batch returns.
                if (mensajeError.Trim().Length > 0)
                {
                    MessageBox.Show(mensajeError, tituloMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Opens the SDK and cancels each grid row in order, updating counters, the progress bar
        /// and the status column after every receipt. It honours pause and stop between receipts,
        /// and restores the controls and closes the SDK in finally.
        /// </summary>
        private void ProcesoCancelarRecibosNomina()
        {
            try
            {
                int exitososXML = 0, errorXML = 0, XMLProcesados = 0;
                lError = 0;
                exitososXML = 0;
                errorXML = 0;
                XMLProcesados = 0;


                // AbrirEmpresaSDK returns true on failure, so the loop runs only when the company
                // and licence opened.
                if (!AbrirEmpresaSDK())
                {

                    pbProcesoCancelado.Invoke((MethodInvoker)delegate { pbProcesoCancelado.Value = 0; });

                    // The maximum is the table's row count, and the bar is set to the processed
                    // count after each receipt. With 8 rows, the bar stands at 3 of 8 after the
                    // third one.
                    pbProcesoCancelado.Invoke((MethodInvoker)delegate { pbProcesoCancelado.Maximum = dtRecibosNomina.Rows.Count; });

                    foreach (DataGridViewRow renglon in dgvXML.Rows)
                    {
                        UUID = renglon.Cells["cUUID"].Value.ToString();
                        RFCReceptor = renglon.Cells["cRFCReceptor"].Value.ToString();
                        // An empty Sueldo cell makes this conversion throw, which ends the loop
                        // through the outer catch.
                        total = Convert.ToDouble(renglon.Cells["cSueldo"].Value);
                        estatusCancelacion = 0;

                        // Arguments: receipt UUID, reason Id, relation UUID, receiver RFC, total,
                        // concept id as text, access key, and the status written back by ref.
                        lError = SDK.fCancelaUUID40(UUID, motivoCancelacion, UUIDRemplaza, RFCReceptor, total, idConcepto.ToString(), clave, ref estatusCancelacion);

                        if (lError != 0)
                        {
                            // Positional values: file name first, SDK error text second, matching
                            // FormarTablaErroresSDK.
                            dtErroresSDK.Rows.Add(renglon.Cells["cArchivo"].Value.ToString().Trim(), SDK.rErrorA(lError));
                            // Index 5 is cCancelados in the grid's column order, so reordering the
                            // grid's columns would move this status into another column.
                            dgvXML.Invoke((MethodInvoker)delegate { renglon.Cells[5].Value = "Cancelado Incorrectamente"; });
                            errorXML = errorXML + 1;
                            // Invoke waits for the UI thread, so the label shows the count as it
                            // is at this moment.
                            lblErroneos.Invoke(new MethodInvoker(() => lblErroneos.Text = errorXML.ToString()));
                        }
                        else
                        {
                            // The receipt is counted as successful only after the file has moved.
                            cambiofolder(renglon.Cells["cArchivo"].Value.ToString().Trim(), @"IdEmpresa = " + idEmpresa + "");
                            dgvXML.Invoke((MethodInvoker)delegate { renglon.Cells[5].Value = "Cancelado Correctamente"; });
                            exitososXML = exitososXML + 1;

                            lblExitosos.Invoke(new MethodInvoker(() => lblExitosos.Text = exitososXML.ToString()));

                        }


                        // Counted for both outcomes, so it equals the number of rows handled so
                        // far.
                        XMLProcesados = XMLProcesados + 1;

                        pbProcesoCancelado.Invoke(new MethodInvoker(() => pbProcesoCancelado.Value = XMLProcesados));
                        lblProcesados.Invoke(new MethodInvoker(() => lblProcesados.Text = string.Format("Total Procesados: {0}", XMLProcesados)));

                        // Pause clears ProcesoCorriendo: the loop waits here, after the receipt,
                        // until Play sets it again or Stop is pressed.
                        while (!Properties.Settings.Default.ProcesoCorriendo && !stop)
                            Thread.Sleep(100);

                        // Checked after the pause wait, so Stop also releases a paused batch,
                        // which ends after the receipt it had just finished.
                        if (stop)
                        {
                            break;
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error";
                mensajeError = "Ocurrio lo siguiente: " + ex.Message;

            }
            finally
            {
                // The end time is taken when the loop ends or fails, not after the last successful
                // receipt.
                hora = DateTime.Now.ToString("h:mm:ss tt");
                btnPlay.Invoke((MethodInvoker)delegate { btnPlay.Enabled = true; });
                btnCerrar.Invoke((MethodInvoker)delegate { btnCerrar.Enabled = true; });
                btnCargarXML.Invoke((MethodInvoker)delegate { btnCargarXML.Enabled = true; });
                btnLimpiarXML.Invoke((MethodInvoker)delegate { btnLimpiarXML.Enabled = true; });
                btnBitacoraCancelacion.Invoke((MethodInvoker)delegate { btnBitacoraCancelacion.Enabled = true; });
                cbMotivoCancelacion.Invoke((MethodInvoker)delegate { cbMotivoCancelacion.Enabled = true; });
                btnPausa.Invoke((MethodInvoker)delegate { btnPausa.Enabled = false; });
                btnStop.Invoke((MethodInvoker)delegate { btnStop.Enabled = false; });
                lblTermina.Invoke((MethodInvoker)delegate { lblTermina.Text = hora; });
                pbProcesoCancelado.Invoke((MethodInvoker)delegate { pbProcesoCancelado.Value = 0; });
                // This runs on every path, so the SDK is closed and the controls come back also
                // when the company or licence failed to open or a receipt threw.
                SDK.fCierraEmpresa();
                SDK.fTerminaSDK();
                try
                {
                    // If Stop was never pressed, aviso may have no window handle, so Invoke
                    // throws; the empty catch lets the cleanup go on.
                    aviso.Invoke((MethodInvoker)delegate { aviso.Close(); });
                }
                catch (Exception ex)
                {

                }

                // Saved as false so the next batch starts from a known state. Play sets it back to
                // true.
                Properties.Settings.Default.ProcesoCorriendo = false;
                Properties.Settings.Default.Save();
                lblProcesados.Invoke((MethodInvoker)delegate { lblProcesados.Text = ""; });
                lblNumero.Invoke((MethodInvoker)delegate { lblNumero.Text = ""; });

                // The error list opens only when at least one receipt failed, showing each file
                // with its SDK message.
                if (dtErroresSDK.Rows.Count > 0)
                {
                    mensajeErrorSDK = new FrmMensaje();
                    mensajeErrorSDK.dgvErrores.DataSource = dtErroresSDK;
                    mensajeErrorSDK.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns true when opening failed. On failure it fills tituloMensajeError and
        /// mensajeError for InicioProcesoCancelarRecibosNomina to show; on success it writes the
        /// start time to lblInicio.
        /// </summary>
        private bool AbrirEmpresaSDK()
        {
            //Indicador de error


            int lError = 0;
            bool Error = false;
            string mensaje = "";



            try
            {
                lblProcesados.Invoke((MethodInvoker)delegate { lblProcesados.Text = "Procesando..."; });
                //Inicia el SDK

                fSDK.fAbreSDK(iSistema);

                //  Abro la BD
                lError = SDK.fAbreEmpresa(rutaEmpresa);
                if (lError != 0)
                {
                    mensaje = SDK.rErrorMensaje(lError);
                    Error = true;
                    tituloMensajeError = "Error abriendo BD";
                    // A null SDK message becomes an empty string, so the message box is skipped
                    // when the SDK gives no text.
                    mensajeError = mensaje ?? "";
                }
                else
                {

                    //Inicia licencia
                    lError = SDK.fInicializaLicenseInfo(fSDK.bLicencia);
                    if (lError != 0)
                    {
                        mensaje = SDK.rErrorMensaje(lError);
                        Error = true;
                        tituloMensajeError = "Error al iniciar licencia";
                        mensajeError = mensaje ?? "";
                    }
                    else
                    {
                        hora = DateTime.Now.ToString("h:mm:ss tt");
                        lblInicio.Invoke((MethodInvoker)delegate { lblInicio.Text = hora; });
                    }
                }
            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error";
                mensajeError = "Ocurrio lo siguiente: " + ex.Message;
                Error = true;
            }

            return Error;
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Switches between maximized and normal. A minimized window is left as it is.
        /// </summary>
        private void btnMaxMin_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            else
            {
                if (WindowState == FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Scans the current year and month folder under rutaCanceladosPDFsHTMLS and moves files
        /// from it back to rutaServidorFTP, the reverse of cambiofolder's destination.
        /// </summary>
        private void regresarArchivo(string archivo, String where)
        {

            string rutaArchivo = "";
            string rutaCarpeta = "";
            string uuid = "";
            bool sw = true;
            bool sw2 = true;
            string sPath = "";
            string sDestPath = "";
            DateTime fechaActual = DateTime.Now;

            conexion = objConexionSQL.doConexionSQL();
            rutaArchivo = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaCanceladosPDFsHTMLS", where, conexion);
            rutaCarpeta = objFunciones.getSelectQueryString("CancelarRecibosNominaConfig", "rutaServidorFTP", where, conexion);

            objConexionSQL.doCerrarConexionSQL(conexion);

            DirectoryInfo dirFolder = new DirectoryInfo(rutaArchivo + @"\" + fechaActual.Year.ToString() + @"\" + fechaActual.Month.ToString());

            foreach (System.IO.FileInfo m in dirFolder.GetFiles("*.XML"))
            {
                var xmlFolder = new XmlDocument();

                XmlNodeList XmlComplemento = xmlFolder.GetElementsByTagName("cfdi:Complemento");

                if (XmlComplemento[0] != null)
                {
                    XmlNodeList XmlTFD = ((XmlElement)XmlComplemento[0]).GetElementsByTagName("tfd:TimbreFiscalDigital");

                    foreach (XmlElement item in XmlTFD)
                    {
                        uuid = item.SelectSingleNode("@UUID").InnerText;

                    }
                }
                var dir = new DirectoryInfo(rutaArchivo + @"\" + fechaActual.Year.ToString() + @"\" + fechaActual.Month.ToString() + @"\");

                sw2 = true;

                foreach (System.IO.FileInfo f in dir.GetFiles("*.XML"))
                {
                    var xmlDoc = new XmlDocument();

                    string uuid1 = "";

                    xmlDoc.Load(dirFolder + "\\" + m);

                    XmlNodeList XmlTFD = xmlFolder.GetElementsByTagName("tfd:TimbreFiscalDigital");

                    if (XmlTFD[0] != null)
                    {

                        foreach (XmlElement item in XmlTFD)
                        {
                            uuid1 = item.InnerText;
                            uuid1 = uuid.Substring(0, uuid1.Length - 3);
                            sw = true;
                        }

                    }
                    else
                    {
                        sw = false;
                    }

                    if (sw == true)
                    {
                        if (uuid1 != String.Empty)
                        {
                            if (uuid == uuid1)
                                sw2 = false;
                        }
                    }
                    
                }
                // Files for which sw2 is still true are moved back under their own name.
                if (sw2 == true)
                {
                    sPath = Path.Combine(rutaArchivo + @"\" + fechaActual.Year.ToString() + @"\" + fechaActual.Month.ToString(), m.Name);
                    sDestPath = Path.Combine(rutaCarpeta, m.Name);
                    File.Move(sPath, sDestPath);
                }
            }


        }


        /// <summary>
        /// Method encargado de cargar todas las columnas de la tabla y su siguiente valor.
        /// 
        /// </summary>
        private void CargarTabla()
        {
            DataColumn column = new DataColumn();

            // A new table on each call, so a second call discards the first one and its rows.
            dtMotivosCancelacion = new DataTable();

            #region Columnas Tabla
            try
            {
                column = new DataColumn();
                column.DataType = System.Type.GetType(@"System.String");
                column.ColumnName = "Id";
                dtMotivosCancelacion.Columns.Add(column);

                column = new DataColumn();
                column.DataType = System.Type.GetType(@"System.String");
                column.ColumnName = "Clave";
                dtMotivosCancelacion.Columns.Add(column);
            }
            catch (Exception ex)
            {

            }
            #endregion Columnas Tabla
        }

        /// <summary>
        /// Method encargado cargar todo los motivos de la tabla.
        /// </summary>
        private void CargarInformcion()
        {
            // The table is rebuilt here so the four reasons are added to empty columns.
            CargarTabla();
            #region Datos Tabla
            try
            {
                // The first value is the reason Id sent to the SDK; the second is the text shown
                // in the combo.
                dtMotivosCancelacion.Rows.Add("01", "Errores con Relación");
                dtMotivosCancelacion.Rows.Add("02", "Errores sin Relación");
                dtMotivosCancelacion.Rows.Add("03", "Error en Nombre de Receptor");
                dtMotivosCancelacion.Rows.Add("04", "Nominas Duplicadas");

                cbMotivoCancelacion.DataSource = dtMotivosCancelacion;
                cbMotivoCancelacion.DisplayMember = "Clave";
                // With ValueMember set to Id, SelectedValue gives the two-digit code that Play and
                // CancelarAnterior read.
                cbMotivoCancelacion.ValueMember = "Id";
            }
            catch (Exception ex)
            {

            }

            #endregion Datos Tabla
        }

        /// <summary>
        /// Wired to MouseDown on panel2 and lblTitulo. It releases mouse capture, then sends the
        /// form's own handle the fixed message below through user32.
        /// </summary>
        private void MoverVentana_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xf012, 0);
        }
        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        private extern static void ReleaseCapture();

        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private extern static void SendMessage(System.IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Runs on a pool thread. Progress 1 opens the progress window before the scan and 100
        /// hides it afterwards; leerArchivosXML fills dtRecibosNomina in between.
        /// </summary>
        private void m_oWorkerA_DoWork(object sender, DoWorkEventArgs e)
        {
            this.m_oWorkerA.ReportProgress(1);
            leerArchivosXML(@"IdEmpresa = " + idEmpresa.ToString());
            this.m_oWorkerA.ReportProgress(100);
        }

        /// <summary>
        /// ProgressChanged runs on the UI thread. The modal ShowDialog for 1 keeps pumping
        /// messages, so the report for 100 arrives while it is open and hiding the window ends the
        /// dialog.
        /// </summary>
        private void m_oWorkerA_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            switch (e.ProgressPercentage)
            {
                case 1:

                    ventanaPA = new FrmProcesarA();
                    ventanaPA.lblMensaje.Text = "Cargando Informacion...";


                    ventanaPA.ShowDialog();
                    break;
                case 100:
                    ventanaPA.Visible = false;

                    break;
            }

        }

        private void m_oWorkerA_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns, even after a failed scan, which leaves
            // an empty or partial table.
            dgvXML.DataSource = dtRecibosNomina;
            if (dgvXML.Rows.Count > 0)
            {
                lblNumero.Text = dgvXML.Rows.Count.ToString();
            }
            else
            {
                lblNumero.Text = "0";

                MessageBox.Show("No se cargo informacion, verifique que exista un XML para cancelar", "! Aviso ¡", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            // A batch held by Pause is resumed instead of starting a second thread.
            if (thread != null && thread.IsAlive && btnStop.Enabled)
            {
                Properties.Settings.Default.ProcesoCorriendo = true;
                Properties.Settings.Default.Save();
                btnPlay.Enabled = false;
                return;
            }
            // Only a fresh batch reaches this point, so errors from a paused batch are kept until
            // it ends.
            FormarTablaErroresSDK();


            motivoCancelacion = "";
            // Read here on the UI thread, before the batch thread starts, so the batch uses the
            // reason chosen at this moment.
            motivoCancelacion = cbMotivoCancelacion.SelectedValue.ToString();

            lblInicio.Text = "";
            lblTermina.Text = "";
            lblErroneos.Text = "0";
            lblExitosos.Text = "0";
            btnPausa.Enabled = true;

            btnStop.Enabled = true;
            btnPlay.Enabled = false;
            btnCerrar.Enabled = false;


            btnCargarXML.Enabled = false;
            btnLimpiarXML.Enabled = false;
            btnBitacoraCancelacion.Enabled = false;
            cbMotivoCancelacion.Enabled = false;
            // Cleared before the thread starts, or a previous Stop would end the new batch after
            // its first receipt.
            stop = false;
            btnPausa.Enabled = true;
            btnStop.Enabled = true;
            if (Reinicio)
            {
                lblErroneos.Text = "0";
                lblExitosos.Text = "0";
            }

            // Each fresh batch gets its own thread. The thread's finally block re-enables Play
            // when it ends.
            thread = new Thread(InicioProcesoCancelarRecibosNomina);
            thread.Start();

            // The batch thread reads this setting after each receipt; while it is false, the loop
            // waits.
            Properties.Settings.Default.ProcesoCorriendo = true;
            Properties.Settings.Default.Save();


        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            stop = true;
            // Blocks until the batch thread's finally block closes aviso, so the lines below run
            // after the batch has ended.
            aviso.ShowDialog();
            Reinicio = true;
            btnStop.Enabled = false;

            if (dtRecibosNomina != null && dtRecibosNomina.Rows.Count > 0)
            {
                // Clearing the bound table empties the grid, so another Cargar is needed before
                // the next batch.
                dtRecibosNomina.Rows.Clear();
            }
        }

        /// <summary>
        /// Clears the persisted flag, which holds the worker after its current receipt, and
        /// re-enables Play, which resumes the batch.
        /// </summary>
        private void btnPausa_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ProcesoCorriendo = false;
            Properties.Settings.Default.Save();
            btnPlay.Enabled = true;
            Reinicio = false;
        }
    }
}
