/*
 * Dialog that saves one e-mail address for an RFC: the constructors fill the name and RFC labels
 * and, when given, the current address; Guardar hands the trimmed text to Query_InsertCorreo, sets
 * cambioRealizado and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Stores the e-mail address of one receipt's RFC. frmXML opens it with the stored address to
    /// change it, or without one to add it, and reads cambioRealizado once it closes.
    /// </summary>
    public class frmCorreo : Form
    {
        /// <summary>
        /// Stays false if the dialog is closed any way other than Guardar; it turns true once the
        /// address has been passed on, even an empty one.
        /// </summary>
        public bool cambioRealizado = false;
        private Metodos_Conexion ObjMetodos_Conexion = new Metodos_Conexion();
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblNombre;
        private Label lblRFC;
        private TextBox txtCorreo;
        private Button btnGuardar;

        public frmCorreo(string nombre, string rfc)
        {
            InitializeComponent();
            lblNombre.Text = nombre;
            lblRFC.Text = rfc;
        }

        public frmCorreo(string nombre, string rfc, string correo) : this(nombre, rfc)
        {
            // The chained constructor runs first, so txtCorreo already exists when it is filled
            // here.
            txtCorreo.Text = correo;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // PA_INSERT_CORREO updates the RFC's address when it has one and inserts it otherwise.
            ObjMetodos_Conexion.Query_InsertCorreo(lblRFC.Text, txtCorreo.Text.Trim());
            cambioRealizado = true;
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lblNombre = new Label();
            this.lblRFC = new Label();
            this.txtCorreo = new TextBox();
            this.btnGuardar = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new Point(15, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Nombre";
            // 
            // lblNombre
            // 
            this.lblNombre.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblNombre.Location = new Point(100, 15);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new Size(370, 22);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 12F);
            this.label2.Location = new Point(15, 50);
            this.label2.Name = "label2";
            this.label2.Text = "RFC";
            // 
            // lblRFC
            // 
            this.lblRFC.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblRFC.Location = new Point(100, 50);
            this.lblRFC.Name = "lblRFC";
            this.lblRFC.Size = new Size(370, 22);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 12F);
            this.label3.Location = new Point(15, 88);
            this.label3.Name = "label3";
            this.label3.Text = "Correo";
            // 
            // txtCorreo
            // 
            this.txtCorreo.Font = new Font("Microsoft Sans Serif", 12F);
            this.txtCorreo.Location = new Point(100, 85);
            this.txtCorreo.Name = "txtCorreo";
            this.txtCorreo.Size = new Size(370, 26);
            this.txtCorreo.TabIndex = 0;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Font = new Font("Microsoft Sans Serif", 12F);
            this.btnGuardar.Image = ConvertGARRELIN.Properties.Resources.aceptar;
            this.btnGuardar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnGuardar.Location = new Point(360, 125);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new Size(110, 35);
            this.btnGuardar.TabIndex = 1;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextAlign = ContentAlignment.MiddleRight;
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // frmCorreo
            // 
            this.AcceptButton = this.btnGuardar;
            this.ClientSize = new Size(490, 175);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblRFC);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCorreo);
            this.Controls.Add(this.btnGuardar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCorreo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Correo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
