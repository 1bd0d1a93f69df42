/*
 * Edits the settings row kept in the SQL table frmConfiguracion for one idRuta. The settings are
 * either source and target folders (XML mode) or a SQL database name (BD mode), plus system,
 * concept, the text field labelled Contraseña and an optional file filter. On load it opens a SQL
 * connection and checks whether that row exists. If it does, it reads the saved values back; if
 * not, it takes the path and company name from the Fox table tblRutas. Saving inserts or updates
 * the row after the same existence check, stores the filter choice in user settings, and closes
 * the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace CancelarRecibosNominaMetro
{
    public class frmConfiguracion : MetroForm
    {
        /// <summary>
        /// Shared helper for SQL reads and writes. Each call is given the connection in conexion,
        /// so that connection must be opened first.
        /// </summary>
        private clsFunciones objFunciones;
        /// <summary>
        /// Reads Fox tables. The last argument of each call is a folder path: rutaDB for tblRutas,
        /// rutaEmpresa for Nom04.
        /// </summary>
        private clsConexionFox objFox;
        private clsFuncionesConexionSQL objConexionSQL;

        /// <summary>
        /// Reassigned by doConexionSQL at the start of Load and of each save, and closed in the
        /// matching finally block. It is not held open between those operations.
        /// </summary>
        private SqlConnection conexion;
        /// <summary>
        /// The idRuta key for every select, insert and update on frmConfiguracion, built into
        /// filters such as "idRuta=5".
        /// </summary>
        private int idEmpresa;
        /// <summary>
        /// Starts as the constructor path, then Load replaces it with RutaBDNomina from the saved
        /// row or rutaBD from tblRutas. Nom04 concepts are read from this folder, and a new row
        /// stores it as RutaBDNomina.
        /// </summary>
        private string rutaEmpresa;
        /// <summary>
        /// Keeps the path passed to the constructor unchanged, so tblRutas can still be queried
        /// after rutaEmpresa has been overwritten.
        /// </summary>
        private string rutaDB;
        /// <summary>
        /// Set to true only by the two close handlers; a save or a failed save leaves it false. It
        /// is read back through seCancelo.
        /// </summary>
        private bool cancelar;
        private DataTable dtConfiguracion;
        private DataTable dtConceptos;
        private DataTable dtBD;
        private System.ComponentModel.IContainer components;
        private MetroFramework.Controls.MetroRadioButton rbXML;
        private MetroFramework.Controls.MetroRadioButton rbBD;
        private MetroFramework.Controls.MetroTextBox txtOrigen;
        private MetroFramework.Controls.MetroTextBox txtDestino;
        private MetroFramework.Controls.MetroComboBox cbBD;
        private MetroFramework.Controls.MetroTextBox txtSellos;
        private MetroFramework.Controls.MetroTile btnOrigen;
        private MetroFramework.Controls.MetroTile btnDestino;
        private MetroFramework.Controls.MetroComboBox cbConcepto;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroTextBox txtEmpresa;
        private MetroFramework.Controls.MetroComboBox cbSistemas;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroTile mtBuscarRuta;
        private MetroFramework.Controls.MetroTextBox mtbRutaArchivo;
        private MetroFramework.Controls.MetroCheckBox mcbFiltradoArchivoE;
        private Panel panel2;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private Panel panel3;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private Panel panel4;
        private MetroFramework.Controls.MetroLabel metroLabel7;
        private Panel panel1;
        private MetroFramework.Controls.MetroButton btnMinimizar;
        private PictureBox pbLogo;
        private MetroFramework.Controls.MetroLabel lblTitulo;
        private MetroFramework.Controls.MetroButton btnCerrar;
        private MetroFramework.Controls.MetroButton btnAceptar;

        #region Mover formulario
        /// <summary>
        /// Win32 imports used by MoverVentana_MouseDown so the window can be dragged by its panel
        /// or title label.
        /// </summary>
        [DllImport("user32.DLL", EntryPoint = "ReleaseCapture")]
        private extern static void ReleaseCapture();
        [DllImport("user32.DLL", EntryPoint = "SendMessage")]
        private extern static void SendMessage(System.IntPtr hWnd, int wMsg, int wParam, int lParam);
        #endregion

        /// <summary>
        /// The fields are first reset to neutral values, then given the real ones after
        /// InitializeComponent has built the controls. Focus starts in the source folder box.
        /// </summary>
        public frmConfiguracion(int idruta, string rutas)
        {
            objFunciones = new clsFunciones();
            objFox = new clsConexionFox();
            objConexionSQL = new clsFuncionesConexionSQL();
            conexion = new SqlConnection();
            idEmpresa = 0;
            rutaEmpresa = "";
            rutaDB = "";
            cancelar = false;
            InitializeComponent();
            idEmpresa = idruta;
            rutaEmpresa = rutas;
            rutaDB = rutas;
            this.ActiveControl = txtOrigen;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal. For example,
        /// O'Brien becomes O''Brien. A null value becomes an empty string, so the concatenations
        /// that call this never see null.
        /// </summary>
        private string EscaparSQL(string valor)
        {
            if (valor == null)
            {
                return "";
            }
            return valor.Replace("'", "''");
        }

        /// <summary>
        /// Follows the same sequence as btnAceptar_Click: validate the filter path, check the mode,
        /// check whether the row exists, insert or update, save the filter, close. The one
        /// difference is the value sent for Nombre in the insert.
        /// </summary>
        private void toolBtnAceptar_Click(object sender, EventArgs e)
        {
            if (!ValidarRutaNoVacia())
            {
                // XML mode needs both folder boxes filled after trimming; BD mode passes with no
                // further check. For example, XML with an empty target folder goes to the
                // "Verifique" message.
                if ((rbXML.Checked && txtDestino.Text.Trim().Length > 0 && txtOrigen.Text.Trim().Length > 0) || rbBD.Checked)
                {
                    bool existe = true;
                    try
                    {
                        conexion = objConexionSQL.doConexionSQL();
                        // Decides between the insert and the update, so one row per idRuta is kept
                        // on this path.
                        existe = objFunciones.exitenRegistros("frmConfiguracion", "idRuta", "idRuta=" + idEmpresa.ToString(), this.conexion);
                        if (!existe)
                        {
                            // Values are positional and follow the column list, the same order as
                            // the insert in btnAceptar_Click.
                            objFunciones.setInsertQuery("frmConfiguracion", "idRuta, Nombre, Origen, Destino, RutaBDNomina, Sellos, idConcepto, Concepto, idSistema, BaseDatosSQL, FiltarPorBD, FiltarPorXML", idEmpresa.ToString() + ",'" + EscaparSQL(cbConcepto.Text) + "','" + EscaparSQL(txtOrigen.Text) + "','" + EscaparSQL(txtDestino.Text) + "','" + EscaparSQL(rutaEmpresa) + "','" + EscaparSQL(txtSellos.Text) + "'," + cbConcepto.SelectedValue.ToString() + ",'" + EscaparSQL(cbConcepto.Text) + "'," + cbSistemas.SelectedValue.ToString() + ",'" + EscaparSQL(Convert.ToString(cbBD.SelectedValue)) + "','" + rbBD.Checked.ToString() + "','" + rbXML.Checked.ToString() + "'", this.conexion);
                        }
                        else
                        {
                            // The update leaves Nombre and RutaBDNomina alone, so those keep the
                            // values written at insert time. The radio states are stored as the
                            // text "True" or "False".
                            objFunciones.setUpdateQuery("frmConfiguracion", "Origen='" + EscaparSQL(txtOrigen.Text) + "', Destino='" + EscaparSQL(txtDestino.Text) + "', Sellos='" + EscaparSQL(txtSellos.Text) + "', idConcepto=" + cbConcepto.SelectedValue.ToString() + ", Concepto='" + EscaparSQL(cbConcepto.Text) + "', idSistema=" + cbSistemas.SelectedValue.ToString() + ", BaseDatosSQL='" + EscaparSQL(Convert.ToString(cbBD.SelectedValue)) + "', FiltarPorBD='" + rbBD.Checked.ToString() + "', FiltarPorXML='" + rbXML.Checked.ToString() + "'", "idRuta=" + idEmpresa.ToString(), this.conexion);
                        }
                        // Runs only after the SQL write did not throw, so the filter setting is
                        // saved together with a successful database save.
                        GuardarConfigFiltrado();
                        MessageBox.Show("Información guardada correctamente...", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message, "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        objConexionSQL.doCerrarConexionSQL(conexion);
                    }
                    // Reached after either the success message or the error message, so the form
                    // closes in both cases.
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Verifique los datos antes de guardar...", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Marks the form as closed without saving, so seCancelo returns true to the caller.
        /// </summary>
        private void toolBtnCancelar_Click(object sender, EventArgs e)
        {
            this.cancelar = true;
            this.Close();
        }

        /// <summary>
        /// Fills the source box only when the dialog returns OK; cancelling keeps the previous
        /// text.
        /// </summary>
        private void btnOrigen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            DialogResult result = fbd.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtOrigen.Text = fbd.SelectedPath.ToString();
            }
        }

        private void btnDestino_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            DialogResult result = fbd.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtDestino.Text = fbd.SelectedPath.ToString();
            }
        }

        /// <summary>
        /// The filter settings are loaded first, so limpiarRutaArchivo sees the restored checkbox
        /// state before the SQL work begins. The locals start as empty or zero, and the finally
        /// block copies them into the controls even when a query throws part-way. For example,
        /// idSistema stays 0 and selects ASPEL NOI.
        /// </summary>
        private void frmConfiguracion_Load(object sender, EventArgs e)
        {
            CargarInfoFiltro();
            limpiarRutaArchivo();
            string sellos = "";
            int idConcepto = 0;
            int idSistema = 0;
            string concepto = "";
            string origen = "";
            string destino = "";
            string empresa = "";
            string filtroEmpresa = "";
            bool existe = true;
            DataTable dtEmpresa = new DataTable();
            DataTable dtSistemas = new DataTable();
            DataTable dCon = new DataTable();
            // The columns are untyped and so hold strings. This is why idSistema is turned into
            // text before it is used as SelectedValue: "0" or "1" must match the stored values.
            dtSistemas.Columns.Add("idSistema");
            dtSistemas.Columns.Add("Sistema");
            dtSistemas.Rows.Add(0, "ASPEL NOI");
            dtSistemas.Rows.Add(1, "COI NOMINA");
            DataTable dtConcepto = new DataTable();
            try
            {
                conexion = objConexionSQL.doConexionSQL();
                // The systems list is bound before any query, so it is filled even when the
                // connection or a later read fails.
                cbSistemas.DataSource = dtSistemas;
                cbSistemas.DisplayMember = "Sistema";
                cbSistemas.ValueMember = "idSistema";
                existe = objFunciones.exitenRegistros("frmConfiguracion", "idRuta", "idRuta=" + idEmpresa.ToString(), this.conexion);
                if (existe)
                {
                    filtroEmpresa = "idRuta=" + idEmpresa.ToString();
                    // For a saved row, the folder used for the Nom04 read below comes from the
                    // stored RutaBDNomina and not from the constructor argument.
                    rutaEmpresa = objFunciones.getSelectQueryString("frmConfiguracion", "RutaBDNomina", filtroEmpresa, this.conexion);
                    rbXML.Checked = objFunciones.getSelectQueryBoolean("frmConfiguracion", "FiltarPorXML", filtroEmpresa, this.conexion);
                    rbBD.Checked = objFunciones.getSelectQueryBoolean("frmConfiguracion", "FiltarPorBD", filtroEmpresa, this.conexion);
                    // Lists the database names whose Ejercicio matches DateTime.Now.Year as text.
                    // Only databases of the current year are offered.
                    dCon = objFunciones.getSelectQueryBusquedaGrid("sisNomina01", "NombreDB", "UPPER(Ejercicio) = '" + DateTime.Now.Year + "'", this.conexion);
                    if (dCon != null)
                    {
                        cbBD.DataSource = dCon;
                        cbBD.DisplayMember = "NombreDB";
                        cbBD.ValueMember = "NombreDB";
                        // The saved database name is selected after binding. If that name is not
                        // among the current year's entries, no item is selected.
                        cbBD.SelectedValue = objFunciones.getSelectQueryString("frmConfiguracion", "BaseDatosSQL", filtroEmpresa, this.conexion);
                    }
                    dtEmpresa = objFox.getSelectQueryTabla("Nom04", "codigo, Descrip", "", this.rutaEmpresa);
                    if (dtEmpresa != null)
                    {
                        cbConcepto.DataSource = dtEmpresa;
                        cbConcepto.DisplayMember = "Descrip";
                        cbConcepto.ValueMember = "codigo";
                        // idConcepto is read into a local, but the finally block restores the
                        // concept through its text, Concepto.
                        idConcepto = objFunciones.getSelectQueryId("frmConfiguracion", "idConcepto", filtroEmpresa, this.conexion);
                        concepto = objFunciones.getSelectQueryString("frmConfiguracion", "Concepto", filtroEmpresa, this.conexion);
                    }
                    origen = objFunciones.getSelectQueryString("frmConfiguracion", "Origen", filtroEmpresa, this.conexion);
                    destino = objFunciones.getSelectQueryString("frmConfiguracion", "Destino", filtroEmpresa, this.conexion);
                    empresa = objFunciones.getSelectQueryString("frmConfiguracion", "Nombre", filtroEmpresa, this.conexion);
                    sellos = objFunciones.getSelectQueryString("frmConfiguracion", "Sellos", filtroEmpresa, this.conexion);
                    idSistema = objFunciones.getSelectQueryId("frmConfiguracion", "idSistema", filtroEmpresa, this.conexion);
                }
                else
                {
                    // When no row exists yet, the path and name are looked up in tblRutas under
                    // rutaDB, with trailing spaces trimmed off the Fox values.
                    rutaEmpresa = objFox.getSelectQueryString("tblRutas", "rutaBD", "idRuta=" + idEmpresa.ToString(), rutaDB).TrimEnd();
                    empresa = objFox.getSelectQueryString("tblRutas", "Nombre", "idRuta=" + idEmpresa.ToString(), rutaDB).TrimEnd();
                    dtEmpresa = objFox.getSelectQueryTabla("Nom04", "codigo, Descrip", "", this.rutaEmpresa);
                    if (dtEmpresa != null)
                    {
                        cbConcepto.DataSource = dtEmpresa;
                        cbConcepto.DisplayMember = "Descrip";
                        cbConcepto.ValueMember = "codigo";
                    }
                    rbXML.Checked = false;
                    // A new route starts in BD mode, so the folder boxes are disabled and the
                    // database list is enabled.
                    rbBD.Checked = true;
                    dCon = objFunciones.getSelectQueryBusquedaGrid("sisNomina01", "NombreDB", "UPPER(Ejercicio) = '" + DateTime.Now.Year + "'", this.conexion);
                    if (dCon != null)
                    {
                        cbBD.DataSource = dCon;
                        cbBD.DisplayMember = "NombreDB";
                        cbBD.ValueMember = "NombreDB";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in a Metro message box and loading goes on. Controls that
                // were not bound stay empty.
                MetroFramework.MetroMessageBox.Show(this, ex.Message);
            }
            finally
            {
                // The connection is closed before the controls are filled. The fields set here
                // come from the locals, so any value not yet read stays empty or zero.
                objConexionSQL.doCerrarConexionSQL(this.conexion);
                txtSellos.Text = sellos;
                cbConcepto.Text = concepto;
                txtOrigen.Text = origen;
                txtDestino.Text = destino;
                txtEmpresa.Text = empresa;
                cbSistemas.SelectedValue = idSistema.ToString();
                // Both handlers are called directly, and each acts only if its own radio is
                // checked. This makes the enabled state of the folder boxes and database list
                // match the mode shown. If neither radio is checked, the designer defaults stay.
                rbBD_CheckedChanged(sender, e);
                rbXML_CheckedChanged(sender, e);
            }
        }

        /// <summary>
        /// Reads every column of tblMotivoCancelacion over conexion and shows any error with an
        /// error icon.
        /// </summary>
        private void SELECT_MotivoCancelacion()
        {
            try
            {
                DataTable dtBusquedaExploreRCBig = new DataTable();
                string tabla = "tblMotivoCancelacion";
                string campos = "*";
                string filtro = "";
                dtBusquedaExploreRCBig = this.objFunciones.getSelectQueryBusquedaGrid(tabla, campos, filtro, this.conexion);
                if (dtBusquedaExploreRCBig != null)
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Nómina F.A.S. Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the saved row with every column and maps cells by ordinal position. This depends
        /// on the column order of frmConfiguracion, and flags are parsed with Convert.ToBoolean
        /// from the stored "True" or "False" text.
        /// </summary>
        private void SELECT_Configuracion()
        {
            try
            {
                objFunciones = new clsFunciones();
                dtConfiguracion = new DataTable();
                dtConfiguracion = objFunciones.getSelectQueryBusquedaGrid("frmConfiguracion", "*", string.Format("idRuta={0}", this.idEmpresa), this.conexion);
                if (dtConfiguracion != null && dtConfiguracion.Rows.Count > 0)
                {
                    rbXML.Checked = Convert.ToBoolean(dtConfiguracion.Rows[0][12].ToString());
                    txtOrigen.Text = dtConfiguracion.Rows[0][2].ToString();
                    txtDestino.Text = dtConfiguracion.Rows[0][3].ToString();
                    rbBD.Checked = Convert.ToBoolean(dtConfiguracion.Rows[0][11].ToString());
                    cbBD.Text = dtConfiguracion.Rows[0][2].ToString();
                    cbSistemas.SelectedValue = dtConfiguracion.Rows[0][9].ToString();
                    txtEmpresa.Text = dtConfiguracion.Rows[0][1].ToString();
                    cbConcepto.SelectedValue = dtConfiguracion.Rows[0][7].ToString();
                    txtSellos.Text = dtConfiguracion.Rows[0][6].ToString();
                    // Reapplies the filter checkbox and path from user settings once the row's
                    // values are in place.
                    CargarInfoFiltro();
                }
                else
                {
                    this.objFox = new clsConexionFox();
                    // With no saved row, only rutaEmpresa is refreshed from tblRutas, so a later
                    // SELECT_Concepto reads Nom04 from that folder.
                    this.rutaEmpresa = objFox.getSelectQueryString("tblRutas", "rutaBD", "idRuta=" + this.idEmpresa.ToString(), this.rutaDB).TrimEnd();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Nómina F.A.S. Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Binds Nom04 codes and descriptions from rutaEmpresa into the concept list. The shown
        /// text is Descrip and the value is codigo, which the save methods write unquoted as
        /// idConcepto.
        /// </summary>
        private void SELECT_Concepto()
        {
            try
            {
                objFox = new clsConexionFox();
                dtConceptos = new DataTable();
                dtConceptos = objFox.getSelectQueryTabla("Nom04", "codigo, Descrip", "", this.rutaEmpresa);
                if (dtConceptos != null)
                {
                    cbConcepto.DataSource = dtConceptos;
                    cbConcepto.DisplayMember = "Descrip";
                    cbConcepto.ValueMember = "codigo";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Nómina F.A.S. Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Rebinds the database list with the same current-year query as Load. It relies on
        /// conexion already being open.
        /// </summary>
        private void SELECT_BaseDatos()
        {
            try
            {
                objFunciones = new clsFunciones();
                dtBD = new DataTable();
                dtBD = objFunciones.getSelectQueryBusquedaGrid("sisNomina01", "NombreDB", "UPPER(Ejercicio) = '" + DateTime.Now.Year + "'", this.conexion);
                if (dtBD != null)
                {
                    cbBD.DataSource = dtBD;
                    cbBD.DisplayMember = "NombreDB";
                    cbBD.ValueMember = "NombreDB";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Nómina F.A.S. Cancelar XML", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Lets the caller tell whether the form was closed with the close buttons; it is true only
        /// in that case.
        /// </summary>
        public bool seCancelo()
        {
            return this.cancelar;
        }

        /// <summary>
        /// Switches to XML mode: the folder boxes are enabled and the database list is disabled.
        /// When a radio is unchecked its handler does nothing, so the newly checked radio decides
        /// the layout.
        /// </summary>
        private void rbXML_CheckedChanged(object sender, EventArgs e)
        {
            if (rbXML.Checked)
            {
                txtDestino.Enabled = true;
                txtOrigen.Enabled = true;
                cbBD.Enabled = false;
            }
        }

        private void mrbFiltarPorArchivo_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the chosen file name goes into the filter path box. It is persisted later by
        /// GuardarConfigFiltrado.
        /// </summary>
        private void mtBuscarRuta_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog = new OpenFileDialog();
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                mtbRutaArchivo.Text = OpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Switches to BD mode, the opposite of rbXML_CheckedChanged: the folder boxes are disabled
        /// and the database list is enabled.
        /// </summary>
        private void rbBD_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBD.Checked)
            {
                txtDestino.Enabled = false;
                txtOrigen.Enabled = false;
                cbBD.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true (blocking the save) only when the filter checkbox is checked and the path
        /// box is blank after trimming. It shows a message in that case. An unchecked or
        /// indeterminate box always returns false.
        /// </summary>
        private bool ValidarRutaNoVacia()
        {
            bool estaVacio = false;
            if (mcbFiltradoArchivoE.CheckState == CheckState.Checked)
            {
                if (mtbRutaArchivo.Text.Trim().Length > 0)
                {
                    estaVacio = false;
                }
                else
                {
                    estaVacio = true;
                    MessageBox.Show("Seleccione un archivo válido. ", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return estaVacio;
        }

        /// <summary>
        /// Maps the checkbox to a stored string: Checked gives REC_NOMINA, Unchecked gives SIN_REC,
        /// and Indeterminate leaves an empty string. CargarInfoFiltro reads these same strings
        /// back; with an empty string it leaves the checkbox untouched.
        /// </summary>
        private void GuardarConfigFiltrado()
        {
            string filtadoTipo = "";
            if (mcbFiltradoArchivoE.CheckState == CheckState.Checked)
            {
                filtadoTipo = "REC_NOMINA";
            }
            else
            {
                if (mcbFiltradoArchivoE.CheckState == CheckState.Unchecked)
                {
                    filtadoTipo = "SIN_REC";
                }
            }
            Properties.Settings.Default.filtrarReciboN = filtadoTipo;
            Properties.Settings.Default.rutaArchivoE = mtbRutaArchivo.Text;
            // Save writes both user settings, so the choice carries over to the next time the form
            // opens.
            Properties.Settings.Default.Save();
        }

        private void mcbFiltradoArchivoE_CheckedChanged(object sender, EventArgs e)
        {
            limpiarRutaArchivo();
        }

        /// <summary>
        /// Clears the path whenever the filter is unchecked, so a path is never saved without the
        /// filter that uses it.
        /// </summary>
        private void limpiarRutaArchivo()
        {
            if (mcbFiltradoArchivoE.CheckState == CheckState.Unchecked)
            {
                mtbRutaArchivo.Text = "";
            }
        }

        /// <summary>
        /// Same as toolBtnCancelar_Click: marks the close as a cancel before closing.
        /// </summary>
        private void btnCerrar_Click(object sender, EventArgs e)
        {
            cancelar = true;
            this.Close();
        }

        private void btnMinimizar_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The Guardar button's handler. In the insert, Nombre is taken from the read-only company
        /// box filled during Load. The form closes after the success or error message, and an
        /// invalid filter path or incomplete XML folders keep it open.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (!ValidarRutaNoVacia())
            {
                // BD mode needs no folder text, because those boxes are disabled in that mode.
                if ((rbXML.Checked && txtDestino.Text.Trim().Length > 0 && txtOrigen.Text.Trim().Length > 0) || rbBD.Checked)
                {
                    bool existe = true;
                    try
                    {
                        // Opens a new connection for this save. It is closed in the finally block
                        // whatever the outcome.
                        conexion = objConexionSQL.doConexionSQL();
                        existe = objFunciones.exitenRegistros("frmConfiguracion", "idRuta", "idRuta=" + idEmpresa.ToString(), this.conexion);
                        if (!existe)
                        {
                            // Values are positional and follow the column list:
                            // idRuta, name, origin, target, payroll path, seals, concept id,
                            // concept, system id, database, then the BD and XML flags.
                            objFunciones.setInsertQuery("frmConfiguracion", "idRuta, Nombre, Origen, Destino, RutaBDNomina, Sellos, idConcepto, Concepto, idSistema, BaseDatosSQL, FiltarPorBD, FiltarPorXML", idEmpresa.ToString() + ",'" + EscaparSQL(txtEmpresa.Text) + "','" + EscaparSQL(txtOrigen.Text) + "','" + EscaparSQL(txtDestino.Text) + "','" + EscaparSQL(rutaEmpresa) + "','" + EscaparSQL(txtSellos.Text) + "'," + cbConcepto.SelectedValue.ToString() + ",'" + EscaparSQL(cbConcepto.Text) + "'," + cbSistemas.SelectedValue.ToString() + ",'" + EscaparSQL(Convert.ToString(cbBD.SelectedValue)) + "','" + rbBD.Checked.ToString() + "','" + rbXML.Checked.ToString() + "'", this.conexion);
                        }
                        else
                        {
                            objFunciones.setUpdateQuery("frmConfiguracion", "Origen='" + EscaparSQL(txtOrigen.Text) + "', Destino='" + EscaparSQL(txtDestino.Text) + "', Sellos='" + EscaparSQL(txtSellos.Text) + "', idConcepto=" + cbConcepto.SelectedValue.ToString() + ", Concepto='" + EscaparSQL(cbConcepto.Text) + "', idSistema=" + cbSistemas.SelectedValue.ToString() + ", BaseDatosSQL='" + EscaparSQL(Convert.ToString(cbBD.SelectedValue)) + "', FiltarPorBD='" + rbBD.Checked.ToString() + "', FiltarPorXML='" + rbXML.Checked.ToString() + "'", "idRuta=" + idEmpresa.ToString(), this.conexion);
                        }
                        GuardarConfigFiltrado();
                        MessageBox.Show("Información guardada correctamente...", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: " + ex.Message, "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    finally
                    {
                        objConexionSQL.doCerrarConexionSQL(conexion);
                    }
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Verifique los datos antes de guardar...", "Configuración", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The checkbox is set before the path. Setting it fires
        /// mcbFiltradoArchivoE_CheckedChanged, which clears the path only when the box is
        /// unchecked, so the restored path is kept.
        /// </summary>
        private void CargarInfoFiltro()
        {
            if (Properties.Settings.Default.filtrarReciboN.Trim().Equals("REC_NOMINA"))
            {
                mcbFiltradoArchivoE.CheckState = CheckState.Checked;
                mtbRutaArchivo.Text = Properties.Settings.Default.rutaArchivoE;
            }
            if (Properties.Settings.Default.filtrarReciboN.Trim().Equals("SIN_REC"))
            {
                mcbFiltradoArchivoE.CheckState = CheckState.Unchecked;
            }
        }

        #region Acciones del formulario

        /// <summary>
        /// Attached to MouseDown on panel1 and lblTitulo. ReleaseCapture frees the mouse from the
        /// pressed control before the message is sent to the form's handle, so the press moves the
        /// window.
        /// </summary>
        private void MoverVentana_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, 0x112, 0xf012, 0);
        }

        #endregion Acciones del formulario

        #region Designer

        /// <summary>
        /// Disposes the designer container only when called from Dispose, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The CheckedChanged events of the two radios and
        /// the filter checkbox, the button clicks, MouseDown on panel1 and the title, and Load all
        /// point to the handlers above. The company box is disabled and the Contraseña box masks
        /// its input.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfiguracion));
            this.rbXML = new MetroFramework.Controls.MetroRadioButton();
            this.rbBD = new MetroFramework.Controls.MetroRadioButton();
            this.txtOrigen = new MetroFramework.Controls.MetroTextBox();
            this.txtDestino = new MetroFramework.Controls.MetroTextBox();
            this.cbBD = new MetroFramework.Controls.MetroComboBox();
            this.txtSellos = new MetroFramework.Controls.MetroTextBox();
            this.cbConcepto = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.txtEmpresa = new MetroFramework.Controls.MetroTextBox();
            this.cbSistemas = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.mtbRutaArchivo = new MetroFramework.Controls.MetroTextBox();
            this.mcbFiltradoArchivoE = new MetroFramework.Controls.MetroCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAceptar = new MetroFramework.Controls.MetroButton();
            this.btnMinimizar = new MetroFramework.Controls.MetroButton();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblTitulo = new MetroFramework.Controls.MetroLabel();
            this.btnCerrar = new MetroFramework.Controls.MetroButton();
            this.mtBuscarRuta = new MetroFramework.Controls.MetroTile();
            this.btnOrigen = new MetroFramework.Controls.MetroTile();
            this.btnDestino = new MetroFramework.Controls.MetroTile();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // rbXML
            // 
            this.rbXML.AutoSize = true;
            this.rbXML.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbXML.FontWeight = MetroFramework.MetroCheckBoxWeight.Light;
            this.rbXML.Location = new System.Drawing.Point(13, 93);
            this.rbXML.Name = "rbXML";
            this.rbXML.Size = new System.Drawing.Size(51, 19);
            this.rbXML.Style = MetroFramework.MetroColorStyle.Silver;
            this.rbXML.TabIndex = 16;
            this.rbXML.Text = "XML";
            this.rbXML.UseSelectable = true;
            this.rbXML.CheckedChanged += new System.EventHandler(this.rbXML_CheckedChanged);
            // 
            // rbBD
            // 
            this.rbBD.AutoSize = true;
            this.rbBD.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.rbBD.FontWeight = MetroFramework.MetroCheckBoxWeight.Light;
            this.rbBD.Location = new System.Drawing.Point(13, 180);
            this.rbBD.Name = "rbBD";
            this.rbBD.Size = new System.Drawing.Size(108, 19);
            this.rbBD.Style = MetroFramework.MetroColorStyle.Silver;
            this.rbBD.TabIndex = 17;
            this.rbBD.Text = "Base de datos";
            this.rbBD.UseSelectable = true;
            this.rbBD.CheckedChanged += new System.EventHandler(this.rbBD_CheckedChanged);
            // 
            // txtOrigen
            // 
            this.txtOrigen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtOrigen.CustomButton.Image = null;
            this.txtOrigen.CustomButton.Location = new System.Drawing.Point(617, 1);
            this.txtOrigen.CustomButton.Name = "";
            this.txtOrigen.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.txtOrigen.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtOrigen.CustomButton.TabIndex = 1;
            this.txtOrigen.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtOrigen.CustomButton.UseSelectable = true;
            this.txtOrigen.CustomButton.Visible = false;
            this.txtOrigen.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.txtOrigen.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            this.txtOrigen.Lines = new string[0];
            this.txtOrigen.Location = new System.Drawing.Point(13, 118);
            this.txtOrigen.MaxLength = 32767;
            this.txtOrigen.Name = "txtOrigen";
            this.txtOrigen.PasswordChar = '\0';
            this.txtOrigen.PromptText = "Escriba una ruta de origen...";
            this.txtOrigen.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtOrigen.SelectedText = "";
            this.txtOrigen.SelectionLength = 0;
            this.txtOrigen.SelectionStart = 0;
            this.txtOrigen.ShortcutsEnabled = true;
            this.txtOrigen.Size = new System.Drawing.Size(641, 25);
            this.txtOrigen.TabIndex = 18;
            this.txtOrigen.UseSelectable = true;
            this.txtOrigen.WaterMark = "Escriba una ruta de origen...";
            this.txtOrigen.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtOrigen.WaterMarkFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // txtDestino
            // 
            this.txtDestino.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtDestino.CustomButton.Image = null;
            this.txtDestino.CustomButton.Location = new System.Drawing.Point(617, 1);
            this.txtDestino.CustomButton.Name = "";
            this.txtDestino.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.txtDestino.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtDestino.CustomButton.TabIndex = 1;
            this.txtDestino.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtDestino.CustomButton.UseSelectable = true;
            this.txtDestino.CustomButton.Visible = false;
            this.txtDestino.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.txtDestino.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            this.txtDestino.Lines = new string[0];
            this.txtDestino.Location = new System.Drawing.Point(13, 149);
            this.txtDestino.MaxLength = 32767;
            this.txtDestino.Name = "txtDestino";
            this.txtDestino.PasswordChar = '\0';
            this.txtDestino.PromptText = "Escriba una ruta de destino...";
            this.txtDestino.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtDestino.SelectedText = "";
            this.txtDestino.SelectionLength = 0;
            this.txtDestino.SelectionStart = 0;
            this.txtDestino.ShortcutsEnabled = true;
            this.txtDestino.Size = new System.Drawing.Size(641, 25);
            this.txtDestino.TabIndex = 19;
            this.txtDestino.UseSelectable = true;
            this.txtDestino.WaterMark = "Escriba una ruta de destino...";
            this.txtDestino.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtDestino.WaterMarkFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // cbBD
            // 
            this.cbBD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBD.FontSize = MetroFramework.MetroComboBoxSize.Small;
            this.cbBD.FormattingEnabled = true;
            this.cbBD.ItemHeight = 19;
            this.cbBD.Location = new System.Drawing.Point(13, 205);
            this.cbBD.Name = "cbBD";
            this.cbBD.Size = new System.Drawing.Size(672, 25);
            this.cbBD.TabIndex = 20;
            this.cbBD.UseSelectable = true;
            // 
            // txtSellos
            // 
            this.txtSellos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtSellos.CustomButton.Image = null;
            this.txtSellos.CustomButton.Location = new System.Drawing.Point(329, 1);
            this.txtSellos.CustomButton.Name = "";
            this.txtSellos.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.txtSellos.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtSellos.CustomButton.TabIndex = 1;
            this.txtSellos.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtSellos.CustomButton.UseSelectable = true;
            this.txtSellos.CustomButton.Visible = false;
            this.txtSellos.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.txtSellos.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            this.txtSellos.Lines = new string[0];
            this.txtSellos.Location = new System.Drawing.Point(332, 354);
            this.txtSellos.MaxLength = 32767;
            this.txtSellos.Name = "txtSellos";
            this.txtSellos.PasswordChar = '●';
            this.txtSellos.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtSellos.SelectedText = "";
            this.txtSellos.SelectionLength = 0;
            this.txtSellos.SelectionStart = 0;
            this.txtSellos.ShortcutsEnabled = true;
            this.txtSellos.Size = new System.Drawing.Size(353, 25);
            this.txtSellos.TabIndex = 22;
            this.txtSellos.UseSelectable = true;
            this.txtSellos.UseSystemPasswordChar = true;
            this.txtSellos.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtSellos.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // cbConcepto
            // 
            this.cbConcepto.FontSize = MetroFramework.MetroComboBoxSize.Small;
            this.cbConcepto.FormattingEnabled = true;
            this.cbConcepto.ItemHeight = 19;
            this.cbConcepto.Location = new System.Drawing.Point(13, 354);
            this.cbConcepto.Name = "cbConcepto";
            this.cbConcepto.Size = new System.Drawing.Size(313, 25);
            this.cbConcepto.Style = MetroFramework.MetroColorStyle.Silver;
            this.cbConcepto.TabIndex = 25;
            this.cbConcepto.UseSelectable = true;
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(13, 332);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(66, 19);
            this.metroLabel1.TabIndex = 26;
            this.metroLabel1.Text = "Concepto";
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtEmpresa.CustomButton.Image = null;
            this.txtEmpresa.CustomButton.Location = new System.Drawing.Point(451, 1);
            this.txtEmpresa.CustomButton.Name = "";
            this.txtEmpresa.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.txtEmpresa.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.txtEmpresa.CustomButton.TabIndex = 1;
            this.txtEmpresa.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.txtEmpresa.CustomButton.UseSelectable = true;
            this.txtEmpresa.CustomButton.Visible = false;
            this.txtEmpresa.Enabled = false;
            this.txtEmpresa.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.txtEmpresa.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            this.txtEmpresa.Lines = new string[0];
            this.txtEmpresa.Location = new System.Drawing.Point(210, 298);
            this.txtEmpresa.MaxLength = 32767;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.PasswordChar = '\0';
            this.txtEmpresa.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtEmpresa.SelectedText = "";
            this.txtEmpresa.SelectionLength = 0;
            this.txtEmpresa.SelectionStart = 0;
            this.txtEmpresa.ShortcutsEnabled = true;
            this.txtEmpresa.Size = new System.Drawing.Size(475, 25);
            this.txtEmpresa.TabIndex = 27;
            this.txtEmpresa.UseSelectable = true;
            this.txtEmpresa.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.txtEmpresa.WaterMarkFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // cbSistemas
            // 
            this.cbSistemas.FontSize = MetroFramework.MetroComboBoxSize.Small;
            this.cbSistemas.FormattingEnabled = true;
            this.cbSistemas.ItemHeight = 19;
            this.cbSistemas.Location = new System.Drawing.Point(13, 298);
            this.cbSistemas.Name = "cbSistemas";
            this.cbSistemas.Size = new System.Drawing.Size(191, 25);
            this.cbSistemas.Style = MetroFramework.MetroColorStyle.Silver;
            this.cbSistemas.TabIndex = 28;
            this.cbSistemas.UseSelectable = true;
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(13, 276);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(54, 19);
            this.metroLabel2.TabIndex = 29;
            this.metroLabel2.Text = "Sistema";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(210, 276);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(60, 19);
            this.metroLabel4.TabIndex = 32;
            this.metroLabel4.Text = "Empresa:";
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(332, 332);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(75, 19);
            this.metroLabel3.TabIndex = 31;
            this.metroLabel3.Text = "Contraseña:";
            // 
            // mtbRutaArchivo
            // 
            this.mtbRutaArchivo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.mtbRutaArchivo.CustomButton.Image = null;
            this.mtbRutaArchivo.CustomButton.Location = new System.Drawing.Point(617, 1);
            this.mtbRutaArchivo.CustomButton.Name = "";
            this.mtbRutaArchivo.CustomButton.Size = new System.Drawing.Size(23, 23);
            this.mtbRutaArchivo.CustomButton.Style = MetroFramework.MetroColorStyle.Blue;
            this.mtbRutaArchivo.CustomButton.TabIndex = 1;
            this.mtbRutaArchivo.CustomButton.Theme = MetroFramework.MetroThemeStyle.Light;
            this.mtbRutaArchivo.CustomButton.UseSelectable = true;
            this.mtbRutaArchivo.CustomButton.Visible = false;
            this.mtbRutaArchivo.FontSize = MetroFramework.MetroTextBoxSize.Medium;
            this.mtbRutaArchivo.FontWeight = MetroFramework.MetroTextBoxWeight.Light;
            this.mtbRutaArchivo.Lines = new string[0];
            this.mtbRutaArchivo.Location = new System.Drawing.Point(13, 454);
            this.mtbRutaArchivo.MaxLength = 32767;
            this.mtbRutaArchivo.Name = "mtbRutaArchivo";
            this.mtbRutaArchivo.PasswordChar = '\0';
            this.mtbRutaArchivo.PromptText = "Escriba o elija un nombre de archivo para filtrar...";
            this.mtbRutaArchivo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.mtbRutaArchivo.SelectedText = "";
            this.mtbRutaArchivo.SelectionLength = 0;
            this.mtbRutaArchivo.SelectionStart = 0;
            this.mtbRutaArchivo.ShortcutsEnabled = true;
            this.mtbRutaArchivo.Size = new System.Drawing.Size(641, 25);
            this.mtbRutaArchivo.TabIndex = 33;
            this.mtbRutaArchivo.UseSelectable = true;
            this.mtbRutaArchivo.WaterMark = "Escriba o elija un nombre de archivo para filtrar...";
            this.mtbRutaArchivo.WaterMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.mtbRutaArchivo.WaterMarkFont = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // mcbFiltradoArchivoE
            // 
            this.mcbFiltradoArchivoE.AutoSize = true;
            this.mcbFiltradoArchivoE.FontSize = MetroFramework.MetroCheckBoxSize.Medium;
            this.mcbFiltradoArchivoE.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.mcbFiltradoArchivoE.Location = new System.Drawing.Point(13, 429);
            this.mcbFiltradoArchivoE.Name = "mcbFiltradoArchivoE";
            this.mcbFiltradoArchivoE.Size = new System.Drawing.Size(179, 19);
            this.mcbFiltradoArchivoE.Style = MetroFramework.MetroColorStyle.Silver;
            this.mcbFiltradoArchivoE.TabIndex = 35;
            this.mcbFiltradoArchivoE.Text = "Filtrado por Rec. Nómina";
            this.mcbFiltradoArchivoE.UseSelectable = true;
            this.mcbFiltradoArchivoE.CheckedChanged += new System.EventHandler(this.mcbFiltradoArchivoE_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.panel2.Controls.Add(this.metroLabel5);
            this.panel2.Location = new System.Drawing.Point(13, 248);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(672, 24);
            this.panel2.TabIndex = 36;
            // 
            // metroLabel5
            // 
            this.metroLabel5.BackColor = System.Drawing.Color.Transparent;
            this.metroLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel5.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel5.ForeColor = System.Drawing.Color.White;
            this.metroLabel5.Location = new System.Drawing.Point(0, 0);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(135, 24);
            this.metroLabel5.TabIndex = 33;
            this.metroLabel5.Text = "DATOS DEL RECIBO";
            this.metroLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.metroLabel5.UseCustomBackColor = true;
            this.metroLabel5.UseCustomForeColor = true;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.panel3.Controls.Add(this.metroLabel6);
            this.panel3.Location = new System.Drawing.Point(13, 63);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(672, 24);
            this.panel3.TabIndex = 37;
            // 
            // metroLabel6
            // 
            this.metroLabel6.BackColor = System.Drawing.Color.Transparent;
            this.metroLabel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel6.ForeColor = System.Drawing.Color.White;
            this.metroLabel6.Location = new System.Drawing.Point(0, 0);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(135, 24);
            this.metroLabel6.TabIndex = 33;
            this.metroLabel6.Text = "CONFIG. GENERAL";
            this.metroLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.metroLabel6.UseCustomBackColor = true;
            this.metroLabel6.UseCustomForeColor = true;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.panel4.Controls.Add(this.metroLabel7);
            this.panel4.Location = new System.Drawing.Point(13, 398);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(672, 24);
            this.panel4.TabIndex = 37;
            // 
            // metroLabel7
            // 
            this.metroLabel7.BackColor = System.Drawing.Color.Transparent;
            this.metroLabel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel7.ForeColor = System.Drawing.Color.White;
            this.metroLabel7.Location = new System.Drawing.Point(0, 0);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(135, 24);
            this.metroLabel7.TabIndex = 33;
            this.metroLabel7.Text = "FILTRADO.";
            this.metroLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.metroLabel7.UseCustomBackColor = true;
            this.metroLabel7.UseCustomForeColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnAceptar);
            this.panel1.Controls.Add(this.btnMinimizar);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.txtSellos);
            this.panel1.Controls.Add(this.pbLogo);
            this.panel1.Controls.Add(this.metroLabel4);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Controls.Add(this.metroLabel3);
            this.panel1.Controls.Add(this.btnCerrar);
            this.panel1.Controls.Add(this.mcbFiltradoArchivoE);
            this.panel1.Controls.Add(this.rbXML);
            this.panel1.Controls.Add(this.cbConcepto);
            this.panel1.Controls.Add(this.rbBD);
            this.panel1.Controls.Add(this.metroLabel2);
            this.panel1.Controls.Add(this.txtOrigen);
            this.panel1.Controls.Add(this.metroLabel1);
            this.panel1.Controls.Add(this.txtDestino);
            this.panel1.Controls.Add(this.mtBuscarRuta);
            this.panel1.Controls.Add(this.cbBD);
            this.panel1.Controls.Add(this.mtbRutaArchivo);
            this.panel1.Controls.Add(this.btnOrigen);
            this.panel1.Controls.Add(this.cbSistemas);
            this.panel1.Controls.Add(this.btnDestino);
            this.panel1.Controls.Add(this.txtEmpresa);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(700, 530);
            this.panel1.TabIndex = 38;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(167)))));
            this.btnAceptar.BackgroundImage = global::CancelarRecibosNominaMetro.Properties.Resources.accept;
            this.btnAceptar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(613, 490);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(72, 25);
            this.btnAceptar.TabIndex = 259;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAceptar.UseCustomBackColor = true;
            this.btnAceptar.UseCustomForeColor = true;
            this.btnAceptar.UseSelectable = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnMinimizar
            // 
            this.btnMinimizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMinimizar.BackColor = System.Drawing.Color.Gray;
            this.btnMinimizar.BackgroundImage = global::CancelarRecibosNominaMetro.Properties.Resources.minimizar;
            this.btnMinimizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMinimizar.ForeColor = System.Drawing.Color.White;
            this.btnMinimizar.Location = new System.Drawing.Point(629, 13);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new System.Drawing.Size(25, 25);
            this.btnMinimizar.TabIndex = 258;
            this.btnMinimizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMinimizar.UseCustomBackColor = true;
            this.btnMinimizar.UseCustomForeColor = true;
            this.btnMinimizar.UseSelectable = true;
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogo.Image = global::CancelarRecibosNominaMetro.Properties.Resources.config;
            this.pbLogo.Location = new System.Drawing.Point(13, 13);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(25, 25);
            this.pbLogo.TabIndex = 255;
            this.pbLogo.TabStop = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.BackColor = System.Drawing.Color.Transparent;
            this.lblTitulo.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lblTitulo.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(167)))));
            this.lblTitulo.Location = new System.Drawing.Point(44, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(123, 25);
            this.lblTitulo.TabIndex = 254;
            this.lblTitulo.Text = "Configuración";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitulo.UseCustomBackColor = true;
            this.lblTitulo.UseCustomForeColor = true;
            this.lblTitulo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(97)))), ((int)(((byte)(168)))));
            this.btnCerrar.BackgroundImage = global::CancelarRecibosNominaMetro.Properties.Resources.cerrar;
            this.btnCerrar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(660, 13);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(25, 25);
            this.btnCerrar.TabIndex = 253;
            this.btnCerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCerrar.UseCustomBackColor = true;
            this.btnCerrar.UseCustomForeColor = true;
            this.btnCerrar.UseSelectable = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // mtBuscarRuta
            // 
            this.mtBuscarRuta.ActiveControl = null;
            this.mtBuscarRuta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mtBuscarRuta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(167)))));
            this.mtBuscarRuta.Location = new System.Drawing.Point(660, 454);
            this.mtBuscarRuta.Name = "mtBuscarRuta";
            this.mtBuscarRuta.Size = new System.Drawing.Size(25, 25);
            this.mtBuscarRuta.TabIndex = 34;
            this.mtBuscarRuta.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.Buscar;
            this.mtBuscarRuta.TileImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mtBuscarRuta.UseCustomBackColor = true;
            this.mtBuscarRuta.UseSelectable = true;
            this.mtBuscarRuta.UseTileImage = true;
            this.mtBuscarRuta.Click += new System.EventHandler(this.mtBuscarRuta_Click);
            // 
            // btnOrigen
            // 
            this.btnOrigen.ActiveControl = null;
            this.btnOrigen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOrigen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(167)))));
            this.btnOrigen.Location = new System.Drawing.Point(660, 118);
            this.btnOrigen.Name = "btnOrigen";
            this.btnOrigen.Size = new System.Drawing.Size(25, 25);
            this.btnOrigen.TabIndex = 23;
            this.btnOrigen.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.Buscar;
            this.btnOrigen.TileImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOrigen.UseCustomBackColor = true;
            this.btnOrigen.UseSelectable = true;
            this.btnOrigen.UseTileImage = true;
            this.btnOrigen.Click += new System.EventHandler(this.btnOrigen_Click);
            // 
            // btnDestino
            // 
            this.btnDestino.ActiveControl = null;
            this.btnDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDestino.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(170)))), ((int)(((byte)(167)))));
            this.btnDestino.Location = new System.Drawing.Point(660, 149);
            this.btnDestino.Name = "btnDestino";
            this.btnDestino.Size = new System.Drawing.Size(25, 25);
            this.btnDestino.TabIndex = 24;
            this.btnDestino.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.Buscar;
            this.btnDestino.TileImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDestino.UseCustomBackColor = true;
            this.btnDestino.UseSelectable = true;
            this.btnDestino.UseTileImage = true;
            this.btnDestino.Click += new System.EventHandler(this.btnDestino_Click);
            // 
            // frmConfiguracion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 530);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmConfiguracion";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Load += new System.EventHandler(this.frmConfiguracion_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
