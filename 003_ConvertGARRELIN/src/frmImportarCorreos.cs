/*
 * Reads RFC and address pairs from a workbook the user picks and saves each pair through
 * Query_InsertCorreo, one row at a time. The button only opens the file dialog; importarArchivo
 * does the reading, counting and result messages.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Stores the e-mail addresses of an Excel file: RFC in column A, address in column B, titles in
    /// row 1. frmXML reads cambioRealizado once it closes.
    /// </summary>
    public class frmImportarCorreos : Form
    {
        public bool cambioRealizado = false;
        private Metodos_Conexion ObjMetodos_Conexion = new Metodos_Conexion();
        private OpenFileDialog dlAbrir = new OpenFileDialog();
        private Label label1;
        private Label lblResultado;
        private Button btnImportar;

        public frmImportarCorreos()
        {
            InitializeComponent();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            dlAbrir.Filter = "Excel (*.xlsx)|*.xlsx";
            if (dlAbrir.ShowDialog() == DialogResult.OK)
            {
                importarArchivo(dlAbrir.FileName);
            }
        }

        private void importarArchivo(string ruta)
        {
            this.Cursor = Cursors.WaitCursor;
            int cantidad = 0;
            try
            {
                using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(ruta)))
                {
                    // Only the sheet at index 1 is read; any other sheet in the workbook is
                    // ignored.
                    ExcelWorksheet hoja = excelPackage.Workbook.Worksheets[1];
                    // Row 1 holds the titles, so the addresses start at row 2. Rows without an RFC
                    // or an address are left out.
                    for (int i = 2; hoja.Dimension != null && i <= hoja.Dimension.End.Row; i++)
                    {
                        // Convert.ToString gives an empty string for an empty (null) cell, so Trim
                        // does not throw and the blank check below skips the row.
                        string rfc = Convert.ToString(hoja.Cells[i, 1].Value).Trim();
                        string correo = Convert.ToString(hoja.Cells[i, 2].Value).Trim();
                        if (rfc != "" && correo != "")
                        {
                            ObjMetodos_Conexion.Query_InsertCorreo(rfc, correo);
                            cantidad++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error partway through ends the import at that row. Rows saved before it stay
                // saved and counted, and the summary below is still shown.
                MessageBox.Show("¡Atención no se pudo leer el archivo.! " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // True only if at least one row was saved. For example, a file whose data rows all
            // lack an address leaves it false and reports 0.
            if (cantidad > 0)
                cambioRealizado = true;
            lblResultado.Text = "Correos guardados: " + cantidad;
            this.Cursor = Cursors.Arrow;
            MessageBox.Show("Se guardaron " + cantidad + " correos.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblResultado = new Label();
            this.btnImportar = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(460, 50);
            this.label1.Text = "Archivo de Excel (.xlsx): RFC en la columna A y correo en la columna B, títulos en la fila 1.";
            // 
            // lblResultado
            // 
            this.lblResultado.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblResultado.Location = new Point(15, 80);
            this.lblResultado.Name = "lblResultado";
            this.lblResultado.Size = new Size(300, 25);
            // 
            // btnImportar
            // 
            this.btnImportar.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnImportar.Image = ConvertGARRELIN.Properties.Resources.excel;
            this.btnImportar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnImportar.Location = new Point(335, 75);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new Size(140, 35);
            this.btnImportar.TabIndex = 0;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextAlign = ContentAlignment.MiddleRight;
            this.btnImportar.Click += new EventHandler(this.btnImportar_Click);
            // 
            // frmImportarCorreos
            // 
            this.ClientSize = new Size(490, 125);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblResultado);
            this.Controls.Add(this.btnImportar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportarCorreos";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Importar Correos";
            this.ResumeLayout(false);
        }
    }
}
