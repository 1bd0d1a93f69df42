/*
 * Builds the log in two steps. It first reads the distinct non-empty database names from
 * CFDi_Parametros over the default connection. Then it opens one connection per name, reads every
 * row of CFDI_Cancelacion there and merges those rows into one table. Databases with no rows are
 * skipped. An exception stops the gathering and shows its message, and the grid still binds to
 * whatever was merged before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// The cancellation log: the rows of CFDI_Cancelacion, which frmCancelarBD writes in each
    /// payroll database named by CFDi_Parametros.BaseDatos.
    /// </summary>
    public class frmBitacora : MetroFramework.Forms.MetroForm
    {
        clsFunciones objFunciones = new clsFunciones();
        clsFuncionesConexionSQL objConexionSQL = new clsFuncionesConexionSQL();
        /// <summary>
        /// Reassigned for each database, and each connection is closed right after its query.
        /// </summary>
        SqlConnection conexion = new SqlConnection();
        DataTable dtBitacora;

        public frmBitacora()
        {
            InitializeComponent();
        }

        private void frmBitacora_Load(object sender, EventArgs e)
        {
            DataTable dtBases;
            DataTable dtCancelaciones;
            // Created before the try so the grid and count can bind to it even when the first
            // query fails; in that case it has zero rows.
            dtBitacora = new DataTable();
            try
            {
                conexion = objConexionSQL.doConexionSQL();
                dtBases = objFunciones.getSelectQueryBusquedaGrid("[CFDi_Parametros]", "DISTINCT [BaseDatos]", "[BaseDatos] != ''", conexion);
                // Closed before the loop, which opens its own connection per database name.
                objConexionSQL.doCerrarConexionSQL(conexion);

                // The helpers answer null when there are no rows.
                if (dtBases != null)
                {
                    foreach (DataRow dr in dtBases.Rows)
                    {
                        conexion = objConexionSQL.doConexionSQL(dr["BaseDatos"].ToString());
                        dtCancelaciones = objFunciones.getSelectQueryBusquedaUnion("SELECT * FROM [CFDI_Cancelacion]", conexion);
                        objConexionSQL.doCerrarConexionSQL(conexion);
                        if (dtCancelaciones != null)
                        {
                            // The first Merge gives dtBitacora its columns. A later database with
                            // extra columns adds them, and rows from databases lacking a column
                            // leave it empty.
                            dtBitacora.Merge(dtCancelaciones);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message, "Bitácora de Cancelación", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            dgvBitacora.DataSource = dtBitacora;
            // Counts the merged rows; for example, 3 rows from one database and 2 from another
            // give "5 cancelaciones".
            lblNumero.Text = dtBitacora.Rows.Count.ToString() + " cancelaciones";
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer

        private MetroFramework.Controls.MetroGrid dgvBitacora;
        private MetroFramework.Controls.MetroLabel lblNumero;
        private MetroFramework.Controls.MetroButton btnCerrar;

        private void InitializeComponent()
        {
            this.dgvBitacora = new MetroFramework.Controls.MetroGrid();
            this.lblNumero = new MetroFramework.Controls.MetroLabel();
            this.btnCerrar = new MetroFramework.Controls.MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBitacora)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBitacora
            // 
            this.dgvBitacora.AllowUserToAddRows = false;
            this.dgvBitacora.AllowUserToDeleteRows = false;
            this.dgvBitacora.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvBitacora.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvBitacora.Location = new System.Drawing.Point(20, 70);
            this.dgvBitacora.Name = "dgvBitacora";
            this.dgvBitacora.ReadOnly = true;
            this.dgvBitacora.RowHeadersVisible = false;
            this.dgvBitacora.Size = new System.Drawing.Size(860, 380);
            this.dgvBitacora.TabIndex = 0;
            // 
            // lblNumero
            // 
            this.lblNumero.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblNumero.Location = new System.Drawing.Point(20, 460);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(300, 23);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCerrar.Location = new System.Drawing.Point(780, 460);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(100, 25);
            this.btnCerrar.TabIndex = 1;
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.UseSelectable = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // frmBitacora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dgvBitacora);
            this.Controls.Add(this.lblNumero);
            this.Controls.Add(this.btnCerrar);
            this.Name = "frmBitacora";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bitácora de Cancelación";
            this.Load += new System.EventHandler(this.frmBitacora_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBitacora)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
