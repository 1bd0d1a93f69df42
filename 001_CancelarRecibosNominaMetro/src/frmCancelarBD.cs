/*
 * Finds stamped payroll receipts in the payroll database's CFDi_Timbrado table and lists them in a
 * grid. They can be found by part of a UUID, by an exact UUID, by part of a catorcena key, or from
 * a spreadsheet of UUIDs. It then cancels them one at a time through the SDK with a chosen reason.
 * Load reads the company's parameters from CFDi_Parametros, and Play starts a worker thread that
 * opens the SDK company and walks the grid rows. For each cancelled receipt the worker logs it to
 * CFDI_Cancelacion, removes it from CFDi_Timbrado and moves XML files; failures are collected and
 * shown when the batch ends. Every query method reuses the one conexion field, and the worker
 * reaches the controls only through Invoke. Pause, Play and Stop steer the worker through the
 * persisted ProcesoCorriendo setting and the stop field.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using MetroFramework.Forms;

// ReSharper disable InconsistentNaming

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// Holds all search and batch state in fields. The enabled state of the buttons keeps to one
    /// cancellation batch at a time.
    /// </summary>
    public class frmCancelarBD : MetroForm
    {
        /// <summary>
        /// Runs the select, insert and delete helpers against whatever connection it is handed.
        /// </summary>
        readonly clsFunciones objFunciones = new clsFunciones();
        /// <summary>
        /// The call with no argument opens the connection used for CFDi_Parametros. The call with
        /// dBNomina opens the connection for the receipt tables.
        /// </summary>
        readonly clsFuncionesConexionSQL objConexionSQL = new clsFuncionesConexionSQL();
        /// <summary>
        /// Shared by every method. Each one overwrites it with a fresh connection and closes it
        /// when done, on the UI thread or on the worker.
        /// </summary>
        SqlConnection conexion = new SqlConnection();

        /// <summary>
        /// One notice instance is reused across batches. Stop shows it modally, and the worker's
        /// finally block closes it.
        /// </summary>
        FrmAviso aviso = new FrmAviso();
        FrmMensaje mensajeErrorSDK;

        /// <summary>
        /// iSistema comes from the Tipo column and is handed to fSDK.fAbreSDK. idConcepto and clave
        /// come from Concepto and ClaveCatorceanal, and a batch only runs when idConcepto is above
        /// zero and clave is not blank.
        /// </summary>
        int iSistema = 0;
        int idEmpresa = 0;
        int idConcepto = 0;
        int estatusCancelacion = 0;
        /// <summary>
        /// Result code of the last fCancelaUUID40 call; any non-zero value marks that receipt as
        /// failed. AbrirEmpresaSDK uses a local of the same name instead.
        /// </summary>
        int lError = 0;

        /// <summary>
        /// Stays 0 and is sent as the total with every cancellation.
        /// </summary>
        double total = 0;

        DataTable dtMotivosCancelacion;
        DataTable dtConfiguracion;
        /// <summary>
        /// Rebuilt on each new Play. It gets one row per failed receipt, with the "Archivo - UUID"
        /// text and the SDK's message, and is shown in FrmMensaje at the end.
        /// </summary>
        DataTable dtErroresSDK;
        /// <summary>
        /// Data source of dgvUUID after a search or a spreadsheet load. Clearing its rows on Stop
        /// also empties the grid.
        /// </summary>
        DataTable dtRecibosNomina;

        DataColumn column;

        /// <summary>
        /// Read by the worker after each receipt and in its pause wait. Stop sets it and Play
        /// resets it.
        /// </summary>
        bool stop = false;
        /// <summary>
        /// Set by Stop and cleared by Pause; Play zeroes the counters again when it is set.
        /// </summary>
        bool Reinicio = false;

        /// <summary>
        /// The ValueMember of the chosen reason ("01" to "04"), read once when Play starts a batch.
        /// </summary>
        string motivoCancelacion = "";
        /// <summary>
        /// Shared message slot. The worker methods fill it, and the finally block of
        /// InicioProcesoCancelarRecibosNomina shows it when the text is not blank. It is reset at
        /// the start of each run.
        /// </summary>
        string tituloMensajeError = "";
        string mensajeError = "";

        /// <summary>
        /// dBNomina (BaseDatos column) names the payroll database opened for receipt queries.
        /// empresa (Empresa column) is written as RFCEmisor in the cancellation log.
        /// </summary>
        string dBNomina = "";
        string empresa = "";
        string formatoFecha = "";
        string Mac = "";
        string clave = "";
        string rutaEmpresa = "";
        string archivosCancelar = "";
        /// <summary>
        /// UUIDRemplaza and RFCReceptor stay empty and are sent with every cancellation call.
        /// </summary>
        string UUIDRemplaza = "";
        string UUID = "";
        string RFCReceptor = "";
        string hora = "";
        /// <summary>
        /// Must equal one of the three strings in the btnBuscar_Click switch. Only the radio Click
        /// handlers change it.
        /// </summary>
        string opcionBusqueda = "UUID";

        /// <summary>
        /// The batch worker. btnPlay_Click checks IsAlive to tell a held batch from a finished one.
        /// </summary>
        Thread thread;

        IContainer components = null;
        Panel panel1;
        MetroFramework.Controls.MetroGrid dgvUUID;
        MetroFramework.Controls.MetroRadioButton rbCatorcena;
        MetroFramework.Controls.MetroRadioButton rbArchivo;
        MetroFramework.Controls.MetroRadioButton rbUUID;
        MetroFramework.Controls.MetroTile btnBuscar;
        MetroFramework.Controls.MetroTextBox txtBuscar;
        MetroFramework.Controls.MetroButton btnMinimizar;
        PictureBox pbLogo;
        MetroFramework.Controls.MetroLabel lblTitulo;
        MetroFramework.Controls.MetroButton btnCerrar;
        MetroFramework.Controls.MetroPanel pCorreo;
        Label lblCorreo;
        MetroFramework.Controls.MetroTile btnBitacoraCancelacion;
        MetroFramework.Controls.MetroPanel metroPanel1;
        Label label2;
        MetroFramework.Controls.MetroComboBox cbMotivoCancelacion;
        MetroFramework.Controls.MetroPanel metroPanel2;
        Label label1;
        Label label3;
        Label lblNumero;
        Panel panel6;
        Panel panel7;
        Label lblErroneos;
        MetroFramework.Controls.MetroLabel metroLabel1;
        Panel panel4;
        Panel panel5;
        Label lblExitosos;
        MetroFramework.Controls.MetroLabel metroLabel7;
        Panel panel2;
        Panel panel3;
        Label lblTermina;
        MetroFramework.Controls.MetroLabel metroLabel5;
        Panel panel11;
        Panel panel12;
        Label lblInicio;
        MetroFramework.Controls.MetroLabel metroLabel6;
        MetroFramework.Controls.MetroTile btnStop;
        MetroFramework.Controls.MetroTile btnPausa;
        MetroFramework.Controls.MetroTile btnPlay;
        MetroFramework.Controls.MetroPanel metroPanel3;
        Label label4;
        public MetroFramework.Controls.MetroLabel lblProcesados;
        MetroFramework.Controls.MetroProgressBar pbProcesoCancelado;
        DataGridViewTextBoxColumn cArchivo;
        DataGridViewTextBoxColumn cFecha;
        DataGridViewTextBoxColumn cUUID;
        DataGridViewTextBoxColumn cClaveCatorcena;
        DataGridViewTextBoxColumn cCancelado;

        /// <summary>
        /// Maps the FormatoFecha code stored in CFDi_Parametros to the pattern used for the dates
        /// written to CFDI_Cancelacion. It must run before any batch writes those dates.
        /// </summary>
        void getFormatoFechaSql()
        {
            try
            {
                var fq = new clsFuncionesConexionSQL();
                conexion = fq.doConexionSQL();
                var strTabla = "[CFDi_Parametros]";
                const string strCampos = "[FormatoFecha]";
                const string cWhere = "[FormatoFecha] != ''";
                var queryCT = objFunciones.getSelectQueryString(strTabla, strCampos, cWhere, conexion);

                // Codes other than "1", "2" or "3" leave formatoFecha as it was.
                if (queryCT == "1") // dd/MM/yyyy
                {
                    formatoFecha = "dd/MM/yyyy";
                }
                if (queryCT == "2") // MM/dd/yyyy
                {
                    formatoFecha = "MM/dd/yyyy";
                }
                if (queryCT == "3") // yyyy/dd/MM
                {
                    formatoFecha = "yyyy/dd/MM";
                }

                fq.doCerrarConexionSQL(conexion);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// rutas is used both as the SDK company path and as the prefix of the XML folder.
        /// cambiarNombre appends "Archivos\\Xml" to it directly, so it is expected to end with a
        /// separator.
        /// </summary>
        public frmCancelarBD(string rutas, int empresa)
        {
            InitializeComponent();
            rutaEmpresa = rutas;
            idEmpresa = empresa;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example d'x
        /// becomes d''x. A null object yields an empty string through Convert.ToString.
        /// </summary>
        static string EscaparSql(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }

        /// <summary>
        /// Fills the reason list, loads the date format, then reads the company's row. If no row
        /// exists for idEmpresa, Rows[0] throws, the message is shown and the fields keep their
        /// defaults.
        /// </summary>
        private void frmCancelarBD_Load(object sender, EventArgs e)
        {
            CargarInformacion();
            getFormatoFechaSql();

            dtConfiguracion = new DataTable();
            try
            {
                conexion = objConexionSQL.doConexionSQL();
                // The column order here fixes the indexes read below: 0 Concepto, 1
                // ClaveCatorceanal, 2 Tipo, 3 BaseDatos, 4 Empresa.
                dtConfiguracion = objFunciones.getSelectQueryBusquedaGrid("CFDi_Parametros", "[Concepto], [ClaveCatorceanal], [Tipo], [BaseDatos], [Empresa]", "[IDEmpresa] = " + idEmpresa, conexion);
                idConcepto = Convert.ToInt32(dtConfiguracion.Rows[0][0]);
                clave = dtConfiguracion.Rows[0][1].ToString();
                iSistema = Convert.ToInt32(dtConfiguracion.Rows[0][2]);
                dBNomina = dtConfiguracion.Rows[0][3].ToString();
                empresa = dtConfiguracion.Rows[0][4].ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                objConexionSQL.doCerrarConexionSQL(conexion);
            }
            // The radio handlers are wired to Click, so setting Checked in code does not run them.
            // opcionBusqueda already starts as "UUID", which keeps the two consistent.
            rbUUID.Checked = true;

            // When the saved filter is "REC_NOMINA" (frmConfiguracion's file filter), the grid is
            // filled from the saved spreadsheet as the form opens.
            if (Properties.Settings.Default.filtrarReciboN.Trim().Equals("REC_NOMINA"))
            {
                LeerArchivoExcel();
                lblNumero.Text = dgvUUID.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// Each radio handler sets the search mode and clears the search text so the next search
        /// starts empty.
        /// </summary>
        private void rbUUID_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUUID.Checked)
            {
                opcionBusqueda = "UUID";
                txtBuscar.Text = "";
            }
        }

        private void rbArchivo_CheckedChanged(object sender, EventArgs e)
        {
            if (rbArchivo.Checked)
            {
                opcionBusqueda = "Desde Archivo";
                txtBuscar.Text = "";
            }
        }

        private void rbCatorcena_CheckedChanged(object sender, EventArgs e)
        {
            if (rbCatorcena.Checked)
            {
                opcionBusqueda = "Catorcena";
                txtBuscar.Text = "";
            }
        }

        /// <summary>
        /// Builds a WHERE clause from the escaped search text and the chosen mode, then binds the
        /// matching CFDi_Timbrado rows to the grid.
        /// </summary>
        private void btnBuscar_Click(object sender, EventArgs e)
        {
            var where = "";
            var textoBuscar = EscaparSql(txtBuscar.Text);

            // For text abc, UUID mode gives ([UUID] LIKE '%abc%'), file mode gives ([UUID] =
            // 'abc'), and catorcena mode gives ([ClaveCatorceanal] LIKE '%abc%'). An empty text in
            // a LIKE mode matches every non-null value.
            switch (opcionBusqueda)
            {
                case "UUID":
                    where = "([UUID] LIKE '%" + textoBuscar + "%')";
                    break;
                case "Desde Archivo":
                    where = "([UUID] = '" + textoBuscar + "')";
                    break;
                case "Catorcena":
                    where = "([ClaveCatorceanal] LIKE '%" + textoBuscar + "%')";
                    break;
            }

            try
            {
                conexion = objConexionSQL.doConexionSQL(dBNomina);
                dtRecibosNomina = objFunciones.getSelectQueryBusquedaGrid("CFDi_Timbrado", "[ArchivoXML] as Archivo, [FechaTimbrado] as Fecha, [UUID], [ClaveCatorceanal], [Cancelado]", where, conexion);
                // With no rows the grid keeps its previous source, but the counter is set to 0.
                if (dtRecibosNomina != null && dtRecibosNomina.Rows.Count > 0)
                {
                    dgvUUID.DataSource = dtRecibosNomina;
                    lblNumero.Text = dgvUUID.Rows.Count.ToString();
                }
                else
                {
                    MessageBox.Show("No se encontró el UUID de Busqueda.", "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    lblNumero.Text = "0";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                objConexionSQL.doCerrarConexionSQL(conexion);
            }
        }

        /// <summary>
        /// Moves the company's XML files into a dated Cancelados folder, naming each after its
        /// ConceptoD text. Only the where argument is used to find the base folder in
        /// CFDi_Parametros.
        /// </summary>
        public void cambiarNombre(string carpeta, string where)
        {
            var carpetaCancelados = "";
            var carpetaXml = "";
            var nuevaRuta = "";
            var hoy = DateTime.Now;

            var dt = new DataTable();
            DataColumn dtc;
            var hayConceptoD = true;

            dtc = new DataColumn();
            dtc.DataType = Type.GetType("System.String");
            dtc.ColumnName = "Archivo";
            dt.Columns.Add(dtc);

            dtc = new DataColumn();
            dtc.DataType = Type.GetType("System.String");
            dtc.ColumnName = "UUID";
            dt.Columns.Add(dtc);

            conexion = objConexionSQL.doConexionSQL();
            // For example, where "[IDEmpresa] = 5" selects the Archivo column of that company's
            // parameter row as the base folder.
            carpetaCancelados = objFunciones.getSelectQueryString("CFDi_Parametros", "[Archivo]", where, conexion);
            objConexionSQL.doCerrarConexionSQL(conexion);

            // The month is not zero-padded, so month 3 gives ...\\<year>\\3\\Cancelados\\.
            carpetaCancelados = carpetaCancelados + "\\" + hoy.Year + "\\" + hoy.Month + "\\Cancelados\\";
            if (!Directory.Exists(carpetaCancelados))
            {
                Directory.CreateDirectory(carpetaCancelados);
            }

            carpetaXml = rutaEmpresa + "Archivos\\Xml";
            var di = new DirectoryInfo(carpetaXml);
            // Each call scans the whole Xml folder and moves every file that has a usable
            // ConceptoD, not only the receipt just cancelled.
            foreach (var file in di.GetFiles("*.xml"))
            {
                var oDoc = new XmlDocument();
                var identificador = "";
                oDoc.Load(file.FullName);
                var elemList = oDoc.GetElementsByTagName("ConceptoD");
                // When a file has several ConceptoD elements, the last one sets the name. The last
                // three characters are dropped, so "A123xyz" becomes "A123".
                if (elemList[0] != null)
                {
                    foreach (XmlElement miNodo in elemList)
                    {
                        identificador = miNodo.InnerText;
                        identificador = identificador.Substring(0, identificador.Length - 3);
                        hayConceptoD = true;
                    }
                }
                else
                {
                    hayConceptoD = false;
                }
                // Files without ConceptoD, or whose trimmed name comes out empty, stay in place.
                if (hayConceptoD && identificador != string.Empty)
                {
                    nuevaRuta = file.FullName;
                    // File.Move throws if the target name already exists. The exception ends the
                    // batch through the catch block of ProcesoCancelarRecibosNomina.
                    File.Move(nuevaRuta, carpetaCancelados + "\\" + identificador + ".xml");
                }
            }
        }

        /// <summary>
        /// Reads UUIDs from the spreadsheet saved in settings and loads the matching receipts into
        /// the grid through CargarArchivosBD.
        /// </summary>
        void LeerArchivoExcel()
        {
            var ruta = Properties.Settings.Default.rutaArchivoE;
            // A path ending in 's' (.xls) is converted first and the converted copy is opened. An
            // empty setting throws here, outside the try block.
            var ultimacaracter = ruta[ruta.Length - 1];

            try
            {
                if (ultimacaracter == 's')
                {
                    ruta = Convertx(ruta);
                }
                else
                {
                    ruta = Properties.Settings.Default.rutaArchivoE;
                }

                // Opens the first worksheet with EPPlus. An empty sheet has a null Dimension, and
                // the resulting exception is shown by the catch block.
                var excel = new ExcelPackage(new FileInfo(ruta));
                var ws = excel.Workbook.Worksheets.First();
                // Only the top-left cell of the used range is checked for the "UUID" header. The
                // UUIDs themselves are always read from column 1, starting at row 2.
                if (ws.Cells[ws.Dimension.Start.Row, ws.Dimension.Start.Column].Value.ToString() != "UUID")
                {
                    MessageBox.Show("El formato es incorrecto, baje el formato correcto.", "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    var Archivos = "";
                    // Builds a quoted, escaped, comma-separated list; three rows a, b, c become
                    // 'a','b','c'. Empty cells are skipped.
                    for (var i = 2; i <= ws.Dimension.End.Row; i++)
                    {
                        if (ws.Cells[i, 1].Value != null && ws.Cells[i, 1].Value != null)
                        {
                            Archivos += (Archivos != "") ? ",'" + EscaparSql(ws.Cells[i, 1].Value) + "'" : "'" + EscaparSql(ws.Cells[i, 1].Value) + "'";
                        }
                    }
                    // With no UUIDs in the sheet no query runs and the grid is left as it was.
                    if (Archivos.Trim().Length > 0)
                    {
                        CargarArchivosBD(Archivos);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the workbook with Excel interop, which needs Excel installed. It saves a copy at
        /// the same path plus "s" in Open XML workbook format, so "lista.xls" gives "lista.xlss",
        /// which EPPlus can read. The original file is not changed.
        /// </summary>
        string Convertx(string ruta)
        {
            MessageBox.Show("Su archivo esta en formato XLSX, se convertira en formato XLS, su claim menos de un minuto.");
            Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
            var workbook = app.Workbooks.Open(ruta);
            workbook.SaveAs(ruta + "s", Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook);
            workbook.Close();
            app.Quit();

            return ruta + "s";
        }

        /// <summary>
        /// Opens the log form modally and disposes it once it closes.
        /// </summary>
        private void btnBitacoraCancelacion_Click(object sender, EventArgs e)
        {
            var frmBitacora = new frmBitacora();
            frmBitacora.ShowDialog();
            frmBitacora.Dispose();
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// UUIDEmpleadoBuscar must already be a quoted, escaped list as built by LeerArchivoExcel,
        /// because it is placed inside IN(...) as is. The grid is rebound only when rows come back.
        /// </summary>
        void CargarArchivosBD(string UUIDEmpleadoBuscar)
        {
            try
            {
                conexion = objConexionSQL.doConexionSQL(dBNomina);
                dtRecibosNomina = objFunciones.getSelectQueryBusquedaGrid("CFDi_Timbrado", "[ArchivoXML] as Archivo, FechaTimbrado as Fecha, UUID, ClaveCatorceanal, Cancelado", "([UUID] In(" + UUIDEmpleadoBuscar  + "))", conexion);

                if (dtRecibosNomina != null && dtRecibosNomina.Rows.Count > 0)
                {
                    dgvUUID.DataSource = dtRecibosNomina;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                objConexionSQL.doCerrarConexionSQL(conexion);
            }
        }

        /// <summary>
        /// Creates the two string columns that back the reason combo box.
        /// </summary>
        void CargarTabla()
        {
            DataColumn dtc;
            dtMotivosCancelacion = new DataTable();
            try
            {
                dtc = new DataColumn();
                dtc.DataType = Type.GetType("System.String");
                dtc.ColumnName = "idMotivoCancelacion";
                dtMotivosCancelacion.Columns.Add(dtc);

                dtc = new DataColumn();
                dtc.DataType = Type.GetType("System.String");
                dtc.ColumnName = "motivoCancelacion";
                dtMotivosCancelacion.Columns.Add(dtc);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds the four fixed reasons. ValueMember makes SelectedValue return the code ("01" to
        /// "04") that becomes motivoCancelacion.
        /// </summary>
        void CargarInformacion()
        {
            CargarTabla();

            try
            {
                dtMotivosCancelacion.Rows.Add("01", "[01] - Error con Relación");
                dtMotivosCancelacion.Rows.Add("02", "[02] - Error en RFC Receptor");
                dtMotivosCancelacion.Rows.Add("03", "[03] - Error en Importe");
                dtMotivosCancelacion.Rows.Add("04", "[04] - Error en Concepto");

                cbMotivoCancelacion.DataSource = dtMotivosCancelacion;
                cbMotivoCancelacion.DisplayMember = "motivoCancelacion";
                cbMotivoCancelacion.ValueMember = "idMotivoCancelacion";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Aviso del Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Either resumes a held batch, or locks the search controls and starts a new worker over
        /// the current grid rows.
        /// </summary>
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
            // The error table must exist before the worker starts, because the worker adds rows to
            // it and reads its count in its finally block.
            FormarTablaErroresSDK();
            // SelectedValue is not null here because the combo box is always bound to the four
            // fixed rows.
            motivoCancelacion = cbMotivoCancelacion.SelectedValue.ToString();

            lblInicio.Text = "";
            lblTermina.Text = "";
            lblErroneos.Text = "0";
            lblExitosos.Text = "0";

            btnPausa.Enabled = true;
            btnStop.Enabled = true;
            btnPlay.Enabled = false;
            btnCerrar.Enabled = false;

            rbUUID.Enabled = false;
            rbArchivo.Enabled = false;
            rbCatorcena.Enabled = false;
            txtBuscar.Enabled = false;
            btnBuscar.Enabled = false;
            btnBitacoraCancelacion.Enabled = false;
            cbMotivoCancelacion.Enabled = false;

            stop = false;

            if (Reinicio)
            {
                lblErroneos.Text = "0";
                lblExitosos.Text = "0";
            }

            // The worker reaches every control through Invoke, so the form stays responsive while
            // receipts are cancelled.
            thread = new Thread(InicioProcesoCancelarRecibosNomina);
            thread.Start();

            // This flag records that a batch is running. It is cleared again when the batch
            // ends.
            Properties.Settings.Default.ProcesoCorriendo = true;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Asks the worker to stop after its current receipt and shows the notice until the
        /// worker's finally block closes it.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            stop = true;
            // ShowDialog blocks this handler. Normally the grid rows are cleared only after the
            // worker has left its loop and closed the notice.
            aviso.ShowDialog();
            Reinicio = true;
            btnStop.Enabled = false;
            if (dtRecibosNomina != null && dtRecibosNomina.Rows.Count > 0)
            {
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

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Entry point of the worker thread. It reloads the concept, key and system type, checks
        /// that there are rows to process, and then runs the batch or restores the controls.
        /// </summary>
        void InicioProcesoCancelarRecibosNomina()
        {
            try
            {
                tituloMensajeError = "";
                mensajeError = "";
                UUIDRemplaza = "";
                UUID = "";
                RFCReceptor = "";
                total = 0;
                estatusCancelacion = 0;

                dtConfiguracion = new DataTable();
                idConcepto = 0;
                clave = "";
                archivosCancelar = "";

                conexion = objConexionSQL.doConexionSQL();
                // Only these three values are reloaded; dBNomina and empresa keep the values read
                // at Load.
                dtConfiguracion = objFunciones.getSelectQueryBusquedaGrid("CFDi_Parametros", "[Concepto], [ClaveCatorceanal], [Tipo]", string.Format("([IDEmpresa] = {0})", idEmpresa), conexion);
                objConexionSQL.doCerrarConexionSQL(conexion);

                if (dtConfiguracion != null && dtConfiguracion.Rows.Count > 0)
                {
                    idConcepto = Convert.ToInt32(dtConfiguracion.Rows[0][0]);
                    clave = dtConfiguracion.Rows[0][1].ToString();
                    iSistema = Convert.ToInt32(dtConfiguracion.Rows[0][2]);
                }

                // All three conditions are needed: receipts in the grid, a concept above zero and
                // a non-blank catorcena key.
                if (dgvUUID.Rows.Count > 0 && idConcepto > 0 && clave.Trim().Length > 0)
                {
                    ProcesoCancelarRecibosNomina();
                }
                else
                {
                    btnPlay.Invoke(new MethodInvoker(delegate { btnPlay.Enabled = true; }));
                    btnCerrar.Invoke(new MethodInvoker(delegate { btnCerrar.Enabled = true; }));

                    rbUUID.Invoke(new MethodInvoker(delegate { rbUUID.Enabled = true; }));
                    rbArchivo.Invoke(new MethodInvoker(delegate { rbArchivo.Enabled = true; }));
                    rbCatorcena.Invoke(new MethodInvoker(delegate { rbCatorcena.Enabled = true; }));
                    btnBuscar.Invoke(new MethodInvoker(delegate { btnBuscar.Enabled = true; }));
                    btnBitacoraCancelacion.Invoke(new MethodInvoker(delegate { btnBitacoraCancelacion.Enabled = true; }));
                    cbMotivoCancelacion.Invoke(new MethodInvoker(delegate { cbMotivoCancelacion.Enabled = true; }));

                    btnPausa.Invoke(new MethodInvoker(delegate { btnPausa.Enabled = false; }));
                    btnStop.Invoke(new MethodInvoker(delegate { btnStop.Enabled = false; }));

                    // Only the first failing condition is reported, checked in the order rows,
                    // concept, key.
                    if (dgvUUID.Rows.Count == 0)
                    {
                        tituloMensajeError = "Aviso del Sistema";
                        mensajeError = "No se Encontraron los Archivos." + "\r\n" + "Verifique y vuelva a realizar el Proceso.";
                    }
                    else
                    {
                        if (idConcepto == 0)
                        {
                            tituloMensajeError = "Aviso del Sistema";
                            mensajeError = "No Se Encontro el Concepto de Cancelacion." + "\r\n" + "Verifique los Conceptos Y Vuelvo a Realizar el Proceso.";
                        }
                        else
                        {
                            if (clave.Trim().Length == 0)
                            {
                                tituloMensajeError = "Aviso del Sistema";
                                mensajeError = "No Se Encontro la Clave Catorcenal." + "\r\n" + "Verifique la Clave Catorceanl Y Vuelvo a Realizar el Proceso.";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error del Sistema";
                mensajeError = "Se obtuvo el siguiente error: " + ex.Message;
            }
            finally
            {
                // Also shows any message left by ProcesoCancelarRecibosNomina, because that method
                // returns here. The message box is raised from the worker thread.
                if (mensajeError.Trim().Length > 0)
                {
                    MessageBox.Show(mensajeError, tituloMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the SDK company, cancels each grid row in order, and records each result in the
        /// grid, the counters and the database. Its finally block always restores the controls and
        /// closes the SDK.
        /// </summary>
        void ProcesoCancelarRecibosNomina()
        {
            try
            {
                lError = 0;
                var exitososXML = 0;
                var errorXML = 0;

                int XMLProcesados = 0;
                // AbrirEmpresaSDK returns true on failure. In that case the loop is skipped and
                // the stored message reaches the user through the caller.
                if (!AbrirEmpresaSDK())
                {
                    pbProcesoCancelado.Invoke(new MethodInvoker(delegate { pbProcesoCancelado.Value = 0; }));
                    // The maximum comes from the bound table, which holds the same rows the loop
                    // walks when the grid is bound to it.
                    pbProcesoCancelado.Invoke(new MethodInvoker(delegate { pbProcesoCancelado.Maximum = dtRecibosNomina.Rows.Count; }));

                    foreach (DataGridViewRow renglon in dgvUUID.Rows)
                    {
                        // Cells are looked up by column Name as set in InitializeComponent
                        // ("UUID", "Archivo", "ClaveCatorceanal", "Cancelado").
                        UUID = renglon.Cells["UUID"].Value.ToString();

                        estatusCancelacion = 0;
                        try
                        {
                            // Sends the chosen reason, an empty replacement UUID, an empty
                            // receiver RFC, a total of 0, the concept as text and the catorcena
                            // key. estatusCancelacion is filled by reference.
                            lError = SDK.fCancelaUUID40(UUID, motivoCancelacion, UUIDRemplaza, RFCReceptor, total, idConcepto.ToString(), clave, ref estatusCancelacion);
                        }
                        catch (Exception exc)
                        {
                            tituloMensajeError = "Error del Sistema";
                            mensajeError = "Se obtuvo el siguiente error: " + exc.Message;
                            // An exception from the SDK call ends the loop. The spreadsheet reload
                            // check and the finally block still run, and the message is shown
                            // later by the caller.
                            break;
                        }
                        if (lError != 0)
                        {
                            // The error row joins file and UUID with " - " and uses the SDK's
                            // error text for the code.
                            dtErroresSDK.Rows.Add(renglon.Cells["Archivo"].Value.ToString().Trim() + " - " + renglon.Cells["UUID"].Value.ToString().Trim(), SDK.rErrorA(lError));
                            errorXML = errorXML + 1;
                            dgvUUID.Invoke(new MethodInvoker(delegate { renglon.Cells["Cancelado"].Value = "0"; }));
                            lblErroneos.Invoke(new MethodInvoker(delegate { lblErroneos.Text = errorXML.ToString(); }));
                        }
                        else
                        {
                            dgvUUID.Invoke(new MethodInvoker(delegate { renglon.Cells["Cancelado"].Value = "1"; }));
                            exitososXML = exitososXML + 1;
                            lblExitosos.Invoke(new MethodInvoker(delegate { lblExitosos.Text = exitososXML.ToString(); }));

                            // On success the log row is inserted first, then the receipt is
                            // deleted from CFDi_Timbrado, and then the XML files are moved. After
                            // this a repeated search no longer finds the receipt.
                            conexion = objConexionSQL.doConexionSQL(dBNomina);
                            var cInsert = new StringBuilder();
                            var cCampos = new StringBuilder();
                            var cValores = new StringBuilder();

                            cInsert.AppendLine(" [CFDI_Cancelacion] ");
                            cCampos.AppendLine(" [Archivo],");
                            cCampos.AppendLine(" [RFCEmisor],");
                            cCampos.AppendLine(" [FechaTimbrado],");
                            cCampos.AppendLine(" [FechaCancelacion],");
                            cCampos.AppendLine(" [IDTipoCancelacion],");
                            cCampos.AppendLine(" [EstatusTransaccion],");
                            cCampos.AppendLine(" [Total],");
                            cCampos.AppendLine(" [UUID],");
                            cCampos.AppendLine(" [IDConceptoN],");
                            cCampos.AppendLine(" [EstatusCancelacion],");
                            cCampos.AppendLine(" [UUIDReemplaza],");
                            cCampos.AppendLine(" [ClaveCatorceanal] ");

                            cValores.AppendLine(string.Format(" '{0}', ", EscaparSql(renglon.Cells["Archivo"].Value)));
                            cValores.AppendLine("'" + EscaparSql(empresa) + "', ");
                            // The stamping date comes from the hidden Fecha column, at cell index
                            // 1; the cancellation date is now. Both are written using the
                            // configured formatoFecha plus a 24-hour time, next to the motivo sent.
                            cValores.AppendLine("'" + Convert.ToDateTime(renglon.Cells[1].Value).ToString(formatoFecha + " HH:mm:ss") + "', ");
                            cValores.AppendLine("'" + DateTime.Now.ToString(formatoFecha + " HH:mm:ss") + "', ");
                            cValores.AppendLine(string.Format(" '{0}', ", EscaparSql(motivoCancelacion)));
                            // EstatusTransaccion, Total, IDConceptoN and EstatusCancelacion are
                            // written as literal '0', and UUIDReemplaza as an empty string. The
                            // SDK's estatusCancelacion and idConcepto are not stored.
                            cValores.AppendLine(" '0', ");
                            cValores.AppendLine(" '0', ");
                            cValores.AppendLine(string.Format(" '{0}', ", EscaparSql(renglon.Cells["UUID"].Value)));
                            cValores.AppendLine(" '0', ");
                            cValores.AppendLine(" '0', ");
                            cValores.AppendLine(" '', ");
                            cValores.AppendLine(string.Format(" '{0}' ", EscaparSql(renglon.Cells["ClaveCatorceanal"].Value)));

                            objFunciones.setInsertQuery(cInsert.ToString(), cCampos.ToString(), cValores.ToString(), conexion);
                            objFunciones.setDeleteQuery("CFDi_Timbrado", string.Format("([UUID] = '{0}')", EscaparSql(renglon.Cells["UUID"].Value)), conexion);

                            // cambiarNombre opens its own connection in the same field, so the
                            // payroll database's connection is closed before it runs.
                            objConexionSQL.doCerrarConexionSQL(conexion);

                            cambiarNombre("", "[IDEmpresa] = " + idEmpresa);

                            lblExitosos.Invoke(new MethodInvoker(delegate { lblExitosos.Text = exitososXML.ToString(); }));
                        }
                        // Counts every receipt, cancelled or failed, and drives both the bar and
                        // the "Archivos Procesados" label.
                        XMLProcesados++;
                        pbProcesoCancelado.Invoke(new MethodInvoker(delegate { pbProcesoCancelado.Value = XMLProcesados; }));
                        lblProcesados.Invoke(new MethodInvoker(delegate { lblProcesados.Text = string.Format("Archivos Procesados: {0}", XMLProcesados); }));

                        // Pause clears ProcesoCorriendo: the loop waits here, after the receipt,
                        // until Play sets it again or Stop is pressed.
                        while (!Properties.Settings.Default.ProcesoCorriendo && !stop)
                            Thread.Sleep(100);

                        if (stop)
                        {
                            break;
                        }
                    }

                    // In spreadsheet mode the grid is reloaded from the workbook once the loop
                    // ends, if a receipt was cancelled.
                    if (exitososXML > 0 && Properties.Settings.Default.filtrarReciboN.Trim().Equals("REC_NOMINA"))
                    {
                        dgvUUID.Invoke(new MethodInvoker(delegate
                        {
                            dgvUUID.Rows.Clear();
                            LeerArchivoExcel();
                            lblNumero.Text = dgvUUID.Rows.Count.ToString();
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error del Sistema";
                mensajeError = "Se obtuvo el siguiente error: " + ex.Message;
            }
            finally
            {
                // The finish time always uses day/month/year with a 12-hour clock and AM/PM,
                // whatever formatoFecha is.
                hora = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt");

                btnPlay.Invoke(new MethodInvoker(delegate { btnPlay.Enabled = true; }));
                btnCerrar.Invoke(new MethodInvoker(delegate { btnCerrar.Enabled = true; }));

                rbUUID.Invoke(new MethodInvoker(delegate { rbUUID.Enabled = true; }));
                rbArchivo.Invoke(new MethodInvoker(delegate { rbArchivo.Enabled = true; }));
                rbCatorcena.Invoke(new MethodInvoker(delegate { rbCatorcena.Enabled = true; }));

                txtBuscar.Invoke(new MethodInvoker(delegate { txtBuscar.Enabled = true; }));
                btnBuscar.Invoke(new MethodInvoker(delegate { btnBuscar.Enabled = true; }));
                btnBitacoraCancelacion.Invoke(new MethodInvoker(delegate { btnBitacoraCancelacion.Enabled = true; }));
                cbMotivoCancelacion.Invoke(new MethodInvoker(delegate { cbMotivoCancelacion.Enabled = true; }));

                btnPausa.Invoke(new MethodInvoker(delegate { btnPausa.Enabled = false; }));
                btnStop.Invoke(new MethodInvoker(delegate { btnStop.Enabled = false; }));
                lblTermina.Invoke(new MethodInvoker(delegate { lblTermina.Text = hora; }));

                pbProcesoCancelado.Invoke(new MethodInvoker(delegate { pbProcesoCancelado.Value = 0; }));

                // This runs on every path, so the SDK is closed and the controls come back also
                // when the company failed to open or a receipt threw.
                SDK.fCierraEmpresa();
                SDK.fTerminaSDK();

                try
                {
                    // The notice may never have been shown, so Invoke on it can throw. That case
                    // is ignored so the rest of the cleanup still runs.
                    aviso.Invoke(new MethodInvoker(delegate { aviso.Close(); }));
                }
                catch (Exception)
                {
                }

                // Clearing the flag here marks that no batch is running any more, whatever path
                // ended the batch.
                Properties.Settings.Default.ProcesoCorriendo = false;
                Properties.Settings.Default.Save();

                lblProcesados.Invoke(new MethodInvoker(delegate { lblProcesados.Text = ""; }));
                lblNumero.Invoke(new MethodInvoker(delegate { lblNumero.Text = ""; }));

                // The error list is shown modally from the worker thread, which blocks the worker
                // until the user closes it.
                if (dtErroresSDK.Rows.Count > 0)
                {
                    mensajeErrorSDK = new FrmMensaje();
                    mensajeErrorSDK.dgvErrores.DataSource = dtErroresSDK;
                    mensajeErrorSDK.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Returns true when anything fails and false when the company is open and licensed. On
        /// failure it leaves the reason in tituloMensajeError and mensajeError.
        /// </summary>
        bool AbrirEmpresaSDK()
        {
            int lError;
            String mensaje;
            var error = false;
            try
            {

                lblProcesados.Invoke(new MethodInvoker(delegate { lblProcesados.Text = "Procesando Bases de Datos..."; }));
                // Order matters: start the SDK for iSistema, open the company at rutaEmpresa, then
                // initialise the license. Each non-zero code stops the sequence, and a null SDK
                // message becomes empty text.
                fSDK.fAbreSDK(iSistema);
                lError = SDK.fAbreEmpresa(rutaEmpresa);
                if (lError != 0)
                {
                    mensaje = SDK.rErrorMensaje(lError);
                    error = true;

                    tituloMensajeError = "Al abrir la Empresa";
                    mensajeError = mensaje ?? "";
                }
                else
                {
                    lError = SDK.fInicializaLicenseInfo(fSDK.bLicencia);
                    if (lError != 0)
                    {
                        mensaje = SDK.rErrorMensaje(lError);
                        error = true;

                        tituloMensajeError = "Al Inicializar Informacion";
                        mensajeError = mensaje ?? "";
                    }
                    else
                    {
                        hora = DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt");
                        lblInicio.Invoke(new MethodInvoker(delegate { lblInicio.Text = hora; }));
                    }
                }
            }
            catch (Exception ex)
            {
                tituloMensajeError = "Error del Sistema";
                mensajeError = "Se obtuvo el siguiente error: " + ex.Message;
                error = true;
            }
            return error;
        }

        /// <summary>
        /// Recreates the error table with two string columns, Archivo and Mensaje, so errors from
        /// an earlier batch are not carried over.
        /// </summary>
        void FormarTablaErroresSDK()
        {
            try
            {
                dtErroresSDK = new DataTable();

                column = new DataColumn();

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "Archivo";
                dtErroresSDK.Columns.Add(column);

                column = new DataColumn();
                column.DataType = Type.GetType("System.String");
                column.ColumnName = "Mensaje";
                dtErroresSDK.Columns.Add(column);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wired to MouseDown on panel1 and lblTitulo. It releases the mouse capture and then sends
        /// the form's own handle a fixed system message.
        /// </summary>
        private void MoverVentana_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(Handle, 0x112, 0xf012, 0);
        }

        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        private static extern void ReleaseCapture();

        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private static extern void SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Disposes the designer container, if one exists, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid columns bind by DataPropertyName to the query aliases. Fecha
        /// (index 1, read by the worker for the stamping date) and ClaveCatorceanal are hidden, and
        /// the radio buttons are wired to Click.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            var resources = new ComponentResourceManager(typeof(frmCancelarBD));
            panel1 = new Panel();
            panel6 = new Panel();
            panel7 = new Panel();
            lblErroneos = new Label();
            metroLabel1 = new MetroFramework.Controls.MetroLabel();
            panel4 = new Panel();
            panel5 = new Panel();
            lblExitosos = new Label();
            metroLabel7 = new MetroFramework.Controls.MetroLabel();
            panel2 = new Panel();
            panel3 = new Panel();
            lblTermina = new Label();
            metroLabel5 = new MetroFramework.Controls.MetroLabel();
            panel11 = new Panel();
            panel12 = new Panel();
            lblInicio = new Label();
            metroLabel6 = new MetroFramework.Controls.MetroLabel();
            btnStop = new MetroFramework.Controls.MetroTile();
            btnPausa = new MetroFramework.Controls.MetroTile();
            btnPlay = new MetroFramework.Controls.MetroTile();
            metroPanel3 = new MetroFramework.Controls.MetroPanel();
            label4 = new Label();
            lblProcesados = new MetroFramework.Controls.MetroLabel();
            pbProcesoCancelado = new MetroFramework.Controls.MetroProgressBar();
            metroPanel2 = new MetroFramework.Controls.MetroPanel();
            lblNumero = new Label();
            label1 = new Label();
            label3 = new Label();
            btnBitacoraCancelacion = new MetroFramework.Controls.MetroTile();
            cbMotivoCancelacion = new MetroFramework.Controls.MetroComboBox();
            metroPanel1 = new MetroFramework.Controls.MetroPanel();
            label2 = new Label();
            pCorreo = new MetroFramework.Controls.MetroPanel();
            lblCorreo = new Label();
            btnMinimizar = new MetroFramework.Controls.MetroButton();
            pbLogo = new PictureBox();
            lblTitulo = new MetroFramework.Controls.MetroLabel();
            btnCerrar = new MetroFramework.Controls.MetroButton();
            btnBuscar = new MetroFramework.Controls.MetroTile();
            dgvUUID = new MetroFramework.Controls.MetroGrid();
            cArchivo = new DataGridViewTextBoxColumn();
            cFecha = new DataGridViewTextBoxColumn();
            cUUID = new DataGridViewTextBoxColumn();
            cClaveCatorcena = new DataGridViewTextBoxColumn();
            cCancelado = new DataGridViewTextBoxColumn();
            rbArchivo = new MetroFramework.Controls.MetroRadioButton();
            rbUUID = new MetroFramework.Controls.MetroRadioButton();
            txtBuscar = new MetroFramework.Controls.MetroTextBox();
            rbCatorcena = new MetroFramework.Controls.MetroRadioButton();
            panel1.SuspendLayout();
            panel6.SuspendLayout();
            panel4.SuspendLayout();
            panel2.SuspendLayout();
            panel11.SuspendLayout();
            metroPanel3.SuspendLayout();
            metroPanel2.SuspendLayout();
            metroPanel1.SuspendLayout();
            pCorreo.SuspendLayout();
            ((ISupportInitialize)pbLogo).BeginInit();
            ((ISupportInitialize)dgvUUID).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(panel6);
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(panel2);
            panel1.Controls.Add(panel11);
            panel1.Controls.Add(btnStop);
            panel1.Controls.Add(btnPausa);
            panel1.Controls.Add(btnPlay);
            panel1.Controls.Add(metroPanel3);
            panel1.Controls.Add(pbProcesoCancelado);
            panel1.Controls.Add(metroPanel2);
            panel1.Controls.Add(btnBitacoraCancelacion);
            panel1.Controls.Add(cbMotivoCancelacion);
            panel1.Controls.Add(metroPanel1);
            panel1.Controls.Add(pCorreo);
            panel1.Controls.Add(btnMinimizar);
            panel1.Controls.Add(pbLogo);
            panel1.Controls.Add(lblTitulo);
            panel1.Controls.Add(btnCerrar);
            panel1.Controls.Add(btnBuscar);
            panel1.Controls.Add(dgvUUID);
            panel1.Controls.Add(rbArchivo);
            panel1.Controls.Add(rbUUID);
            panel1.Controls.Add(txtBuscar);
            panel1.Controls.Add(rbCatorcena);
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(10);
            panel1.Size = new Size(700, 600);
            panel1.TabIndex = 3;
            panel1.MouseDown += MoverVentana_MouseDown;
            // 
            // panel6
            // 
            panel6.Controls.Add(panel7);
            panel6.Controls.Add(lblErroneos);
            panel6.Controls.Add(metroLabel1);
            panel6.Location = new Point(521, 566);
            panel6.Name = "panel6";
            panel6.Size = new Size(82, 19);
            panel6.TabIndex = 278;
            // 
            // panel7
            // 
            panel7.BackColor = Color.Black;
            panel7.Dock = DockStyle.Bottom;
            panel7.Location = new Point(42, 18);
            panel7.Name = "panel7";
            panel7.Size = new Size(40, 1);
            panel7.TabIndex = 33;
            // 
            // lblErroneos
            // 
            lblErroneos.Dock = DockStyle.Fill;
            lblErroneos.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblErroneos.ForeColor = Color.FromArgb(0, 97, 168);
            lblErroneos.Location = new Point(42, 0);
            lblErroneos.Name = "lblErroneos";
            lblErroneos.Size = new Size(40, 19);
            lblErroneos.TabIndex = 34;
            lblErroneos.Text = "0";
            lblErroneos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // metroLabel1
            // 
            metroLabel1.Dock = DockStyle.Left;
            metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            metroLabel1.Location = new Point(0, 0);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new Size(42, 19);
            metroLabel1.TabIndex = 150;
            metroLabel1.Text = "Error:";
            metroLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            panel4.Controls.Add(panel5);
            panel4.Controls.Add(lblExitosos);
            panel4.Controls.Add(metroLabel7);
            panel4.Location = new Point(414, 566);
            panel4.Name = "panel4";
            panel4.Size = new Size(101, 19);
            panel4.TabIndex = 279;
            // 
            // panel5
            // 
            panel5.BackColor = Color.Black;
            panel5.Dock = DockStyle.Bottom;
            panel5.Location = new Point(61, 18);
            panel5.Name = "panel5";
            panel5.Size = new Size(40, 1);
            panel5.TabIndex = 33;
            // 
            // lblExitosos
            // 
            lblExitosos.Dock = DockStyle.Fill;
            lblExitosos.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblExitosos.ForeColor = Color.FromArgb(0, 97, 168);
            lblExitosos.Location = new Point(61, 0);
            lblExitosos.Name = "lblExitosos";
            lblExitosos.Size = new Size(40, 19);
            lblExitosos.TabIndex = 34;
            lblExitosos.Text = "0";
            lblExitosos.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // metroLabel7
            // 
            metroLabel7.Dock = DockStyle.Left;
            metroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            metroLabel7.Location = new Point(0, 0);
            metroLabel7.Name = "metroLabel7";
            metroLabel7.Size = new Size(61, 19);
            metroLabel7.TabIndex = 150;
            metroLabel7.Text = "Exitosos:";
            metroLabel7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            panel2.Controls.Add(panel3);
            panel2.Controls.Add(lblTermina);
            panel2.Controls.Add(metroLabel5);
            panel2.Location = new Point(158, 566);
            panel2.Name = "panel2";
            panel2.Size = new Size(156, 19);
            panel2.TabIndex = 277;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Black;
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new Point(61, 18);
            panel3.Name = "panel3";
            panel3.Size = new Size(95, 1);
            panel3.TabIndex = 33;
            // 
            // lblTermina
            // 
            lblTermina.Dock = DockStyle.Fill;
            lblTermina.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTermina.ForeColor = Color.FromArgb(0, 97, 168);
            lblTermina.Location = new Point(61, 0);
            lblTermina.Name = "lblTermina";
            lblTermina.Size = new Size(95, 19);
            lblTermina.TabIndex = 34;
            lblTermina.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // metroLabel5
            // 
            metroLabel5.Dock = DockStyle.Left;
            metroLabel5.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            metroLabel5.Location = new Point(0, 0);
            metroLabel5.Name = "metroLabel5";
            metroLabel5.Size = new Size(61, 19);
            metroLabel5.TabIndex = 150;
            metroLabel5.Text = "Termina:";
            metroLabel5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel11
            // 
            panel11.Controls.Add(panel12);
            panel11.Controls.Add(lblInicio);
            panel11.Controls.Add(metroLabel6);
            panel11.Location = new Point(13, 566);
            panel11.Name = "panel11";
            panel11.Size = new Size(139, 19);
            panel11.TabIndex = 276;
            // 
            // panel12
            // 
            panel12.BackColor = Color.Black;
            panel12.Dock = DockStyle.Bottom;
            panel12.Location = new Point(44, 18);
            panel12.Name = "panel12";
            panel12.Size = new Size(95, 1);
            panel12.TabIndex = 33;
            // 
            // lblInicio
            // 
            lblInicio.Dock = DockStyle.Fill;
            lblInicio.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblInicio.ForeColor = Color.FromArgb(0, 97, 168);
            lblInicio.Location = new Point(44, 0);
            lblInicio.Name = "lblInicio";
            lblInicio.Size = new Size(95, 19);
            lblInicio.TabIndex = 34;
            lblInicio.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // metroLabel6
            // 
            metroLabel6.Dock = DockStyle.Left;
            metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            metroLabel6.Location = new Point(0, 0);
            metroLabel6.Name = "metroLabel6";
            metroLabel6.Size = new Size(44, 19);
            metroLabel6.TabIndex = 150;
            metroLabel6.Text = "Inicio:";
            metroLabel6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnStop
            // 
            btnStop.ActiveControl = null;
            btnStop.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnStop.BackColor = Color.FromArgb(203, 59, 42);
            btnStop.Enabled = false;
            btnStop.Location = new Point(650, 525);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(35, 35);
            btnStop.TabIndex = 271;
            btnStop.TextAlign = ContentAlignment.BottomCenter;
            btnStop.TileImage = Properties.Resources.stop;
            btnStop.TileImageAlign = ContentAlignment.TopCenter;
            btnStop.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            btnStop.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            btnStop.UseCustomBackColor = true;
            btnStop.UseSelectable = true;
            btnStop.UseTileImage = true;
            btnStop.Click += btnStop_Click;
            // 
            // btnPausa
            // 
            btnPausa.ActiveControl = null;
            btnPausa.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPausa.BackColor = Color.FromArgb(242, 169, 63);
            btnPausa.Location = new Point(609, 525);
            btnPausa.Name = "btnPausa";
            btnPausa.Size = new Size(35, 35);
            btnPausa.TabIndex = 275;
            btnPausa.TextAlign = ContentAlignment.BottomCenter;
            btnPausa.TileImage = Properties.Resources.pause;
            btnPausa.TileImageAlign = ContentAlignment.TopCenter;
            btnPausa.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            btnPausa.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            btnPausa.UseCustomBackColor = true;
            btnPausa.UseSelectable = true;
            btnPausa.UseTileImage = true;
            btnPausa.Click += btnPausa_Click;
            // 
            // btnPlay
            // 
            btnPlay.ActiveControl = null;
            btnPlay.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnPlay.BackColor = Color.FromArgb(111, 190, 70);
            btnPlay.Location = new Point(568, 525);
            btnPlay.Name = "btnPlay";
            btnPlay.Size = new Size(35, 35);
            btnPlay.TabIndex = 274;
            btnPlay.TextAlign = ContentAlignment.BottomCenter;
            btnPlay.TileImage = Properties.Resources.play;
            btnPlay.TileImageAlign = ContentAlignment.TopCenter;
            btnPlay.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            btnPlay.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            btnPlay.UseCustomBackColor = true;
            btnPlay.UseSelectable = true;
            btnPlay.UseTileImage = true;
            btnPlay.Click += btnPlay_Click;
            // 
            // metroPanel3
            // 
            metroPanel3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            metroPanel3.BackColor = Color.DarkGray;
            metroPanel3.Controls.Add(label4);
            metroPanel3.Controls.Add(lblProcesados);
            metroPanel3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            metroPanel3.HorizontalScrollbarBarColor = true;
            metroPanel3.HorizontalScrollbarHighlightOnWheel = false;
            metroPanel3.HorizontalScrollbarSize = 10;
            metroPanel3.Location = new Point(13, 490);
            metroPanel3.Name = "metroPanel3";
            metroPanel3.Size = new Size(672, 24);
            metroPanel3.TabIndex = 273;
            metroPanel3.UseCustomBackColor = true;
            metroPanel3.VerticalScrollbarBarColor = true;
            metroPanel3.VerticalScrollbarHighlightOnWheel = false;
            metroPanel3.VerticalScrollbarSize = 10;
            // 
            // label4
            // 
            label4.Dock = DockStyle.Left;
            label4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.ForeColor = Color.White;
            label4.Location = new Point(0, 0);
            label4.Name = "label4";
            label4.Size = new Size(185, 24);
            label4.TabIndex = 108;
            label4.Text = "Proceso de Cancelación";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProcesados
            // 
            lblProcesados.BackColor = Color.Transparent;
            lblProcesados.Dock = DockStyle.Right;
            lblProcesados.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            lblProcesados.ForeColor = Color.FromArgb(0, 97, 168);
            lblProcesados.Location = new Point(245, 0);
            lblProcesados.Name = "lblProcesados";
            lblProcesados.Size = new Size(427, 24);
            lblProcesados.TabIndex = 258;
            lblProcesados.TextAlign = ContentAlignment.MiddleRight;
            lblProcesados.UseCustomBackColor = true;
            lblProcesados.UseCustomForeColor = true;
            // 
            // pbProcesoCancelado
            // 
            pbProcesoCancelado.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pbProcesoCancelado.Location = new Point(13, 525);
            pbProcesoCancelado.Name = "pbProcesoCancelado";
            pbProcesoCancelado.ProgressBarStyle = ProgressBarStyle.Blocks;
            pbProcesoCancelado.Size = new Size(549, 35);
            pbProcesoCancelado.Style = MetroFramework.MetroColorStyle.Green;
            pbProcesoCancelado.TabIndex = 272;
            pbProcesoCancelado.Tag = "";
            // 
            // metroPanel2
            // 
            metroPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            metroPanel2.BackColor = Color.FromArgb(0, 97, 168);
            metroPanel2.Controls.Add(lblNumero);
            metroPanel2.Controls.Add(label1);
            metroPanel2.Controls.Add(label3);
            metroPanel2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            metroPanel2.HorizontalScrollbarBarColor = true;
            metroPanel2.HorizontalScrollbarHighlightOnWheel = false;
            metroPanel2.HorizontalScrollbarSize = 10;
            metroPanel2.Location = new Point(13, 158);
            metroPanel2.Name = "metroPanel2";
            metroPanel2.Size = new Size(672, 24);
            metroPanel2.TabIndex = 249;
            metroPanel2.UseCustomBackColor = true;
            metroPanel2.VerticalScrollbarBarColor = true;
            metroPanel2.VerticalScrollbarHighlightOnWheel = false;
            metroPanel2.VerticalScrollbarSize = 10;
            // 
            // lblNumero
            // 
            lblNumero.Dock = DockStyle.Right;
            lblNumero.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblNumero.ForeColor = Color.White;
            lblNumero.Location = new Point(560, 0);
            lblNumero.Name = "lblNumero";
            lblNumero.Size = new Size(112, 24);
            lblNumero.TabIndex = 110;
            lblNumero.Text = "0";
            lblNumero.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.White;
            label1.Location = new Point(793, 0);
            label1.Name = "label1";
            label1.Size = new Size(0, 24);
            label1.TabIndex = 109;
            label1.Text = "0";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            label3.Dock = DockStyle.Left;
            label3.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.ForeColor = Color.White;
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(316, 24);
            label3.TabIndex = 108;
            label3.Text = "Recibos de Nómina";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnBitacoraCancelacion
            // 
            btnBitacoraCancelacion.ActiveControl = null;
            btnBitacoraCancelacion.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBitacoraCancelacion.BackColor = Color.DarkGray;
            btnBitacoraCancelacion.Location = new Point(625, 194);
            btnBitacoraCancelacion.Name = "btnBitacoraCancelacion";
            btnBitacoraCancelacion.Size = new Size(60, 60);
            btnBitacoraCancelacion.TabIndex = 253;
            btnBitacoraCancelacion.Text = "Bitácora";
            btnBitacoraCancelacion.TextAlign = ContentAlignment.BottomCenter;
            btnBitacoraCancelacion.TileImage = Properties.Resources.bitacoraCancelado;
            btnBitacoraCancelacion.TileImageAlign = ContentAlignment.TopCenter;
            btnBitacoraCancelacion.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            btnBitacoraCancelacion.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            btnBitacoraCancelacion.UseCustomBackColor = true;
            btnBitacoraCancelacion.UseSelectable = true;
            btnBitacoraCancelacion.UseTileImage = true;
            btnBitacoraCancelacion.Click += btnBitacoraCancelacion_Click;
            // 
            // cbMotivoCancelacion
            // 
            cbMotivoCancelacion.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            cbMotivoCancelacion.FontSize = MetroFramework.MetroComboBoxSize.Small;
            cbMotivoCancelacion.FormattingEnabled = true;
            cbMotivoCancelacion.ItemHeight = 19;
            cbMotivoCancelacion.Location = new Point(13, 449);
            cbMotivoCancelacion.Name = "cbMotivoCancelacion";
            cbMotivoCancelacion.Size = new Size(672, 25);
            cbMotivoCancelacion.Style = MetroFramework.MetroColorStyle.Silver;
            cbMotivoCancelacion.TabIndex = 254;
            cbMotivoCancelacion.UseSelectable = true;
            // 
            // metroPanel1
            // 
            metroPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            metroPanel1.BackColor = Color.DarkGray;
            metroPanel1.Controls.Add(label2);
            metroPanel1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            metroPanel1.HorizontalScrollbarBarColor = true;
            metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            metroPanel1.HorizontalScrollbarSize = 10;
            metroPanel1.Location = new Point(13, 415);
            metroPanel1.Name = "metroPanel1";
            metroPanel1.Size = new Size(672, 24);
            metroPanel1.TabIndex = 250;
            metroPanel1.UseCustomBackColor = true;
            metroPanel1.VerticalScrollbarBarColor = true;
            metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            metroPanel1.VerticalScrollbarSize = 10;
            // 
            // label2
            // 
            label2.Dock = DockStyle.Left;
            label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.White;
            label2.Location = new Point(0, 0);
            label2.Name = "label2";
            label2.Size = new Size(185, 24);
            label2.TabIndex = 108;
            label2.Text = "Motivo de Cancelación";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pCorreo
            // 
            pCorreo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pCorreo.BackColor = Color.FromArgb(0, 97, 168);
            pCorreo.Controls.Add(lblCorreo);
            pCorreo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            pCorreo.HorizontalScrollbarBarColor = true;
            pCorreo.HorizontalScrollbarHighlightOnWheel = false;
            pCorreo.HorizontalScrollbarSize = 10;
            pCorreo.Location = new Point(13, 63);
            pCorreo.Name = "pCorreo";
            pCorreo.Size = new Size(672, 24);
            pCorreo.TabIndex = 248;
            pCorreo.UseCustomBackColor = true;
            pCorreo.VerticalScrollbarBarColor = true;
            pCorreo.VerticalScrollbarHighlightOnWheel = false;
            pCorreo.VerticalScrollbarSize = 10;
            // 
            // lblCorreo
            // 
            lblCorreo.Dock = DockStyle.Left;
            lblCorreo.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblCorreo.ForeColor = Color.White;
            lblCorreo.Location = new Point(0, 0);
            lblCorreo.Name = "lblCorreo";
            lblCorreo.Size = new Size(134, 24);
            lblCorreo.TabIndex = 108;
            lblCorreo.Text = "Buscar por";
            lblCorreo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnMinimizar
            // 
            btnMinimizar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnMinimizar.BackColor = Color.Gray;
            btnMinimizar.BackgroundImage = Properties.Resources.minimizar;
            btnMinimizar.BackgroundImageLayout = ImageLayout.None;
            btnMinimizar.ForeColor = Color.White;
            btnMinimizar.Location = new Point(629, 13);
            btnMinimizar.Name = "btnMinimizar";
            btnMinimizar.Size = new Size(25, 25);
            btnMinimizar.TabIndex = 247;
            btnMinimizar.TextAlign = ContentAlignment.MiddleRight;
            btnMinimizar.UseCustomBackColor = true;
            btnMinimizar.UseCustomForeColor = true;
            btnMinimizar.UseSelectable = true;
            btnMinimizar.Click += btnMinimizar_Click;
            // 
            // pbLogo
            // 
            pbLogo.BackgroundImageLayout = ImageLayout.Zoom;
            pbLogo.Image = Properties.Resources.logoCancelarXML;
            pbLogo.Location = new Point(13, 13);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(25, 25);
            pbLogo.TabIndex = 245;
            pbLogo.TabStop = false;
            // 
            // lblTitulo
            // 
            lblTitulo.AutoSize = true;
            lblTitulo.BackColor = Color.Transparent;
            lblTitulo.FontSize = MetroFramework.MetroLabelSize.Tall;
            lblTitulo.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            lblTitulo.ForeColor = Color.FromArgb(0, 170, 167);
            lblTitulo.Location = new Point(44, 13);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Size = new Size(256, 25);
            lblTitulo.TabIndex = 244;
            lblTitulo.Text = "Cancelar Recibos de Nómina";
            lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            lblTitulo.UseCustomBackColor = true;
            lblTitulo.UseCustomForeColor = true;
            lblTitulo.MouseDown += MoverVentana_MouseDown;
            // 
            // btnCerrar
            // 
            btnCerrar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCerrar.BackColor = Color.FromArgb(0, 97, 168);
            btnCerrar.BackgroundImage = Properties.Resources.cerrar;
            btnCerrar.BackgroundImageLayout = ImageLayout.None;
            btnCerrar.ForeColor = Color.White;
            btnCerrar.Location = new Point(660, 13);
            btnCerrar.Name = "btnCerrar";
            btnCerrar.Size = new Size(25, 25);
            btnCerrar.TabIndex = 243;
            btnCerrar.TextAlign = ContentAlignment.MiddleRight;
            btnCerrar.UseCustomBackColor = true;
            btnCerrar.UseCustomForeColor = true;
            btnCerrar.UseSelectable = true;
            btnCerrar.Click += btnCerrar_Click;
            // 
            // btnBuscar
            // 
            btnBuscar.ActiveControl = null;
            btnBuscar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBuscar.BackColor = Color.FromArgb(0, 170, 167);
            btnBuscar.Location = new Point(660, 118);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new Size(25, 25);
            btnBuscar.TabIndex = 5;
            btnBuscar.TileImage = Properties.Resources.Buscar;
            btnBuscar.TileImageAlign = ContentAlignment.MiddleCenter;
            btnBuscar.UseCustomBackColor = true;
            btnBuscar.UseSelectable = true;
            btnBuscar.UseTileImage = true;
            btnBuscar.Click += btnBuscar_Click;
            // 
            // dgvUUID
            // 
            dgvUUID.AllowUserToAddRows = false;
            dgvUUID.AllowUserToDeleteRows = false;
            dgvUUID.AllowUserToResizeRows = false;
            dgvUUID.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvUUID.BackgroundColor = Color.FromArgb(255, 255, 255);
            dgvUUID.BorderStyle = BorderStyle.Fixed3D;
            dgvUUID.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgvUUID.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(0, 170, 167);
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvUUID.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvUUID.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvUUID.Columns.AddRange(new DataGridViewColumn[] { cArchivo, cFecha, cUUID, cClaveCatorcena, cCancelado });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvUUID.DefaultCellStyle = dataGridViewCellStyle2;
            dgvUUID.EnableHeadersVisualStyles = false;
            dgvUUID.Font = new Font("Segoe UI", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            dgvUUID.GridColor = Color.FromArgb(255, 255, 255);
            dgvUUID.Location = new Point(13, 194);
            dgvUUID.Name = "dgvUUID";
            dgvUUID.ReadOnly = true;
            dgvUUID.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dgvUUID.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvUUID.RowHeadersVisible = false;
            dgvUUID.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgvUUID.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvUUID.Size = new Size(601, 205);
            dgvUUID.TabIndex = 1;
            // 
            // cArchivo
            // 
            cArchivo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            cArchivo.DataPropertyName = "Archivo";
            cArchivo.HeaderText = "Archivo XML";
            cArchivo.Name = "Archivo";
            cArchivo.ReadOnly = true;
            // 
            // cFecha
            // 
            cFecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            cFecha.DataPropertyName = "Fecha";
            cFecha.HeaderText = "Fecha Timbrado";
            cFecha.Name = "Fecha";
            cFecha.ReadOnly = true;
            cFecha.Visible = false;
            // 
            // cUUID
            // 
            cUUID.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            cUUID.DataPropertyName = "UUID";
            cUUID.HeaderText = "UUID";
            cUUID.Name = "UUID";
            cUUID.ReadOnly = true;
            cUUID.Width = 61;
            // 
            // cClaveCatorcena
            // 
            cClaveCatorcena.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            cClaveCatorcena.DataPropertyName = "ClaveCatorceanal";
            cClaveCatorcena.HeaderText = "Catorcena";
            cClaveCatorcena.Name = "ClaveCatorceanal";
            cClaveCatorcena.ReadOnly = true;
            cClaveCatorcena.Visible = false;
            // 
            // cCancelado
            // 
            cCancelado.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            cCancelado.DataPropertyName = "Cancelado";
            cCancelado.HeaderText = "Cancelado";
            cCancelado.Name = "Cancelado";
            cCancelado.ReadOnly = true;
            cCancelado.Resizable = DataGridViewTriState.True;
            cCancelado.SortMode = DataGridViewColumnSortMode.NotSortable;
            cCancelado.Width = 73;
            // 
            // rbArchivo
            // 
            rbArchivo.AutoSize = true;
            rbArchivo.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            rbArchivo.FontWeight = MetroFramework.MetroCheckBoxWeight.Light;
            rbArchivo.Location = new Point(78, 93);
            rbArchivo.Name = "rbArchivo";
            rbArchivo.Size = new Size(69, 19);
            rbArchivo.Style = MetroFramework.MetroColorStyle.Silver;
            rbArchivo.TabIndex = 2;
            rbArchivo.Text = "Archivo";
            rbArchivo.UseSelectable = true;
            rbArchivo.Click += rbArchivo_CheckedChanged;
            // 
            // rbUUID
            // 
            rbUUID.AutoSize = true;
            rbUUID.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            rbUUID.FontWeight = MetroFramework.MetroCheckBoxWeight.Light;
            rbUUID.Location = new Point(13, 93);
            rbUUID.Name = "rbUUID";
            rbUUID.Size = new Size(55, 19);
            rbUUID.Style = MetroFramework.MetroColorStyle.Silver;
            rbUUID.TabIndex = 1;
            rbUUID.Text = "UUID";
            rbUUID.UseSelectable = true;
            rbUUID.Click += rbUUID_CheckedChanged;
            // 
            // txtBuscar
            // 
            txtBuscar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtBuscar.CustomButton.Image = null;
            txtBuscar.CustomButton.Location = new Point(617, 1);
            txtBuscar.CustomButton.Name = "";
            txtBuscar.CustomButton.Size = new Size(23, 23);
            txtBuscar.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            txtBuscar.CustomButton.TabIndex = 1;
            txtBuscar.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            txtBuscar.CustomButton.UseSelectable = true;
            txtBuscar.CustomButton.Visible = false;
            txtBuscar.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            txtBuscar.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            txtBuscar.Lines = new string[0];
            txtBuscar.Location = new Point(13, 118);
            txtBuscar.MaxLength = 32767;
            txtBuscar.Name = "txtBuscar";
            txtBuscar.PasswordChar = '\0';
            txtBuscar.PromptText = "Buscar...";
            txtBuscar.ScrollBars = ScrollBars.None;
            txtBuscar.SelectedText = "";
            txtBuscar.SelectionLength = 0;
            txtBuscar.SelectionStart = 0;
            txtBuscar.ShortcutsEnabled = true;
            txtBuscar.Size = new Size(641, 25);
            txtBuscar.TabIndex = 4;
            txtBuscar.UseSelectable = true;
            txtBuscar.WaterMark = "Buscar...";
            txtBuscar.WaterMarkColor = Color.FromArgb(109, 109, 109);
            txtBuscar.WaterMarkFont = new Font("Segoe UI", 9.75F, FontStyle.Italic, GraphicsUnit.Point, 0);
            // 
            // rbCatorcena
            // 
            rbCatorcena.AutoSize = true;
            rbCatorcena.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            rbCatorcena.FontWeight = MetroFramework.MetroCheckBoxWeight.Light;
            rbCatorcena.Location = new Point(153, 93);
            rbCatorcena.Name = "rbCatorcena";
            rbCatorcena.Size = new Size(85, 19);
            rbCatorcena.Style = MetroFramework.MetroColorStyle.Silver;
            rbCatorcena.TabIndex = 3;
            rbCatorcena.Text = "Catorcena";
            rbCatorcena.UseSelectable = true;
            rbCatorcena.Click += rbCatorcena_CheckedChanged;
            // 
            // frmCancelarBD
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(700, 600);
            Controls.Add(panel1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmCancelarBD";
            Padding = new Padding(0, 60, 0, 0);
            ShadowType = MetroFormShadowType.None;
            Load += frmCancelarBD_Load;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            panel6.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel11.ResumeLayout(false);
            metroPanel3.ResumeLayout(false);
            metroPanel2.ResumeLayout(false);
            metroPanel1.ResumeLayout(false);
            pCorreo.ResumeLayout(false);
            ((ISupportInitialize)pbLogo).EndInit();
            ((ISupportInitialize)dgvUUID).EndInit();
            ResumeLayout(false);
        }
    }
}
