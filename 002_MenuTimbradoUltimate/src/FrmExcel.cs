/*
 * Builds a Windows Forms report screen that searches the HTimbrado table for one company and
 * exports the matches to an .xlsx workbook. The company id and the default export folder are read
 * from an INI file next to the executable when the form is built. Search turns the checked radio
 * filter into a WHERE clause and stores the full result in dtRegistros. It then copies four of its
 * columns into the grid and enables the export button. Export checks that the grid has rows, then
 * writes all six columns of dtRegistros to a sheet, so a search must run before an export. A
 * further button opens an error log file that sits beside the executable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OfficeOpenXml;

namespace MenuTimbradoUltimate
{
    public class FrmExcel : Form
    {
        clsFuncionesSQL objSql;
        clsFunciones objFunciones;
        clsAdministradorINI objIni;
        SqlConnection conexion;
        /// <summary>
        /// Holds the result of the last search, including Mensaje and Comprobante, which the grid
        /// never shows but the export writes.
        /// </summary>
        DataTable dtRegistros;
        int idEmpresa;
        string ruta, formatoFecha;

        private IContainer components = null;
        private Label label1;
        private RadioButton rbReferencia;
        private RadioButton rbFecha;
        private RadioButton rbArchivo;
        private Button btnExportar;
        private Button btnBuscar;
        private DataGridView dgvReporte;
        private DataGridViewTextBoxColumn NombreArchivo;
        private DataGridViewTextBoxColumn FechaRegistro;
        private DataGridViewTextBoxColumn Estatus;
        private DataGridViewTextBoxColumn Referencia;
        private Label label2;
        private Bunifu.Framework.UI.BunifuMetroTextbox txtReferencia;
        private Bunifu.Framework.UI.BunifuMetroTextbox txtArchivo;
        private Bunifu.Framework.UI.BunifuDragControl bunifuDragControl1;
        private Bunifu.Framework.UI.BunifuDatepicker dtpInicio;
        private Bunifu.Framework.UI.BunifuDatepicker dtpFinal;
        private GroupBox groupBox1;
        private Label lblTotal;
        private Button btnErrores;

        public FrmExcel()
        {
            InitializeComponent();
            objSql = new clsFuncionesSQL();
            objFunciones = new clsFunciones();
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + "\\Menu-Timbrado.ini");
            dtRegistros = new DataTable();
            // If the INI value is not an integer string, Convert.ToInt32 throws here and the form
            // is never built.
            idEmpresa = Convert.ToInt32(objIni.IniReadValue("Configuraciones", "idEmpresa"));
            ruta = objIni.IniReadValue("Configuraciones", "ruta_excel");
        }

        private void btnExportar_Click(object sender, EventArgs e)
        {
            // AllowUserToAddRows is false, so the grid has no placeholder row and a count of zero
            // means the last search found nothing, or no search has run yet.
            if (dgvReporte.Rows.Count <= 0)
            {
                MessageBox.Show(Properties.Resources.ResourceManager.GetString("MsgErrorReportes"), Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                using ExcelPackage excel = new ExcelPackage();
                excel.Workbook.Worksheets.Add("Reporte de Timbrado");
                var hoja = excel.Workbook.Worksheets[1];
                // Day and month are written without zero padding, so day 5 of month 3 shows as
                // 5/3.
                hoja.Cells["A1"].Value = "Reporte Timbrado generado " + DateTime.Now.Day.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Year.ToString();
                hoja.Cells["A1"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["A1"].Style.Fill.BackgroundColor.SetColor(Color.Yellow);
                hoja.Cells["A1"].Style.Font.Bold = true;
                Color gris = ColorTranslator.FromHtml("#D9DDDC");
                hoja.Cells["A3"].Value = "Nombre Archivo";
                hoja.Cells["A3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["A3"].Style.Fill.BackgroundColor.SetColor(gris);
                hoja.Cells["B3"].Value = "Fecha Registro";
                hoja.Cells["B3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["B3"].Style.Fill.BackgroundColor.SetColor(gris);
                hoja.Cells["C3"].Value = "Estatus";
                hoja.Cells["C3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["C3"].Style.Fill.BackgroundColor.SetColor(gris);
                hoja.Cells["D3"].Value = "Mensaje";
                hoja.Cells["D3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["D3"].Style.Fill.BackgroundColor.SetColor(gris);
                hoja.Cells["E3"].Value = "Comprobante";
                hoja.Cells["E3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["E3"].Style.Fill.BackgroundColor.SetColor(gris);
                hoja.Cells["F3"].Value = "Referencia";
                hoja.Cells["F3"].Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                hoja.Cells["F3"].Style.Fill.BackgroundColor.SetColor(gris);
                // Data starts on row 5, which leaves row 4 blank below the header row 3.
                int i = 5;
                foreach (DataRow row in dtRegistros.Rows)
                {
                    hoja.Cells[i, 1].Value = row["NombreArchivo"];
                    hoja.Cells[i, 2].Value = row["FechaRegistro"];
                    // The format is set cell by cell, so only filled rows get it; in this Excel
                    // format code, the mm that follows dd- means month.
                    hoja.Cells[i, 2].Style.Numberformat.Format = "dd-mm-yyyy h:mm:ss";
                    hoja.Cells[i, 3].Value = row["Estatus"];
                    hoja.Cells[i, 4].Value = row["Mensaje"];
                    hoja.Cells[i, 5].Value = row["Comprobante"];
                    hoja.Cells[i, 6].Value = row["Referencia"];
                    i++;
                }

                // Runs after all rows are written, so each width fits the longest value as well as
                // the header.
                hoja.Column(1).AutoFit();
                hoja.Column(2).AutoFit();
                hoja.Column(3).AutoFit();
                hoja.Column(4).AutoFit();
                hoja.Column(5).AutoFit();
                hoja.Column(6).AutoFit();

                SaveFileDialog dialogo = new SaveFileDialog();
                dialogo.Title = "Guardar Reporte.";
                dialogo.Filter = "Archivos Excel(.xlsx)|*.xlsx";
                // A timestamp down to the second gives each export a different default name.
                dialogo.FileName = "Menu-Timbrado " + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss") + ".xlsx";
                dialogo.InitialDirectory = ruta;
                if (dialogo.ShowDialog() == DialogResult.OK)
                {
                    FileInfo archivo = new FileInfo(dialogo.FileName);
                    excel.SaveAs(archivo);
                    // This runs after SaveAs, so if opening the file fails, the catch shows an
                    // error even though the workbook is already saved.
                    System.Diagnostics.Process.Start(archivo.FullName);
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("MsgInfoExportar"), Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Mensaje", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // No finally is used here; the cursor is restored because the catch never rethrows.
            Cursor = Cursors.Arrow;
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            // The grid is cleared before validation, so a rejected filter leaves it empty.
            dgvReporte.Rows.Clear();
            // Every query is limited to the configured company; each filter below only appends AND
            // conditions to whr.
            string campos = "NombreArchivo, FechaRegistro, Estatus, Mensaje, Comprobante, Referencia",

                tabla = "HTimbrado",

                whr = " ID_Empresa = " + idEmpresa;
            // The checks run in order, so only one filter ever applies: file name, then reference,
            // then date range. The reference option is checked at start-up.
            if (rbArchivo.Checked)
            {
                if (txtArchivo.Text == String.Empty)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("MsgErrorReportesArchivo"), Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Doubling single quotes keeps input such as a'b inside the SQL literal, and the %
                // wildcards on both sides make it a substring match.
                whr = whr + " AND NombreArchivo LIKE '%" + txtArchivo.Text.Replace("'", "''") + "%'";
            }
            else if (rbReferencia.Checked)
            {
                if (txtReferencia.Text == String.Empty)
                {
                    // An empty reference box does not fail; it returns every row that has any
                    // reference.
                    whr = whr + " AND Referencia IS NOT NULL";
                }
                else
                {
                    whr = whr + " AND Referencia LIKE '%" + txtReferencia.Text.Replace("'", "''") + "%'";
                }
            }
            else if (rbFecha.Checked)
            {
                // Only the date parts are compared, so the same day in both pickers is a valid
                // one-day range.
                if (dtpInicio.Value.Date > dtpFinal.Value.Date)
                {
                    MessageBox.Show(Properties.Resources.ResourceManager.GetString("MsgErrorReportesFechaInicio"), Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // CONVERT style 111 turns FechaRegistro into yyyy/mm/dd text, so BETWEEN compares
                // strings and both bounds must be formatted the same way. Time is dropped, so both
                // end days are included in full.
                whr = whr + " AND CONVERT(VARCHAR,FechaRegistro,111) BETWEEN '" + dtpInicio.Value.Date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "' AND '" + dtpFinal.Value.Date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "'";
            }

            Cursor = Cursors.WaitCursor;

            try
            {
                conexion = objSql.doConexionSQL();
                formatoFecha = objFunciones.getFormatoFechaSql(conexion);
                // This replaces the previous result. If it returns null, the grid stays empty and
                // the export's row check stops it.
                dtRegistros = objFunciones.getSelectQueryDataTable(tabla, campos, whr, conexion);

                if (dtRegistros != null)
                {
                    if (dtRegistros.Rows.Count > 0)
                    {
                        foreach (DataRow item in dtRegistros.Rows)
                        {
                            // The values are added in the order of the grid's four designer
                            // columns: file name, date, status, reference.
                            dgvReporte.Rows.Add(item["NombreArchivo"], item["FechaRegistro"], item["Estatus"], item["Referencia"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The connection is closed and disposed only when it is open.
                if (conexion != null)
                {
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
                if (dgvReporte != null)
                {
                    lblTotal.Text = "Total de Archivos: " + dgvReporte.Rows.Count;
                }
                // Export is enabled after every search, even a failed one. The row check at the
                // start of btnExportar_Click covers an empty result.
                btnExportar.Enabled = true;
                Cursor = Cursors.Arrow;
            }
        }

        private void FrmExcel_Load(object sender, EventArgs e)
        {
            // Both pickers start on today, so the date filter defaults to a one-day range.
            dtpFinal.Value = DateTime.Now;
            dtpInicio.Value = DateTime.Now;

            try
            {
                // A connection failure on load only shows a message and the form stays open; each
                // search opens its own connection again.
                conexion = objSql.doConexionSQL();

                formatoFecha = objFunciones.getFormatoFechaSql(conexion);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (conexion != null)
                {
                    if (conexion.State == ConnectionState.Open)
                    {
                        conexion.Close();
                        conexion.Dispose();
                    }
                }
            }
        }

        private void btnErrores_Click(object sender, EventArgs e)
        {
            try
            {
                // The path is handed to Process.Start to open the log. If the file does not exist,
                // the exception message is shown.
                Process.Start(Path.GetDirectoryName(Application.ExecutablePath) + "\\MTU-Errores.txt");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.ResourceManager.GetString("Mensaje"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the drag control created with it in
        /// InitializeComponent.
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
        /// Creates and lays out the controls, wires the Load and Click handlers, and puts the three
        /// radio buttons in one group box so that checking one unchecks the others. The grid has
        /// four read-only columns, and export starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle estiloEncabezadoColumnas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloEncabezadoFilas = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmExcel));
            label1 = new Label();
            rbReferencia = new RadioButton();
            rbFecha = new RadioButton();
            rbArchivo = new RadioButton();
            btnExportar = new Button();
            btnBuscar = new Button();
            dgvReporte = new DataGridView();
            NombreArchivo = new DataGridViewTextBoxColumn();
            FechaRegistro = new DataGridViewTextBoxColumn();
            Estatus = new DataGridViewTextBoxColumn();
            Referencia = new DataGridViewTextBoxColumn();
            label2 = new Label();
            txtReferencia = new Bunifu.Framework.UI.BunifuMetroTextbox();
            txtArchivo = new Bunifu.Framework.UI.BunifuMetroTextbox();
            bunifuDragControl1 = new Bunifu.Framework.UI.BunifuDragControl(components);
            dtpInicio = new Bunifu.Framework.UI.BunifuDatepicker();
            dtpFinal = new Bunifu.Framework.UI.BunifuDatepicker();
            groupBox1 = new GroupBox();
            lblTotal = new Label();
            btnErrores = new Button();
            ((ISupportInitialize)dgvReporte).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Century Gothic", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ForeColor = Color.SeaGreen;
            label1.Location = new Point(12, 46);
            label1.Name = "label1";
            label1.Size = new Size(112, 29);
            label1.TabIndex = 1;
            label1.Text = "Reportes";
            // 
            // rbReferencia
            // 
            rbReferencia.AutoSize = true;
            rbReferencia.Checked = true;
            rbReferencia.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbReferencia.ForeColor = Color.Black;
            rbReferencia.Location = new Point(21, 35);
            rbReferencia.Name = "rbReferencia";
            rbReferencia.Size = new Size(116, 20);
            rbReferencia.TabIndex = 12;
            rbReferencia.TabStop = true;
            rbReferencia.Text = "Por Referencia";
            rbReferencia.UseVisualStyleBackColor = true;
            // 
            // rbFecha
            // 
            rbFecha.AutoSize = true;
            rbFecha.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbFecha.ForeColor = Color.Black;
            rbFecha.Location = new Point(21, 72);
            rbFecha.Name = "rbFecha";
            rbFecha.Size = new Size(161, 20);
            rbFecha.TabIndex = 13;
            rbFecha.Text = "Por Rango de Fechas";
            rbFecha.UseVisualStyleBackColor = true;
            // 
            // rbArchivo
            // 
            rbArchivo.AutoSize = true;
            rbArchivo.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rbArchivo.ForeColor = Color.Black;
            rbArchivo.Location = new Point(21, 109);
            rbArchivo.Name = "rbArchivo";
            rbArchivo.Size = new Size(166, 20);
            rbArchivo.TabIndex = 14;
            rbArchivo.Text = "Por Nombre de Archivo";
            rbArchivo.UseVisualStyleBackColor = true;
            // 
            // btnExportar
            // 
            btnExportar.BackColor = Color.SeaGreen;
            btnExportar.Enabled = false;
            btnExportar.FlatAppearance.BorderColor = Color.SeaGreen;
            btnExportar.FlatStyle = FlatStyle.Flat;
            btnExportar.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnExportar.ForeColor = Color.White;
            btnExportar.Location = new Point(475, 255);
            btnExportar.Name = "btnExportar";
            btnExportar.Size = new Size(143, 29);
            btnExportar.TabIndex = 17;
            btnExportar.Text = "Exportar a Excel";
            btnExportar.UseVisualStyleBackColor = false;
            btnExportar.Click += new EventHandler(btnExportar_Click);
            // 
            // btnBuscar
            // 
            btnBuscar.BackColor = Color.SeaGreen;
            btnBuscar.FlatAppearance.BorderColor = Color.SeaGreen;
            btnBuscar.FlatStyle = FlatStyle.Flat;
            btnBuscar.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnBuscar.ForeColor = Color.White;
            btnBuscar.Location = new Point(311, 255);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new Size(143, 29);
            btnBuscar.TabIndex = 19;
            btnBuscar.Text = "Buscar";
            btnBuscar.UseVisualStyleBackColor = false;
            btnBuscar.Click += new EventHandler(btnBuscar_Click);
            // 
            // dgvReporte
            // 
            dgvReporte.AllowUserToAddRows = false;
            dgvReporte.AllowUserToDeleteRows = false;
            dgvReporte.AllowUserToResizeRows = false;
            dgvReporte.BackgroundColor = Color.White;
            dgvReporte.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            estiloEncabezadoColumnas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloEncabezadoColumnas.BackColor = Color.Silver;
            estiloEncabezadoColumnas.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            estiloEncabezadoColumnas.ForeColor = SystemColors.WindowText;
            estiloEncabezadoColumnas.SelectionBackColor = SystemColors.Highlight;
            estiloEncabezadoColumnas.SelectionForeColor = SystemColors.HighlightText;
            estiloEncabezadoColumnas.WrapMode = DataGridViewTriState.True;
            dgvReporte.ColumnHeadersDefaultCellStyle = estiloEncabezadoColumnas;
            dgvReporte.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvReporte.Columns.AddRange(new DataGridViewColumn[] { NombreArchivo, FechaRegistro, Estatus, Referencia });
            dgvReporte.EnableHeadersVisualStyles = false;
            dgvReporte.Location = new Point(18, 300);
            dgvReporte.Name = "dgvReporte";
            estiloEncabezadoFilas.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloEncabezadoFilas.BackColor = SystemColors.Control;
            estiloEncabezadoFilas.Font = new Font("Century Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            estiloEncabezadoFilas.ForeColor = SystemColors.WindowText;
            estiloEncabezadoFilas.SelectionBackColor = SystemColors.Highlight;
            estiloEncabezadoFilas.SelectionForeColor = SystemColors.HighlightText;
            estiloEncabezadoFilas.WrapMode = DataGridViewTriState.True;
            dgvReporte.RowHeadersDefaultCellStyle = estiloEncabezadoFilas;
            dgvReporte.RowHeadersVisible = false;
            dgvReporte.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvReporte.Size = new Size(609, 300);
            dgvReporte.TabIndex = 22;
            // 
            // NombreArchivo
            // 
            NombreArchivo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            NombreArchivo.HeaderText = "Nombre del Archivo";
            NombreArchivo.Name = "NombreArchivo";
            NombreArchivo.ReadOnly = true;
            // 
            // FechaRegistro
            // 
            FechaRegistro.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            FechaRegistro.HeaderText = "FechaRegistro";
            FechaRegistro.Name = "FechaRegistro";
            FechaRegistro.ReadOnly = true;
            FechaRegistro.Width = 121;
            // 
            // Estatus
            // 
            Estatus.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Estatus.HeaderText = "Estatus";
            Estatus.Name = "Estatus";
            Estatus.ReadOnly = true;
            Estatus.Width = 76;
            // 
            // Referencia
            // 
            Referencia.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            Referencia.HeaderText = "Referencia";
            Referencia.Name = "Referencia";
            Referencia.ReadOnly = true;
            Referencia.Width = 98;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Century Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.ForeColor = Color.Black;
            label2.Location = new Point(378, 72);
            label2.Name = "label2";
            label2.Size = new Size(13, 18);
            label2.TabIndex = 23;
            label2.Text = "-";
            // 
            // txtReferencia
            // 
            txtReferencia.BackColor = Color.Silver;
            txtReferencia.BorderColorFocused = Color.Silver;
            txtReferencia.BorderColorIdle = Color.Silver;
            txtReferencia.BorderColorMouseHover = Color.Silver;
            txtReferencia.BorderThickness = 3;
            txtReferencia.Cursor = Cursors.IBeam;
            txtReferencia.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtReferencia.ForeColor = Color.Black;
            txtReferencia.isPassword = false;
            txtReferencia.Location = new Point(202, 28);
            txtReferencia.Margin = new Padding(4);
            txtReferencia.Name = "txtReferencia";
            txtReferencia.Size = new Size(366, 30);
            txtReferencia.TabIndex = 45;
            txtReferencia.TextAlign = HorizontalAlignment.Left;
            // 
            // txtArchivo
            // 
            txtArchivo.BackColor = Color.Silver;
            txtArchivo.BorderColorFocused = Color.Silver;
            txtArchivo.BorderColorIdle = Color.Silver;
            txtArchivo.BorderColorMouseHover = Color.Silver;
            txtArchivo.BorderThickness = 3;
            txtArchivo.Cursor = Cursors.IBeam;
            txtArchivo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtArchivo.ForeColor = Color.Black;
            txtArchivo.isPassword = false;
            txtArchivo.Location = new Point(202, 104);
            txtArchivo.Margin = new Padding(4);
            txtArchivo.Name = "txtArchivo";
            txtArchivo.Size = new Size(366, 30);
            txtArchivo.TabIndex = 46;
            txtArchivo.TextAlign = HorizontalAlignment.Left;
            // 
            // bunifuDragControl1
            // 
            bunifuDragControl1.Fixed = true;
            bunifuDragControl1.Horizontal = true;
            bunifuDragControl1.TargetControl = this;
            bunifuDragControl1.Vertical = true;
            // 
            // dtpInicio
            // 
            dtpInicio.BackColor = Color.Silver;
            dtpInicio.BorderRadius = 0;
            dtpInicio.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dtpInicio.ForeColor = Color.Black;
            dtpInicio.Format = DateTimePickerFormat.Short;
            dtpInicio.FormatCustom = null;
            dtpInicio.Location = new Point(202, 66);
            dtpInicio.Margin = new Padding(4);
            dtpInicio.Name = "dtpInicio";
            dtpInicio.Size = new Size(169, 30);
            dtpInicio.TabIndex = 47;
            dtpInicio.Value = new DateTime(2018, 12, 20, 15, 1, 58, 671);
            // 
            // dtpFinal
            // 
            dtpFinal.BackColor = Color.Silver;
            dtpFinal.BorderRadius = 0;
            dtpFinal.Font = new Font("Century Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dtpFinal.ForeColor = Color.Black;
            dtpFinal.Format = DateTimePickerFormat.Short;
            dtpFinal.FormatCustom = null;
            dtpFinal.Location = new Point(398, 66);
            dtpFinal.Margin = new Padding(4);
            dtpFinal.Name = "dtpFinal";
            dtpFinal.Size = new Size(170, 30);
            dtpFinal.TabIndex = 48;
            dtpFinal.Value = new DateTime(2018, 12, 20, 15, 1, 58, 671);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(rbReferencia);
            groupBox1.Controls.Add(dtpFinal);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(rbFecha);
            groupBox1.Controls.Add(dtpInicio);
            groupBox1.Controls.Add(rbArchivo);
            groupBox1.Controls.Add(txtArchivo);
            groupBox1.Controls.Add(txtReferencia);
            groupBox1.Font = new Font("Century Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(18, 88);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(609, 150);
            groupBox1.TabIndex = 49;
            groupBox1.TabStop = false;
            groupBox1.Text = "Filtros de Búsqueda";
            // 
            // lblTotal
            // 
            lblTotal.AutoSize = true;
            lblTotal.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblTotal.Location = new Point(36, 271);
            lblTotal.Name = "lblTotal";
            lblTotal.Size = new Size(45, 16);
            lblTotal.TabIndex = 50;
            lblTotal.Text = "Total de Archivos: ";
            // 
            // btnErrores
            // 
            btnErrores.BackColor = Color.White;
            btnErrores.FlatAppearance.BorderColor = Color.FromArgb(0, 112, 179);
            btnErrores.FlatStyle = FlatStyle.Flat;
            btnErrores.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnErrores.ForeColor = Color.Black;
            btnErrores.Location = new Point(484, 28);
            btnErrores.Name = "btnErrores";
            btnErrores.Size = new Size(143, 29);
            btnErrores.TabIndex = 51;
            btnErrores.Text = "Ver Errores";
            btnErrores.UseVisualStyleBackColor = false;
            btnErrores.Click += new EventHandler(btnErrores_Click);
            // 
            // FrmExcel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(648, 623);
            Controls.Add(btnErrores);
            Controls.Add(lblTotal);
            Controls.Add(groupBox1);
            Controls.Add(dgvReporte);
            Controls.Add(btnBuscar);
            Controls.Add(btnExportar);
            Controls.Add(label1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "FrmExcel";
            Text = "Reportes de Timbrado";
            Load += new EventHandler(FrmExcel_Load);
            ((ISupportInitialize)dgvReporte).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
