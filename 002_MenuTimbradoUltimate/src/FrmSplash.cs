using System;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MenuTimbradoUltimate
{
    /// <summary>
    /// Pantalla de inicio: prepara la base de datos, valida la licencia (o abre FrmLicencia) y abre
    /// FrmExcel; el programa termina cuando éste se cierra.
    /// </summary>
    public class FrmSplash : Form
    {
        private Label label1;
        private Label lblCargando;
        private clsFunciones objFunciones;
        private clsFuncionesSQL objSql;
        private clsAdministradorINI objIni;

        public FrmSplash()
        {
            objFunciones = new clsFunciones();
            objSql = new clsFuncionesSQL();
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\INIs\Config.ini");
            InitializeComponent();
        }

        private void FrmSplash_Shown(object sender, EventArgs e)
        {
            Refresh();
            // La base de datos es la que abre doConexionSQL: [servidor] port de Config.ini.
            objFunciones.ValidacionBaseDatos(objIni.IniReadValue("servidor", "port"));

            string licencia;
            using (SqlConnection conexion = objSql.doConexionSQL())
                licencia = objFunciones.ValidarLicencia(Properties.Settings.Default.rfcLicencia, conexion);

            // "2|n" vigente; "1|n" vencida (se reemplaza la fila n); "0" sin licencia.
            string[] arrLicencia = licencia.Split('|');
            if (arrLicencia[0].Equals("2"))
            {
                AbrirReportes();
                return;
            }
            FrmLicencia frmLicencia = arrLicencia[0].Equals("1") ? new FrmLicencia(1, Convert.ToInt32(arrLicencia[1])) : new FrmLicencia();
            // Sin ShowDialog, para que Application.Exit (la X de FrmLicencia) termine el ciclo
            // principal; si se cierra sin licencia vigente, el programa termina.
            frmLicencia.FormClosed += (s, a) => { if (frmLicencia.TipoLicenciaLocal == 2) AbrirReportes(); else Close(); };
            frmLicencia.Show();
        }

        private void AbrirReportes()
        {
            Hide();
            FrmExcel frmExcel = new FrmExcel();
            frmExcel.FormClosed += (s, a) => Close();
            frmExcel.Show();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lblCargando = new Label();
            base.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(22, 23);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "MenuTimbradoUltimate";

            this.lblCargando.AutoSize = true;
            this.lblCargando.ForeColor = Color.White;
            this.lblCargando.Location = new Point(25, 70);
            this.lblCargando.Name = "lblCargando";
            this.lblCargando.TabIndex = 1;
            this.lblCargando.Text = "Cargando, por favor espere...";

            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 112, 179);
            base.ClientSize = new Size(400, 110);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lblCargando);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "FrmSplash";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MenuTimbradoUltimate";
            base.Shown += new EventHandler(this.FrmSplash_Shown);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
