/*
 * Lists the XML files of a folder in a grid, lets the user narrow them by name, RFC or date, and
 * hands the checked ones to frmReporteXML for preview or mailing, or writes the grid to an Excel
 * sheet. cargarxml reads the folder path from a settings query, parses each file with
 * CfdiXmlReader, looks up an address per RFC, and fills both the grid table dt2 and the list xml
 * in the same order. Each grid row's hidden Indice is its position in xml, which is how
 * btnGenerar_Click gets from a checked row back to its parsed file. When frmCorreo or
 * frmImportarCorreos reports a change, both the table and the list are emptied, so the next search
 * reads the folder again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;
using System.Drawing;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;

namespace ConvertGARRELIN
{
    public class frmXML : Form
    {
        public frmXML()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Source of the settings row and of the address lookup made for each RFC.
        /// </summary>
        private Metodos_Conexion ObjMetodos_Conexion = new Metodos_Conexion();
        DataTable dt = new DataTable();
        /// <summary>
        /// Parsed files in load order; the Indice stored in each dt2 row is an index into this
        /// list, so the two must always be rebuilt together.
        /// </summary>
        List<CfdiXmlReader> xml = new List<CfdiXmlReader>();
        List<string> xmlFilesValidos = new List<string>();
        CfdiXmlReader objMetodos = new CfdiXmlReader();
        IEnumerable<System.IO.FileInfo> files;
        /// <summary>
        /// Table built by the latest cargarxml call and bound to the grid; btnLimpiar_Click clears
        /// its filter, and busqueda reads it right after a load because its local copy came from
        /// DataSource before the load.
        /// </summary>
        DataTable dt2;
        private OpenFileDialog dlAbrir = new OpenFileDialog();
        private IContainer components = null;
        private DataGridView dgvDocumentoXML;
        private Button btnBuscar;
        private Label label1;
        private Label label2;
        private TextBox txtRFC;
        private Button btnGenerar;
        private DateTimePicker dtpFechaFinal;
        private DateTimePicker dtpFechaInicio;
        private Label label3;
        private CheckBox cbCheckAll;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbCorreo;
        private ToolStripButton tsbImportar;
        private Button btnEnviar;
        private TextBox txtNombre;
        private Label label4;
        private CheckBox cbConLogo;
        private Button btnExcel;
        private Label lblCantidad;
        private ToolStripLabel toolStripLabel1;
        private Panel panel5;
        private PictureBox pictureBox1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Label label24;
        private Label label6;
        private Panel panel2;
        private Label lblTituloFacturas;
        private Button btnLimpiar;
        private DataGridViewCheckBoxColumn Check;
        private DataGridViewTextBoxColumn Nombre;
        private DataGridViewTextBoxColumn RFC;
        private DataGridViewTextBoxColumn Descripicion;
        private DataGridViewTextBoxColumn Fecha;
        private DataGridViewTextBoxColumn Correo;
        private DataGridViewTextBoxColumn Index;

        private void frmXML_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// campo chooses the test for each file: 1 keeps names containing busqueda and 2 keeps RFCs
        /// containing it, both ignoring case; 3 keeps dates from busqueda to busqueda2; 4 keeps
        /// every file and ignores busqueda. Every call in busqueda passes 4 and filters afterwards,
        /// and busqueda2 is read only by case 3.
        /// </summary>
        private void cargarxml(string busqueda, int campo, string busqueda2)
        {
            // A new table on every call; columns added by name alone have type string, so Check
            // holds the text False. The names must match the DataPropertyName values set in
            // InitializeComponent.
            dt2 = new DataTable();
            dt2.Columns.Add("Check");
            dt2.Columns.Add("Nombre");
            dt2.Columns.Add("RFC");
            dt2.Columns.Add("Descripicion");
            dt2.Columns.Add("Fecha");
            dt2.Columns.Add("Correo");
            dt2.Columns.Add("Indice");

            // Row 0 of this result holds the settings: column 0 is the XML folder and column 6 is
            // the logo file. With no row, or no table when the query failed, nothing is loaded and
            // the grid stays as it was.
            DataSet ds = ObjMetodos_Conexion.Query_SelectRutaXML("QueryData_XMLRuta", 1);
            if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
            {
                // A missing logo file disables the Con Logo option; an existing one turns it on by
                // default.
                if (!System.IO.File.Exists(ds.Tables[0].Rows[0][6].ToString()))
                {
                    cbConLogo.Enabled = false;
                }
                else
                {
                    cbConLogo.Checked = true;
                }

                DataSet dsCorreo;
                string rutaXML;

                rutaXML = ds.Tables[0].Rows[0][0].ToString();
                // The folder replaces the one a previous load put after the form's own title.
                Text = Text.Split('|')[0].TrimEnd() + " | Ruta: " + rutaXML;
                try
                {
                    DirectoryInfo di = new DirectoryInfo(rutaXML);
                    files = di.GetFiles("*.xml");
                    // Cleared together with i restarting at 0, so each row's Indice equals the
                    // position of its reader in this list.
                    xml.Clear();
                    int i = 0;
                    foreach (FileInfo file in files)
                    {
                        var Xmldet = new CfdiXmlReader();

                        // The file's Name, which is what file.ToString() gives on .NET and not on Mono.
                        Xmldet.LeerXMl(ds.Tables[0].Rows[0][0].ToString() + @"\" + file.Name);

                        // Files whose reader yields an empty name get no row and use up no index.
                        if (Xmldet.nNombre == "")
                        {
                        }
                        else
                        {
                            if (campo == 1 && Xmldet.nNombre.IndexOf(busqueda, StringComparison.OrdinalIgnoreCase) >= 0)//Nombre
                            {
                                // The first cell of the first row of the lookup is the address;
                                // with no row the text Sin Correo is stored instead, which
                                // tsbCorreo_Click tests for. The address is also set on the
                                // reader, so it travels with it into frmReporteXML.
                                dsCorreo = ObjMetodos_Conexion.Query_getCorreo("getDataSelectedField", Xmldet.nRFC);
                                if (dsCorreo.Tables[0].Rows.Count != 0)
                                {
                                    // Example with campo 4 and files A, B and C, where B has an
                                    // empty name: A gets Indice 0, C gets Indice 1, and xml holds
                                    // A then C.
                                    dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), dsCorreo.Tables[0].Rows[0][0].ToString(), i);
                                    Xmldet.correo = dsCorreo.Tables[0].Rows[0][0].ToString();
                                    xml.Add(Xmldet);
                                    i++;
                                }
                                else
                                {
                                    dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), "Sin Correo", i);
                                    Xmldet.correo = "Sin Correo";
                                    xml.Add(Xmldet);
                                    i++;
                                }
                            }
                            else
                            {
                                if (campo == 2 && Xmldet.nRFC.IndexOf(busqueda, StringComparison.OrdinalIgnoreCase) >= 0)//RFC
                                {
                                    dsCorreo = ObjMetodos_Conexion.Query_getCorreo("getDataSelectedField", Xmldet.nRFC);
                                    if (dsCorreo.Tables[0].Rows.Count != 0)
                                    {
                                        dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), dsCorreo.Tables[0].Rows[0][0].ToString(), i);
                                        Xmldet.correo = dsCorreo.Tables[0].Rows[0][0].ToString();
                                        xml.Add(Xmldet);
                                        i++;
                                    }
                                    else
                                    {
                                        dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), "Sin Correo", i);
                                        Xmldet.correo = "Sin Correo";
                                        xml.Add(Xmldet);
                                        i++;
                                    }

                                }
                                else
                                {

                                    // Both ends of the range are inclusive.
                                    // The upper bound is the midnight after the last day.
                                    if (campo == 3 && DateTime.Parse(Xmldet.fecha) >= DateTime.Parse(busqueda) && DateTime.Parse(Xmldet.fecha) < DateTime.Parse(busqueda2).AddDays(1))//fecha
                                    {
                                        dsCorreo = ObjMetodos_Conexion.Query_getCorreo("getDataSelectedField", Xmldet.nRFC);
                                        if (dsCorreo.Tables[0].Rows.Count != 0)
                                        {
                                            dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), dsCorreo.Tables[0].Rows[0][0].ToString(), i);
                                            Xmldet.correo = dsCorreo.Tables[0].Rows[0][0].ToString();
                                            xml.Add(Xmldet);
                                            i++;
                                        }
                                        else
                                        {
                                            dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), "Sin Correo", i);
                                            Xmldet.correo = "Sin Correo";
                                            xml.Add(Xmldet);
                                            i++;
                                        }
                                    }
                                    else
                                    {

                                        // Case 4 keeps every file that has a name, whatever
                                        // busqueda holds.
                                        if (campo == 4)
                                        {
                                            dsCorreo = ObjMetodos_Conexion.Query_getCorreo("getDataSelectedField", Xmldet.nRFC);
                                            if (dsCorreo.Tables[0].Rows.Count != 0)
                                            {
                                                dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), dsCorreo.Tables[0].Rows[0][0].ToString(), i);
                                                Xmldet.correo = dsCorreo.Tables[0].Rows[0][0].ToString();
                                                xml.Add(Xmldet);
                                                i++;
                                            }
                                            else
                                            {
                                                dt2.Rows.Add(false, Xmldet.nNombre, Xmldet.nRFC, Xmldet.Puesto, DateTime.Parse(Xmldet.fecha), "Sin Correo", i);
                                                Xmldet.correo = "Sin Correo";
                                                xml.Add(Xmldet);
                                                i++;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }


                    // Binding the new table replaces the one the grid showed, and with it any
                    // RowFilter set earlier, since the new table's view has none.
                    dgvDocumentoXML.DataSource = dt2;
                    dt2.Dispose();
                }
                catch (Exception e)
                {
                    // Any exception in the loop, such as a fecha that DateTime.Parse rejects, ends
                    // the whole load: the new table is not bound, and the form closes after the
                    // message.
                    Console.WriteLine("The process failed: " + e.Message);
                    MessageBox.Show("¡Atención se encontró un problema al Buscar los archivos xml.!" + e.ToString(), "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            busqueda();
            // Rows holds only rows that pass the current filter, so this is the count of matches,
            // not of loaded files.
            lblCantidad.Text = Convert.ToString(dgvDocumentoXML.Rows.Count);
        }
        /// <summary>
        /// A search on an empty grid reads the whole folder, and every search with a criterion then
        /// sets a RowFilter on the loaded table, so it looks at all the folder's records without
        /// rereading the disk. Only an empty grid forces a reload, for example after
        /// formClosedEvent clears the table.
        /// </summary>
        private void busqueda()
        {
            this.Cursor = Cursors.WaitCursor;
            // Null before the first load, so each branch takes the field again once cargarxml has
            // bound the new table.
            DataTable dt2 = (DataTable)dgvDocumentoXML.DataSource;
            if (txtNombre.Text != "")
            {
                // Also true when the current filter matched nothing, so a search that follows an
                // empty result reads the folder again.
                if (dgvDocumentoXML.Rows.Count == 0)
                {
                    cargarxml(txtNombre.Text, 4, null);
                    dt2 = this.dt2;
                }
                // Columns[1] formats as its name, Nombre. Quotes are doubled to stay inside the
                // literal, so O'Neil becomes LIKE '%o''neil%'. The match ignores case because a
                // DataTable is not case sensitive by default.
                dt2.DefaultView.RowFilter = string.Format("{0} LIKE '%{1}%'", dt2.Columns[1], txtNombre.Text.ToLower().Replace("'", "''"));
            }
            else
            {
                if (txtRFC.Text != "")
                {
                    if (dgvDocumentoXML.Rows.Count == 0)
                    {
                        cargarxml(txtRFC.Text, 4, null);
                        dt2 = this.dt2;
                    }
                    // Same filter as for the name, applied to Columns[2], RFC.
                    dt2.DefaultView.RowFilter = string.Format("{0} LIKE '%{1}%'", dt2.Columns[2], txtRFC.Text.ToLower().Replace("'", "''"));
                }
                else
                {
                    if (dtpFechaInicio.Checked)
                    {
                        if (dgvDocumentoXML.Rows.Count == 0)
                        {
                            cargarxml(dtpFechaInicio.Text, 4, null);
                            dt2 = this.dt2;
                        }
                        // Filter expressions take # date literals as MM/dd/yyyy. The end moves one
                        // day on, so for a final day D the test is Fecha < midnight after D, and
                        // records from any hour of D still match.
                        string busqueda = "Fecha >= #" + Convert.ToDateTime(dtpFechaInicio.Text).ToString("MM/dd/yyyy") + "# AND Fecha <  #" + Convert.ToDateTime(dtpFechaFinal.Text).AddDays(1).ToString("MM/dd/yyyy") + "#";
                        dt2.DefaultView.RowFilter = busqueda;
                    }
                    else
                    {
                        // With no criterion, a load happens only if the grid is empty; with rows
                        // already shown, any earlier filter stays until btnLimpiar_Click removes
                        // it.
                        if (dgvDocumentoXML.Rows.Count == 0)
                            cargarxml(txtNombre.Text, 4, null);
                    }
                }
            }
            this.Cursor = Cursors.Arrow;
        }
        private void tsbCorreo_Click(object sender, EventArgs e)
        {
            if (dgvDocumentoXML.Rows.Count > 0)
            {
                if (dgvDocumentoXML.SelectedRows.Count > 0)
                {
                    frmCorreo vCorreo;
                    // The text Sin Correo, stored by cargarxml when no address exists, selects the
                    // constructor that takes no address.
                    if (dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Correo"].Value.ToString() != "Sin Correo")
                    {
                        vCorreo = new frmCorreo(dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Nombre"].Value.ToString(), dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["RFC"].Value.ToString(), dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Correo"].Value.ToString());
                    }
                    else
                    {

                        vCorreo = new frmCorreo(dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Nombre"].Value.ToString(), dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["RFC"].Value.ToString());
                    }
                    this.AddOwnedForm(vCorreo);
                    // FormClosed is raised while ShowDialog is closing, so formClosedEvent has
                    // already emptied the grid table when xml is cleared below; both must go
                    // together so no row keeps an Indice into a stale list.
                    vCorreo.FormClosed += new FormClosedEventHandler(formClosedEvent);
                    vCorreo.Icon = this.Icon;
                    vCorreo.ShowDialog();
                    if (vCorreo.cambioRealizado)
                    {
                        xml.Clear();
                    }


                }
            }
            else
            {
                MessageBox.Show("¡Atención debe existir al menos un registro para trabajar por correo.!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void formClosedEvent(object sender, FormClosedEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            bool cambioExitoso = false;
            if (sender is frmCorreo)
            {
                frmCorreo _formCorreo = (frmCorreo)sender;
                cambioExitoso = _formCorreo.cambioRealizado;
            }
            else if (sender is frmImportarCorreos)
            {
                frmImportarCorreos _frmImportarCorreos = (frmImportarCorreos)sender;
                cambioExitoso = _frmImportarCorreos.cambioRealizado;
            }

            // & evaluates both sides; both callers open their forms only while the grid has rows.
            if ((dgvDocumentoXML.Rows.Count > 0) & cambioExitoso)
            {

                DataTable dt2 = (DataTable)dgvDocumentoXML.DataSource;
                // Emptying the bound table empties the grid, so the next busqueda call reloads the
                // folder and picks up the changed addresses.
                dt2.Clear();
                Refresh();
            }
            this.Cursor = Cursors.Arrow;
        }
        /// <summary>
        /// Handles ValueChanged of both pickers, copying the sender's Checked state to both so the
        /// date range is on or off as a pair; busqueda tests only dtpFechaInicio.
        /// </summary>
        private void dtpFechaInicio_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = (DateTimePicker)sender;

            bool check = dtp.Checked;

            dtpFechaInicio.Checked = check;
            dtpFechaFinal.Checked = check;

        }

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                frmReporteXML vXML;
                int j = 0;
                // Rows holds only rows that pass the current filter, so checked rows hidden by a
                // search are neither counted nor sent. ToString makes the test work whether the
                // cell holds a bool or the stored text.
                for (int i = 0; i < dgvDocumentoXML.Rows.Count; i++)
                {
                    if (dgvDocumentoXML.Rows[i].Cells["Check"].Value.ToString() == "True")
                        j++;
                }
                if (j == 0)
                {
                    MessageBox.Show("Debe de haber seleccionado al menos un registro.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Cursor = Cursors.Arrow;
                    return;
                }
                CfdiXmlReader[] xmls = new CfdiXmlReader[j];
                j = 0;
                for (int i = 0; i < dgvDocumentoXML.Rows.Count; i++)
                {
                    if (dgvDocumentoXML.Rows[i].Cells["Check"].Value.ToString() == "True")
                    {
                        // Indice leads back to the reader: checked rows with Indice 7 and 2, in
                        // that grid order, give xmls equal to xml[7] followed by xml[2].
                        xmls[j] = xml[int.Parse(dgvDocumentoXML.Rows[i].Cells["Indice"].Value.ToString())];//para enviar lista
                        j++;
                    }
                }

                vXML = new frmReporteXML(xmls, cbConLogo.Checked);
                vXML.Icon = this.Icon;
                Button btn = (Button)sender;
                // Both buttons share this handler; for btnEnviar the report form sends the mail
                // without being shown, and any other sender opens the preview.
                if (btn.Name == "btnEnviar")
                {
                    vXML.lblTitulo.Text = "Envío de Correos";
                    vXML.enviarCorreo();
                }
                else
                    vXML.ShowDialog();

                this.Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cbCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Sets only rows now in the grid, so rows hidden by a filter keep their state.
            for (int i = 0; i < dgvDocumentoXML.Rows.Count; i++)
            {
                if (dgvDocumentoXML.Rows[i].Visible)
                    dgvDocumentoXML.Rows[i].Cells["Check"].Value = cbCheckAll.Checked;
            }
            this.Cursor = Cursors.Arrow;
        }

        private void tsbImportar_Click(object sender, EventArgs e)
        {
            if (dgvDocumentoXML.Rows.Count > 0)
            {
                frmImportarCorreos vCorreo;
                vCorreo = new frmImportarCorreos();

                vCorreo.Icon = this.Icon;
                this.AddOwnedForm(vCorreo);
                vCorreo.FormClosed += new FormClosedEventHandler(formClosedEvent);
                vCorreo.ShowDialog();
                if (vCorreo.cambioRealizado)
                {
                    xml.Clear();
                }
            }
            else
            {
                MessageBox.Show("¡Atención debe existir al menos un registro para trabajar por correo.!", "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void KeyPressEvent(object sender, KeyPressEventArgs e)
        {
            // Enter in the name, RFC or date fields searches the same way as btnBuscar, but leaves
            // lblCantidad as it was.
            if (e.KeyChar == (char)Keys.Return)
            {
                busqueda();
            }
        }

        private void dgvDocumentoXML_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

            // With FullRowSelect, the selected row is the one double-clicked; bool.Parse accepts
            // both the stored True or False text and a bool's ToString.
            if (dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Check"].Value != null)
            {
                dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Check"].Value = !bool.Parse(dgvDocumentoXML.Rows[dgvDocumentoXML.SelectedRows[0].Index].Cells["Check"].Value.ToString());
            }

        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Reports go into a Report folder beside the executable; CreateDirectory does nothing
            // if it already exists, and each file name begins with the current time from year down
            // to second.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Report");
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Report\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "ReporteXML.xlsx";

            FileInfo excelFile = new FileInfo(path);

            ExcelPackage excelPackage = new ExcelPackage(excelFile);
            ExcelWorksheet nuevaHoja = excelPackage.Workbook.Worksheets.Add("XmlXpress");


            // j runs from 1 to Count - 2, skipping Check at 0 and the hidden Indice at the end.
            // With the grid's seven columns this writes Nombre through Correo to sheet columns 1
            // to 5, since EPPlus cells are 1-based.
            for (int j = 1; j < dgvDocumentoXML.Columns.Count - 1; j++)
            {
                nuevaHoja.Cells[1, j].Value = dgvDocumentoXML.Columns[j].HeaderText;
                nuevaHoja.Cells[1, j].Style.Font.Bold = true;
            }

            for (int i = 0; i < dgvDocumentoXML.Rows.Count; i++)
            {
                for (int j = 1; j < dgvDocumentoXML.Columns.Count - 1; j++)
                {
                    // Row 1 holds the headers, so grid row i goes to sheet row i + 2; only rows
                    // that pass the current filter are exported.
                    nuevaHoja.Cells[i + 2, j].Value = dgvDocumentoXML.Rows[i].Cells[j].Value.ToString();
                    nuevaHoja.Column(j).AutoFit();
                }
            }
            excelPackage.Save();
            excelPackage.Dispose();
            try
            {
                // Opens the saved file with whatever program the system associates with .xlsx; a
                // failure only shows a message, and the file stays saved.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("¡Error al abrir file " + ex.Message, "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void txtRFC_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void txtNombre_TextChanged(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void btnLimpiar_Click(object sender, EventArgs e)
        {
            txtNombre.Text = "";
            txtRFC.Text = "";
            dtpFechaFinal.Checked = false;
            dtpFechaInicio.Checked = false;
            if (dgvDocumentoXML.Rows.Count > 0)
            {
                // dt2 is the table the grid already shows, so clearing its filter brings back
                // every loaded row without reading the folder again.
                dt2.DefaultView.RowFilter = string.Empty;
                dgvDocumentoXML.DataSource = dt2;
            }
            lblCantidad.Text = Convert.ToString(dgvDocumentoXML.Rows.Count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Each grid column binds by DataPropertyName to a column made in
        /// cargarxml, and the hidden Index column is named Indice, the name btnGenerar_Click reads.
        /// Enviar and Vista previa both run btnGenerar_Click, both date pickers share one
        /// ValueChanged handler, and Enter in the search fields runs KeyPressEvent.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmXML));
            this.dgvDocumentoXML = new DataGridView();
            this.Check = new DataGridViewCheckBoxColumn();
            this.Nombre = new DataGridViewTextBoxColumn();
            this.RFC = new DataGridViewTextBoxColumn();
            this.Descripicion = new DataGridViewTextBoxColumn();
            this.Fecha = new DataGridViewTextBoxColumn();
            this.Correo = new DataGridViewTextBoxColumn();
            this.Index = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtRFC = new TextBox();
            this.cbCheckAll = new CheckBox();
            this.lblCantidad = new Label();
            this.label3 = new Label();
            this.dtpFechaFinal = new DateTimePicker();
            this.dtpFechaInicio = new DateTimePicker();
            this.txtNombre = new TextBox();
            this.label4 = new Label();
            this.cbConLogo = new CheckBox();
            this.panel1 = new Panel();
            this.toolStrip1 = new ToolStrip();
            this.tsbCorreo = new ToolStripButton();
            this.tsbImportar = new ToolStripButton();
            this.toolStripLabel1 = new ToolStripLabel();
            this.panel5 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.btnLimpiar = new Button();
            this.panel2 = new Panel();
            this.lblTituloFacturas = new Label();
            this.label6 = new Label();
            this.label24 = new Label();
            this.btnExcel = new Button();
            this.btnBuscar = new Button();
            this.btnEnviar = new Button();
            this.btnGenerar = new Button();
            ((ISupportInitialize)(this.dgvDocumentoXML)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvDocumentoXML
            // 
            this.dgvDocumentoXML.AllowUserToAddRows = false;
            this.dgvDocumentoXML.AllowUserToDeleteRows = false;
            this.dgvDocumentoXML.AllowUserToResizeColumns = false;
            this.dgvDocumentoXML.AllowUserToResizeRows = false;
            this.dgvDocumentoXML.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dgvDocumentoXML.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvDocumentoXML.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvDocumentoXML.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDocumentoXML.Columns.AddRange(new DataGridViewColumn[] {
            this.Check,
            this.Nombre,
            this.RFC,
            this.Descripicion,
            this.Fecha,
            this.Correo,
            this.Index});
            this.dgvDocumentoXML.Location = new Point(15, 150);
            this.dgvDocumentoXML.Name = "dgvDocumentoXML";
            this.dgvDocumentoXML.RowHeadersVisible = false;
            rowsStyle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dgvDocumentoXML.RowsDefaultCellStyle = rowsStyle;
            this.dgvDocumentoXML.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDocumentoXML.Size = new Size(973, 214);
            this.dgvDocumentoXML.TabIndex = 0;
            this.dgvDocumentoXML.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvDocumentoXML_CellDoubleClick);
            // 
            // Check
            // 
            this.Check.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Check.DataPropertyName = "Check";
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.Width = 21;
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Nombre.DataPropertyName = "Nombre";
            this.Nombre.HeaderText = "Nombre";
            this.Nombre.Name = "Nombre";
            this.Nombre.ReadOnly = true;
            this.Nombre.Width = 90;
            // 
            // RFC
            // 
            this.RFC.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.RFC.DataPropertyName = "RFC";
            this.RFC.HeaderText = "RFC";
            this.RFC.Name = "RFC";
            this.RFC.ReadOnly = true;
            this.RFC.Width = 67;
            // 
            // Descripicion
            // 
            this.Descripicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Descripicion.DataPropertyName = "Descripicion";
            this.Descripicion.HeaderText = "Descripicion";
            this.Descripicion.Name = "Descripicion";
            this.Descripicion.ReadOnly = true;
            this.Descripicion.Width = 84;
            // 
            // Fecha
            // 
            this.Fecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Fecha.DataPropertyName = "Fecha";
            this.Fecha.HeaderText = "Fecha";
            this.Fecha.Name = "Fecha";
            this.Fecha.ReadOnly = true;
            this.Fecha.Width = 79;
            // 
            // Correo
            // 
            this.Correo.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Correo.DataPropertyName = "Correo";
            this.Correo.HeaderText = "Correo";
            this.Correo.Name = "Correo";
            this.Correo.ReadOnly = true;
            this.Correo.Width = 82;
            // 
            // Index
            // 
            this.Index.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Index.DataPropertyName = "Indice";
            this.Index.HeaderText = "Indice";
            this.Index.Name = "Indice";
            this.Index.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(298, 49);
            this.label1.Name = "label1";
            this.label1.Size = new Size(42, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "RFC";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(471, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(54, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Fecha";
            this.label2.Click += new EventHandler(this.label2_Click);
            // 
            // txtRFC
            // 
            this.txtRFC.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtRFC.Location = new Point(302, 72);
            this.txtRFC.Name = "txtRFC";
            this.txtRFC.Size = new Size(167, 26);
            this.txtRFC.TabIndex = 5;
            this.txtRFC.TextChanged += new EventHandler(this.txtRFC_TextChanged);
            this.txtRFC.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
            // 
            // cbCheckAll
            // 
            this.cbCheckAll.AutoSize = true;
            this.cbCheckAll.Location = new Point(20, 158);
            this.cbCheckAll.Name = "cbCheckAll";
            this.cbCheckAll.Size = new Size(15, 14);
            this.cbCheckAll.TabIndex = 1;
            this.cbCheckAll.UseVisualStyleBackColor = true;
            this.cbCheckAll.CheckedChanged += new EventHandler(this.cbCheckAll_CheckedChanged);
            // 
            // lblCantidad
            // 
            this.lblCantidad.Dock = DockStyle.Right;
            this.lblCantidad.Font = new Font("Microsoft Sans Serif", 12F);
            this.lblCantidad.Location = new Point(909, 0);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new Size(64, 25);
            this.lblCantidad.TabIndex = 10;
            this.lblCantidad.Text = "0";
            this.lblCantidad.TextAlign = ContentAlignment.MiddleCenter;
            this.lblCantidad.Click += new EventHandler(this.label5_Click);
            // 
            // label3
            // 
            this.label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(610, 72);
            this.label3.Name = "label3";
            this.label3.Size = new Size(26, 26);
            this.label3.TabIndex = 9;
            this.label3.Text = "al";
            this.label3.TextAlign = ContentAlignment.BottomCenter;
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // dtpFechaFinal
            // 
            this.dtpFechaFinal.Checked = false;
            this.dtpFechaFinal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpFechaFinal.Format = DateTimePickerFormat.Short;
            this.dtpFechaFinal.Location = new Point(642, 72);
            this.dtpFechaFinal.Name = "dtpFechaFinal";
            this.dtpFechaFinal.ShowCheckBox = true;
            this.dtpFechaFinal.Size = new Size(129, 26);
            this.dtpFechaFinal.TabIndex = 8;
            this.dtpFechaFinal.ValueChanged += new EventHandler(this.dtpFechaInicio_ValueChanged);
            this.dtpFechaFinal.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
            // 
            // dtpFechaInicio
            // 
            this.dtpFechaInicio.Checked = false;
            this.dtpFechaInicio.CustomFormat = "";
            this.dtpFechaInicio.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dtpFechaInicio.Format = DateTimePickerFormat.Short;
            this.dtpFechaInicio.Location = new Point(475, 72);
            this.dtpFechaInicio.Name = "dtpFechaInicio";
            this.dtpFechaInicio.ShowCheckBox = true;
            this.dtpFechaInicio.Size = new Size(129, 26);
            this.dtpFechaInicio.TabIndex = 7;
            this.dtpFechaInicio.Value = new DateTime(2015, 1, 1, 1, 0, 0, 0);
            this.dtpFechaInicio.ValueChanged += new EventHandler(this.dtpFechaInicio_ValueChanged);
            this.dtpFechaInicio.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
            // 
            // txtNombre
            // 
            this.txtNombre.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtNombre.Location = new Point(19, 72);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new Size(277, 26);
            this.txtNombre.TabIndex = 5;
            this.txtNombre.TextChanged += new EventHandler(this.txtNombre_TextChanged);
            this.txtNombre.KeyPress += new KeyPressEventHandler(this.KeyPressEvent);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(15, 49);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "Nombre";
            this.label4.Click += new EventHandler(this.label4_Click);
            // 
            // cbConLogo
            // 
            this.cbConLogo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cbConLogo.Font = new Font("Microsoft Sans Serif", 12F);
            this.cbConLogo.Location = new Point(661, 370);
            this.cbConLogo.Name = "cbConLogo";
            this.cbConLogo.Size = new Size(97, 35);
            this.cbConLogo.TabIndex = 9;
            this.cbConLogo.Text = "Con Logo";
            this.cbConLogo.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightBlue;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1034, 29);
            this.panel1.TabIndex = 4;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = SystemColors.ActiveCaption;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsbCorreo,
            this.tsbImportar,
            this.toolStripLabel1});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1034, 28);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbCorreo
            // 
            this.tsbCorreo.Alignment = ToolStripItemAlignment.Right;
            this.tsbCorreo.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsbCorreo.Image = ConvertGARRELIN.Properties.Resources.email;
            this.tsbCorreo.ImageTransparentColor = Color.Magenta;
            this.tsbCorreo.Name = "tsbCorreo";
            this.tsbCorreo.Size = new Size(138, 25);
            this.tsbCorreo.Text = "Agregar Correo";
            this.tsbCorreo.Click += new EventHandler(this.tsbCorreo_Click);
            // 
            // tsbImportar
            // 
            this.tsbImportar.Alignment = ToolStripItemAlignment.Right;
            this.tsbImportar.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsbImportar.Image = ConvertGARRELIN.Properties.Resources.email;
            this.tsbImportar.ImageTransparentColor = Color.Magenta;
            this.tsbImportar.Name = "tsbImportar";
            this.tsbImportar.Size = new Size(150, 25);
            this.tsbImportar.Text = "Importar Correos";
            this.tsbImportar.Click += new EventHandler(this.tsbImportar_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Calibri", 14.25F, ((FontStyle)((FontStyle.Bold | FontStyle.Italic))), GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Image = ConvertGARRELIN.Properties.Resources.document;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(65, 25);
            this.toolStripLabel1.Text = "XML";
            // 
            // panel5
            // 
            this.panel5.BackColor = SystemColors.ActiveCaption;
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Location = new Point(0, 503);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(1034, 25);
            this.panel5.TabIndex = 9;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ConvertGARRELIN.Properties.Resources.logoTALTETEC3;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.Dock = DockStyle.Right;
            this.pictureBox1.Location = new Point(882, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(152, 25);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(12, 41);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(1010, 446);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnLimpiar);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.btnExcel);
            this.tabPage1.Controls.Add(this.txtRFC);
            this.tabPage1.Controls.Add(this.cbConLogo);
            this.tabPage1.Controls.Add(this.cbCheckAll);
            this.tabPage1.Controls.Add(this.btnBuscar);
            this.tabPage1.Controls.Add(this.btnEnviar);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.btnGenerar);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.dtpFechaFinal);
            this.tabPage1.Controls.Add(this.dgvDocumentoXML);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dtpFechaInicio);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.txtNombre);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(1002, 420);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "XML";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btnLimpiar
            // 
            this.btnLimpiar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnLimpiar.Image = ConvertGARRELIN.Properties.Resources.limpiar;
            this.btnLimpiar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnLimpiar.Location = new Point(777, 72);
            this.btnLimpiar.Name = "btnLimpiar";
            this.btnLimpiar.Size = new Size(103, 26);
            this.btnLimpiar.TabIndex = 27;
            this.btnLimpiar.Text = "Limpiar";
            this.btnLimpiar.TextAlign = ContentAlignment.MiddleRight;
            this.btnLimpiar.UseVisualStyleBackColor = true;
            this.btnLimpiar.Click += new EventHandler(this.btnLimpiar_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.LightBlue;
            this.panel2.Controls.Add(this.lblTituloFacturas);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.lblCantidad);
            this.panel2.Location = new Point(15, 119);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(973, 25);
            this.panel2.TabIndex = 26;
            // 
            // lblTituloFacturas
            // 
            this.lblTituloFacturas.Dock = DockStyle.Right;
            this.lblTituloFacturas.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloFacturas.Location = new Point(776, 0);
            this.lblTituloFacturas.Name = "lblTituloFacturas";
            this.lblTituloFacturas.Size = new Size(133, 25);
            this.lblTituloFacturas.TabIndex = 26;
            this.lblTituloFacturas.Text = "Registros:";
            this.lblTituloFacturas.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.BackColor = Color.LightBlue;
            this.label6.Dock = DockStyle.Left;
            this.label6.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(127, 25);
            this.label6.TabIndex = 25;
            this.label6.Text = "Documentos";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label24
            // 
            this.label24.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label24.BackColor = Color.LightBlue;
            this.label24.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new Point(15, 14);
            this.label24.Name = "label24";
            this.label24.Size = new Size(973, 25);
            this.label24.TabIndex = 24;
            this.label24.Text = "Búsqueda";
            this.label24.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnExcel
            // 
            this.btnExcel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnExcel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.Image = ConvertGARRELIN.Properties.Resources.excel;
            this.btnExcel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnExcel.Location = new Point(15, 370);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new Size(143, 35);
            this.btnExcel.TabIndex = 1;
            this.btnExcel.Text = "Exportar Excel";
            this.btnExcel.TextAlign = ContentAlignment.MiddleRight;
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar.Image = ConvertGARRELIN.Properties.Resources.research;
            this.btnBuscar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBuscar.Location = new Point(885, 72);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(103, 26);
            this.btnBuscar.TabIndex = 1;
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.TextAlign = ContentAlignment.MiddleRight;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnEnviar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviar.Image = ConvertGARRELIN.Properties.Resources.send;
            this.btnEnviar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEnviar.Location = new Point(764, 370);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new Size(90, 35);
            this.btnEnviar.TabIndex = 8;
            this.btnEnviar.Text = "Enviar";
            this.btnEnviar.TextAlign = ContentAlignment.MiddleRight;
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new EventHandler(this.btnGenerar_Click);
            // 
            // btnGenerar
            // 
            this.btnGenerar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnGenerar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerar.Image = ConvertGARRELIN.Properties.Resources.preview;
            this.btnGenerar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGenerar.Location = new Point(860, 370);
            this.btnGenerar.Name = "btnGenerar";
            this.btnGenerar.Size = new Size(128, 35);
            this.btnGenerar.TabIndex = 7;
            this.btnGenerar.Text = "Vista previa";
            this.btnGenerar.TextAlign = ContentAlignment.MiddleRight;
            this.btnGenerar.UseVisualStyleBackColor = true;
            this.btnGenerar.Click += new EventHandler(this.btnGenerar_Click);
            // 
            // frmXML
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1034, 528);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.HelpButton = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmXML";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "XML";
            this.Load += new EventHandler(this.frmXML_Load);
            ((ISupportInitialize)(this.dgvDocumentoXML)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
