/*
 * This start form fills four text boxes from the saved connection when it loads, and saves the
 * connection and prepares the database on request. Each screen button first calls LicenciaVigente,
 * which checks the typed RFC through the licence connection. Only when that check passes does the
 * button build the screen from the folder and company id typed on the form, show it modally and
 * dispose it. The screens get copies of these values, so edits made after a screen opens do not
 * reach it.
 */
using System;
using System.Windows.Forms;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// Start of the program: the SQL Server connection kept in DBConfigs.config, the company (RFC,
    /// folder and id) and one button per screen. Each screen opens only while the company's RFC
    /// has a licence in force.
    /// </summary>
    public class frmAccesoSistema : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Shared by every licence check. Its estatusError and mensajeError are read right after
        /// SELECT_Licencia to extend the warning.
        /// </summary>
        clsFunciones objFunciones = new clsFunciones();
        /// <summary>
        /// Reads and writes the connection file and opens the licence connection.
        /// </summary>
        clsFuncionesConexionSQL objConexionSQL = new clsFuncionesConexionSQL();

        public frmAccesoSistema()
        {
            InitializeComponent();
        }

        private void frmAccesoSistema_Load(object sender, EventArgs e)
        {
            // The values come back as {server, password, user, database}; all null when
            // DBConfigs.config does not exist yet.
            String[] credenciales = objConexionSQL.getParamentrosConexionValores();
            txtServidor.Text = credenciales[0];
            txtContrasena.Text = credenciales[1];
            txtUsuario.Text = credenciales[2];
            txtBaseDatos.Text = credenciales[3];
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            ClsCrearBD crearBD = new ClsCrearBD();
            // The file is written before the database is prepared, so the connection stays saved
            // even when CrearBaseDatos fails. The password is the one value not trimmed, so spaces
            // around it are kept.
            objConexionSQL.GuardarArchivoAcceso(txtServidor.Text.Trim(), txtBaseDatos.Text.Trim(), txtUsuario.Text.Trim(), txtContrasena.Text);
            // Creates the database when it does not exist; mensajeError keeps the last failure.
            crearBD.CrearBaseDatos(txtContrasena.Text, txtUsuario.Text.Trim(), txtServidor.Text.Trim(), txtBaseDatos.Text.Trim());
            // A non-empty mensajeError only turns the confirmation into a warning; the saved
            // connection is not undone.
            if (crearBD.mensajeError.Length > 0)
                MetroFramework.MetroMessageBox.Show(this, "Conexión guardada. No se pudo preparar la base de datos: " + crearBD.mensajeError, "Acceso al Sistema", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MetroFramework.MetroMessageBox.Show(this, "Conexión guardada.", "Acceso al Sistema", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Asks SELECT_Licencia for the RFC typed on the form; while it answers false, says so and
        /// returns false.
        /// </summary>
        private bool LicenciaVigente()
        {
            // The RFC box upper-cases typed letters, and Trim removes surrounding spaces, so the
            // lookup gets the RFC in that form.
            if (objFunciones.SELECT_Licencia(txtRFC.Text.Trim(), objConexionSQL.doConexionLicenciaSQL()))
                return true;

            // The detail is appended only when estatusError is true. When the query simply finds
            // no licence, the message ends right after the RFC and its period.
            MetroFramework.MetroMessageBox.Show(this, "No hay una licencia vigente para el RFC " + txtRFC.Text.Trim() + "." + (objFunciones.estatusError ? " " + objFunciones.mensajeError : ""), "Licencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            if (!LicenciaVigente())
                return;

            // The id box ranges from 0 to 999999 with no decimals, so the int cast never
            // overflows, and 0 is passed on as is.
            frmConfiguracion configuracion = new frmConfiguracion((int)nudIdEmpresa.Value, txtRutaEmpresa.Text.Trim());
            configuracion.ShowDialog();
            // seCancelo is read before Dispose, while the form's state is still there.
            lblEstado.Text = configuracion.seCancelo() ? "Configuración cancelada." : "Configuración guardada.";
            configuracion.Dispose();
        }

        private void btnCancelarXML_Click(object sender, EventArgs e)
        {
            if (!LicenciaVigente())
                return;

            // frmCancelar takes the folder first and then the id, the reverse of
            // frmConfiguracion's arguments.
            frmCancelar cancelar = new frmCancelar(txtRutaEmpresa.Text.Trim(), (int)nudIdEmpresa.Value);
            cancelar.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is freed here.
            cancelar.Dispose();
        }

        private void btnCancelarBD_Click(object sender, EventArgs e)
        {
            if (!LicenciaVigente())
                return;

            frmCancelarBD cancelarBD = new frmCancelarBD(txtRutaEmpresa.Text.Trim(), (int)nudIdEmpresa.Value);
            cancelarBD.ShowDialog();
            cancelarBD.Dispose();
        }

        #region Designer

        private MetroFramework.Controls.MetroLabel lblServidor;
        private MetroFramework.Controls.MetroTextBox txtServidor;
        private MetroFramework.Controls.MetroLabel lblBaseDatos;
        private MetroFramework.Controls.MetroTextBox txtBaseDatos;
        private MetroFramework.Controls.MetroLabel lblUsuario;
        private MetroFramework.Controls.MetroTextBox txtUsuario;
        private MetroFramework.Controls.MetroLabel lblContrasena;
        private MetroFramework.Controls.MetroTextBox txtContrasena;
        private MetroFramework.Controls.MetroButton btnGuardar;
        private MetroFramework.Controls.MetroLabel lblRFC;
        private MetroFramework.Controls.MetroTextBox txtRFC;
        private MetroFramework.Controls.MetroLabel lblRutaEmpresa;
        private MetroFramework.Controls.MetroTextBox txtRutaEmpresa;
        private MetroFramework.Controls.MetroLabel lblIdEmpresa;
        /// <summary>
        /// Bounds the company id to 0 through 999999.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudIdEmpresa;
        private MetroFramework.Controls.MetroTile btnConfiguracion;
        private MetroFramework.Controls.MetroTile btnCancelarXML;
        private MetroFramework.Controls.MetroTile btnCancelarBD;
        private MetroFramework.Controls.MetroLabel lblEstado;

        private void InitializeComponent()
        {
            this.lblServidor = new MetroFramework.Controls.MetroLabel();
            this.txtServidor = new MetroFramework.Controls.MetroTextBox();
            this.lblBaseDatos = new MetroFramework.Controls.MetroLabel();
            this.txtBaseDatos = new MetroFramework.Controls.MetroTextBox();
            this.lblUsuario = new MetroFramework.Controls.MetroLabel();
            this.txtUsuario = new MetroFramework.Controls.MetroTextBox();
            this.lblContrasena = new MetroFramework.Controls.MetroLabel();
            this.txtContrasena = new MetroFramework.Controls.MetroTextBox();
            this.btnGuardar = new MetroFramework.Controls.MetroButton();
            this.lblRFC = new MetroFramework.Controls.MetroLabel();
            this.txtRFC = new MetroFramework.Controls.MetroTextBox();
            this.lblRutaEmpresa = new MetroFramework.Controls.MetroLabel();
            this.txtRutaEmpresa = new MetroFramework.Controls.MetroTextBox();
            this.lblIdEmpresa = new MetroFramework.Controls.MetroLabel();
            this.nudIdEmpresa = new System.Windows.Forms.NumericUpDown();
            this.btnConfiguracion = new MetroFramework.Controls.MetroTile();
            this.btnCancelarXML = new MetroFramework.Controls.MetroTile();
            this.btnCancelarBD = new MetroFramework.Controls.MetroTile();
            this.lblEstado = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.nudIdEmpresa)).BeginInit();
            this.SuspendLayout();
            // 
            // lblServidor
            // 
            this.lblServidor.Location = new System.Drawing.Point(20, 70);
            this.lblServidor.Name = "lblServidor";
            this.lblServidor.Size = new System.Drawing.Size(120, 23);
            this.lblServidor.Text = "Servidor SQL:";
            // 
            // txtServidor
            // 
            this.txtServidor.Location = new System.Drawing.Point(150, 70);
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(300, 23);
            this.txtServidor.TabIndex = 0;
            // 
            // lblBaseDatos
            // 
            this.lblBaseDatos.Location = new System.Drawing.Point(20, 100);
            this.lblBaseDatos.Name = "lblBaseDatos";
            this.lblBaseDatos.Size = new System.Drawing.Size(120, 23);
            this.lblBaseDatos.Text = "Base de datos:";
            // 
            // txtBaseDatos
            // 
            this.txtBaseDatos.Location = new System.Drawing.Point(150, 100);
            this.txtBaseDatos.Name = "txtBaseDatos";
            this.txtBaseDatos.Size = new System.Drawing.Size(300, 23);
            this.txtBaseDatos.TabIndex = 1;
            // 
            // lblUsuario
            // 
            this.lblUsuario.Location = new System.Drawing.Point(20, 130);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(120, 23);
            this.lblUsuario.Text = "Usuario:";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Location = new System.Drawing.Point(150, 130);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(300, 23);
            this.txtUsuario.TabIndex = 2;
            // 
            // lblContrasena
            // 
            this.lblContrasena.Location = new System.Drawing.Point(20, 160);
            this.lblContrasena.Name = "lblContrasena";
            this.lblContrasena.Size = new System.Drawing.Size(120, 23);
            this.lblContrasena.Text = "Contraseña:";
            // 
            // txtContrasena
            // 
            this.txtContrasena.Location = new System.Drawing.Point(150, 160);
            this.txtContrasena.Name = "txtContrasena";
            this.txtContrasena.PasswordChar = '*';
            this.txtContrasena.Size = new System.Drawing.Size(300, 23);
            this.txtContrasena.TabIndex = 3;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(460, 160);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(120, 23);
            this.btnGuardar.TabIndex = 4;
            this.btnGuardar.Text = "Guardar conexión";
            this.btnGuardar.UseSelectable = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // lblRFC
            // 
            this.lblRFC.Location = new System.Drawing.Point(20, 210);
            this.lblRFC.Name = "lblRFC";
            this.lblRFC.Size = new System.Drawing.Size(120, 23);
            this.lblRFC.Text = "RFC empresa:";
            // 
            // txtRFC
            // 
            this.txtRFC.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRFC.Location = new System.Drawing.Point(150, 210);
            this.txtRFC.Name = "txtRFC";
            this.txtRFC.Size = new System.Drawing.Size(300, 23);
            this.txtRFC.TabIndex = 5;
            // 
            // lblRutaEmpresa
            // 
            this.lblRutaEmpresa.Location = new System.Drawing.Point(20, 240);
            this.lblRutaEmpresa.Name = "lblRutaEmpresa";
            this.lblRutaEmpresa.Size = new System.Drawing.Size(120, 23);
            this.lblRutaEmpresa.Text = "Carpeta empresa:";
            // 
            // txtRutaEmpresa
            // 
            this.txtRutaEmpresa.Location = new System.Drawing.Point(150, 240);
            this.txtRutaEmpresa.Name = "txtRutaEmpresa";
            this.txtRutaEmpresa.Size = new System.Drawing.Size(430, 23);
            this.txtRutaEmpresa.TabIndex = 6;
            // 
            // lblIdEmpresa
            // 
            this.lblIdEmpresa.Location = new System.Drawing.Point(20, 270);
            this.lblIdEmpresa.Name = "lblIdEmpresa";
            this.lblIdEmpresa.Size = new System.Drawing.Size(120, 23);
            this.lblIdEmpresa.Text = "Id empresa:";
            // 
            // nudIdEmpresa
            // 
            this.nudIdEmpresa.Location = new System.Drawing.Point(150, 270);
            this.nudIdEmpresa.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudIdEmpresa.Name = "nudIdEmpresa";
            this.nudIdEmpresa.Size = new System.Drawing.Size(100, 23);
            this.nudIdEmpresa.TabIndex = 7;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Location = new System.Drawing.Point(20, 315);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(180, 60);
            this.btnConfiguracion.TabIndex = 8;
            this.btnConfiguracion.Text = "Configuración";
            this.btnConfiguracion.UseSelectable = true;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // btnCancelarXML
            // 
            this.btnCancelarXML.Location = new System.Drawing.Point(210, 315);
            this.btnCancelarXML.Name = "btnCancelarXML";
            this.btnCancelarXML.Size = new System.Drawing.Size(180, 60);
            this.btnCancelarXML.TabIndex = 9;
            this.btnCancelarXML.Text = "Cancelar desde XML";
            this.btnCancelarXML.UseSelectable = true;
            this.btnCancelarXML.Click += new System.EventHandler(this.btnCancelarXML_Click);
            // 
            // btnCancelarBD
            // 
            this.btnCancelarBD.Location = new System.Drawing.Point(400, 315);
            this.btnCancelarBD.Name = "btnCancelarBD";
            this.btnCancelarBD.Size = new System.Drawing.Size(180, 60);
            this.btnCancelarBD.TabIndex = 10;
            this.btnCancelarBD.Text = "Cancelar desde BD";
            this.btnCancelarBD.UseSelectable = true;
            this.btnCancelarBD.Click += new System.EventHandler(this.btnCancelarBD_Click);
            // 
            // lblEstado
            // 
            this.lblEstado.Location = new System.Drawing.Point(20, 385);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(560, 23);
            // 
            // frmAccesoSistema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.lblServidor);
            this.Controls.Add(this.txtServidor);
            this.Controls.Add(this.lblBaseDatos);
            this.Controls.Add(this.txtBaseDatos);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtUsuario);
            this.Controls.Add(this.lblContrasena);
            this.Controls.Add(this.txtContrasena);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.lblRFC);
            this.Controls.Add(this.txtRFC);
            this.Controls.Add(this.lblRutaEmpresa);
            this.Controls.Add(this.txtRutaEmpresa);
            this.Controls.Add(this.lblIdEmpresa);
            this.Controls.Add(this.nudIdEmpresa);
            this.Controls.Add(this.btnConfiguracion);
            this.Controls.Add(this.btnCancelarXML);
            this.Controls.Add(this.btnCancelarBD);
            this.Controls.Add(this.lblEstado);
            this.MaximizeBox = false;
            this.Name = "frmAccesoSistema";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cancelar Recibos de Nómina - Acceso al Sistema";
            this.Load += new System.EventHandler(this.frmAccesoSistema_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudIdEmpresa)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
