/*
 * Lets the user pick one row of a table the caller supplies. The caller fills the grid and title
 * with setActualziarGrid, shows the form modally, then reads getIdBusqueda.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// Picker over a search result: setActualziarGrid fills it, a double click on a row chooses it
    /// and getIdBusqueda answers that row's first column (0 when nothing was chosen).
    /// </summary>
    public class frmResultadoConsulta : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Stays 0 until a row is double-clicked, so closing the window any other way reads as no
        /// choice.
        /// </summary>
        private int idBusqueda = 0;

        public frmResultadoConsulta()
        {
            InitializeComponent();
        }

        public void setActualziarGrid(DataTable dtResultados, string titulo)
        {
            dgvResultados.DataSource = dtResultados;
            this.Text = titulo;
        }

        public int getIdBusqueda()
        {
            return idBusqueda;
        }

        private void dgvResultados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on a column header has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                // The first column must convert to an int; for example, a cell holding 42 makes
                // getIdBusqueda answer 42.
                idBusqueda = Convert.ToInt32(dgvResultados.Rows[e.RowIndex].Cells[0].Value);
                this.Close();
            }
        }

        #region Designer

        private MetroFramework.Controls.MetroGrid dgvResultados;

        private void InitializeComponent()
        {
            this.dgvResultados = new MetroFramework.Controls.MetroGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResultados)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvResultados
            // 
            this.dgvResultados.AllowUserToAddRows = false;
            this.dgvResultados.AllowUserToDeleteRows = false;
            this.dgvResultados.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvResultados.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResultados.Location = new System.Drawing.Point(20, 70);
            this.dgvResultados.Name = "dgvResultados";
            this.dgvResultados.ReadOnly = true;
            this.dgvResultados.RowHeadersVisible = false;
            this.dgvResultados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvResultados.Size = new System.Drawing.Size(560, 310);
            this.dgvResultados.TabIndex = 0;
            this.dgvResultados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResultados_CellDoubleClick);
            // 
            // frmResultadoConsulta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.dgvResultados);
            this.Name = "frmResultadoConsulta";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
