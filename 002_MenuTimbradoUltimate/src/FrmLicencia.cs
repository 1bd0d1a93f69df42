/*
 * Collects a license string typed by the user, decrypts it with a fixed key and checks it before
 * the program goes on. The decrypted text must split on '|' into eight fields. Field 1 must be
 * "MenuTimbradoUltimate", field 0 must match the RFCEMISOR value read from the FoxPro
 * configuracion table at the INI path, and field 6 holds the expiry date. A current license is
 * inserted or updated in the configuracional table, depending on the mode given to the
 * constructor, and its RFC is saved to user settings before the form closes. The exit button also
 * depends on that mode.
 */
using Bunifu.Framework.UI;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace MenuTimbradoUltimate
{
    /// <summary>
    /// TipoLicenciaLocal and fechaLicencia are public, so the result of the check can still be read
    /// after the form closes.
    /// </summary>
    public class FrmLicencia : Form
    {
        IContainer components = null;
        private BunifuMetroTextbox txtLicencia;
        private PictureBox pictureBox1;
        private Button btnAceptar;
        private clsFunciones objFunciones;
        private clsFuncionesSQL objSql;
        private clsFuncionesFoxPro objFox;
        private clsAdministradorINI objIni;
        /// <summary>
        /// Mode: 0 inserts a new configuracional row and 1 updates row id. With any other value a
        /// valid license is neither stored nor closes the form.
        /// </summary>
        private int TipoLicencia;
        /// <summary>
        /// Result of the last check: 0 means wrong product or RFC, 1 means both matched but the
        /// date has passed, and 2 means both matched and the license is current.
        /// </summary>
        public int TipoLicenciaLocal;
        private int id;
        private Label label1;
        private Panel panel1;
        private bool licenciaValida;
        private string licencia;
        private string key;
        public string fechaLicencia;
        private BunifuDragControl bunifuDragControl1;
        private string rfcEmpresa;
        private Button btnSalir;
        private SqlConnection conexion;

        /// <summary>
        /// Sets the mode and the row to update. rfcEmpresa stays unset on this path.
        /// </summary>
        public FrmLicencia(int lic, int idlic)
        {
            objFunciones = new clsFunciones();
            objSql = new clsFuncionesSQL();
            objFox = new clsFuncionesFoxPro();
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\MenuTimbradoUltimate.ini");
            TipoLicenciaLocal = 0;
            licenciaValida = false;
            key = "YOUR_LICENSE_KEY";
            InitializeComponent();
            id = idlic;
            TipoLicencia = lic;
        }

        /// <summary>
        /// Leaves TipoLicencia and id at 0, so an accepted license is inserted as a new row.
        /// </summary>
        public FrmLicencia()
        {
            objFunciones = new clsFunciones();
            objSql = new clsFuncionesSQL();
            objFox = new clsFuncionesFoxPro();
            objIni = new clsAdministradorINI(Path.GetDirectoryName(Application.ExecutablePath) + @"\MenuTimbradoUltimate.ini");
            TipoLicenciaLocal = 0;
            licenciaValida = false;
            key = "YOUR_LICENSE_KEY";
            InitializeComponent();
            rfcEmpresa = objFox.getSelectQueryString("configuracion", "RFCEMISOR", "", objIni.IniReadValue("Ubicacion", "pathempresa")).Trim();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Only exactly empty text is caught here. Whitespace-only input goes on to decryption.
            if (this.txtLicencia.Text.Equals(""))
            {
                this.objFunciones.LicenciaValida = false;
                MessageBox.Show("La licencia parece no ser válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Cleared first so that every rejection path leaves the flag false.
            this.objFunciones.LicenciaValida = false;
            try
            {
                // A decryption failure goes to the catch block and is reported as invalid with the
                // Hand icon.
                this.licencia = clsStringCipher.Decrypt(this.txtLicencia.Text.Trim(), this.key);
                string[] array = this.licencia.Split(new char[]
                {
                    '|'
                });
                // Eight fields means exactly seven '|' separators. Any other count is rejected
                // without throwing.
                if (!array.Length.Equals(8))
                {
                    MessageBox.Show("La licencia parece no ser válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    this.fechaLicencia = array[6];
                    // When the culture is not day-first, a field of the form DD/MM/YYYY becomes
                    // DD-MM-YYYY, is split, and is rebuilt as MM/DD/YYYY so that
                    // Convert.ToDateTime reads it correctly. fechaLicencia keeps this reordered
                    // form.
                    if (shortDatePattern != "dd/MM/yyyy" && shortDatePattern != "d/MM/yyyy")
                    {
                        this.fechaLicencia = array[6].Replace('/', '-');
                        string[] array2 = this.fechaLicencia.Split(new char[]
                        {
                            '-'
                        });
                        this.fechaLicencia = array2[1] + "/" + array2[0] + "/" + array2[2];
                    }
                    string text = array[1].ToString().Trim();
                    string text2 = array[0].ToString().Trim();
                    // Parsing uses the current culture. A malformed date throws into the catch
                    // block.
                    DateTime value = Convert.ToDateTime(this.fechaLicencia);
                    // The RFC is read again on each click. Both sides are trimmed before they are
                    // compared.
                    string text3 = objFox.getSelectQueryString("configuracion", "RFCEMISOR", "", objIni.IniReadValue("Ubicacion", "pathempresa")).Trim();

                    if (text.Equals("MenuTimbradoUltimate"))
                    {
                        if (text2.Equals(text3))
                        {
                            // The comparison is inclusive: a license that expires today still
                            // gives state 2.
                            if (value >= DateTime.Now.Date)
                            {
                                this.TipoLicenciaLocal = 2;
                            }
                            else
                            {
                                this.TipoLicenciaLocal = 1;
                            }
                        }
                        else
                        {
                            this.TipoLicenciaLocal = 0;
                        }
                    }
                    else
                    {
                        this.TipoLicenciaLocal = 0;
                    }
                    // Only state 2 goes on. An expired license gets the same invalid message as a
                    // wrong one.
                    if (this.TipoLicenciaLocal.Equals(2))
                    {
                        if (this.TipoLicencia.Equals(0))
                        {
                            // The finally block closes this connection.
                            this.conexion = this.objSql.doConexionSQL();
                            this.objFunciones.FechaVencimientoLicencia = this.fechaLicencia.ToString();
                            this.objFunciones.LicenciaValida = true;
                            string nombreTabla = "configuracional";
                            string Campos = "text, nombre, tipo, fechaactivado, activado";
                            // Single quotes are doubled so the license text cannot end the SQL
                            // string literal early.
                            string Valores = "'" + txtLicencia.Text.Replace("'", "''") + "'";
                            this.objFunciones.setInsertQuery(nombreTabla, Campos, Valores, this.conexion);
                            // The RFC from field 0 is saved to the user settings right after the
                            // row is written.
                            MenuTimbradoUltimate.Properties.Settings.Default.rfcLicencia = text2;
                            MenuTimbradoUltimate.Properties.Settings.Default.Save();
                            MessageBox.Show("La licencia se activo correctamente!\r\nPor favor espere mientras se inicia el programa", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Close();
                        }
                        else
                        {
                            if (this.TipoLicencia.Equals(1))
                            {
                                this.conexion = this.objSql.doConexionSQL();
                                this.objFunciones.FechaVencimientoLicencia = this.fechaLicencia.ToString();
                                this.objFunciones.LicenciaValida = true;
                                string nombreTablal = "configuracional";
                                string valoresl = "text ='" + this.txtLicencia.Text.Replace("'", "''") + "'";
                                // Uses the id passed to the two-argument constructor.
                                string condicionesl = "WHERE id=" + this.id.ToString();
                                this.objFunciones.setUpdateQuery(nombreTablal, valoresl, condicionesl, this.conexion);
                                MenuTimbradoUltimate.Properties.Settings.Default.rfcLicencia = text2;
                                MenuTimbradoUltimate.Properties.Settings.Default.Save();
                                MessageBox.Show("La licencia se activo correctamente!\r\nPor favor espere mientras se inicia el programa", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Close();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("La licencia parece no ser válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception)
            {
                this.objFunciones.LicenciaValida = false;
                MessageBox.Show("La licencia parece no ser válida!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Closes only a connection that is currently open. The conexion field keeps its
                // reference between clicks.
                if (this.conexion != null && this.conexion.State == System.Data.ConnectionState.Open)
                {
                    this.conexion.Close();
                    this.conexion.Dispose();
                }
            }
        }

        /// <summary>
        /// In mode 1 only this form closes. In any other mode the whole application ends.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            if (this.TipoLicencia.Equals(1))
            {
                this.Close();
            }
            else
            {
                Application.Exit();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose (disposing);
        }
        
        /// <summary>
        /// Builds the borderless layout with a white panel on a blue background. bunifuDragControl1
        /// targets panel1, so the window can be moved by dragging the panel even though it has no
        /// title bar or control box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLicencia));
            this.txtLicencia = new BunifuMetroTextbox();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnAceptar = new Button();
            this.panel1 = new Panel();
            this.btnSalir = new Button();
            this.bunifuDragControl1 = new BunifuDragControl(this.components);
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.panel1.SuspendLayout();
            base.SuspendLayout();

            this.txtLicencia.BackColor = Color.Silver;
            this.txtLicencia.BorderColorFocused = Color.Silver;
            this.txtLicencia.BorderColorIdle = Color.Silver;
            this.txtLicencia.BorderColorMouseHover = Color.Silver;
            this.txtLicencia.BorderThickness = 3;
            this.txtLicencia.Cursor = Cursors.IBeam;
            this.txtLicencia.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtLicencia.ForeColor = Color.Black;
            this.txtLicencia.isPassword = false;
            this.txtLicencia.Location = new Point(120, 74);
            this.txtLicencia.Margin = new Padding(4);
            this.txtLicencia.Name = "txtLicencia";
            this.txtLicencia.Size = new Size(503, 30);
            this.txtLicencia.TabIndex = 46;
            this.txtLicencia.TextAlign = HorizontalAlignment.Left;

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 18f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(22, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(196, 29);
            this.label1.TabIndex = 47;
            this.label1.Text = "Ingrese su Licencia";

            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(77, 76);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(24, 24);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;

            this.btnAceptar.FlatAppearance.BorderColor = Color.FromArgb(0, 112, 179);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Location = new Point(548, 133);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 49;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);

            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.btnSalir);
            this.panel1.Controls.Add(this.txtLicencia);
            this.panel1.Controls.Add(this.btnAceptar);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(672, 172);
            this.panel1.TabIndex = 50;

            this.btnSalir.FlatAppearance.BorderColor = Color.White;
            this.btnSalir.FlatStyle = FlatStyle.Flat;
            this.btnSalir.Font = new Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSalir.Location = new Point(645, 3);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(19, 30);
            this.btnSalir.TabIndex = 50;
            this.btnSalir.Text = "x";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new EventHandler(this.btnSalir_Click);

            this.bunifuDragControl1.Fixed = true;
            this.bunifuDragControl1.Horizontal = true;
            this.bunifuDragControl1.TargetControl = this.panel1;
            this.bunifuDragControl1.Vertical = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 112, 179);
            base.ClientSize = new Size(699, 197);
            this.ControlBox = false;
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "FrmLicencia";
            this.Text = "MenuTimbradoUltimate";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
