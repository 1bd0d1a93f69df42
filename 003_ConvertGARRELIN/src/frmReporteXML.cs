/*
 * Builds a fixed-width text version of each payroll receipt for both the preview box and the mail
 * bodies, so textoRecibo is shared by both paths. On Load the optional logo comes from the
 * settings row and the receipts are joined with dashed separators. enviarCorreo sets up one SMTP
 * client from that row and sends one message per receipt with its XML file attached, then shows
 * how many went out.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace ConvertGARRELIN
{
    /// <summary>
    /// Previews the receipts ticked in frmXML (ShowDialog) or e-mails them (enviarCorreo). The
    /// logo and the mail account come from the settings row of QueryData_XMLRuta: column 2 the
    /// server, 3 the port, 4 the address, 5 its password and 6 the logo file.
    /// </summary>
    public class frmReporteXML : Form
    {
        /// <summary>
        /// Kept in the order given; the preview and the sending both walk the receipts in this
        /// order.
        /// </summary>
        private CfdiXmlReader[] xmls;
        private bool conLogo;
        private Metodos_Conexion ObjMetodos_Conexion = new Metodos_Conexion();
        public Label lblTitulo;
        private PictureBox pbLogo;
        private TextBox txtVista;

        public frmReporteXML(CfdiXmlReader[] xmls, bool conLogo)
        {
            InitializeComponent();
            this.xmls = xmls;
            this.conLogo = conLogo;
        }

        private void frmReporteXML_Load(object sender, EventArgs e)
        {
            if (conLogo)
            {
                DataSet ds = ObjMetodos_Conexion.Query_SelectRutaXML("QueryData_XMLRuta", 1);
                // With no settings row the logo box just stays empty.
                if (ds.Tables[0].Rows.Count != 0)
                    pbLogo.Image = Image.FromFile(ds.Tables[0].Rows[0][6].ToString());
            }
            StringBuilder vista = new StringBuilder();
            foreach (CfdiXmlReader xml in xmls)
            {
                vista.Append(textoRecibo(xml));
                // 78 dashes, a little wider than the 76-character rows that textoRecibo writes.
                vista.AppendLine(new string('-', 78));
            }
            txtVista.Text = vista.ToString();
            // Puts the caret at the start so the box opens at the top with nothing highlighted.
            txtVista.Select(0, 0);
        }

        /// <summary>
        /// The receipt as text: receiver, period, perceptions (columns 2, 3, 0 and 4 of
        /// arrPercepcion), deductions (columns 0, 1 and 2 of arrDeduccion) and totals.
        /// </summary>
        private string textoRecibo(CfdiXmlReader xml)
        {
            StringBuilder texto = new StringBuilder();
            texto.AppendLine("Emisor: " + xml.emisorNombre + "  RFC: " + xml.emisorRfc);
            texto.AppendLine("Empleado: " + xml.nNombre + "  RFC: " + xml.nRFC);
            texto.AppendLine("Puesto: " + xml.Puesto + "  No. empleado: " + xml.NumEmpleado);
            texto.AppendLine("Periodo: " + xml.FechaInicialPago + " al " + xml.FechaFinalPago + "  Fecha de pago: " + xml.FechaPago + "  Días pagados: " + xml.NumDiasPagados);
            texto.AppendLine();
            // The monospaced font keeps these widths aligned: 46 + 1 + 14 + 1 + 14 = 76
            // characters. Each perception row uses 2 + 5 + 1 + 38 = 46 for the code and concept,
            // so its amounts fall under Gravado and Exento.
            texto.AppendLine(string.Format("{0,-46} {1,14} {2,14}", "Percepciones", "Gravado", "Exento"));
            // GetLength(0) is the number of rows; with none, only the heading is printed.
            for (int i = 0; i < xml.arrPercepcion.GetLength(0); i++)
                texto.AppendLine(string.Format("  {0,-5} {1,-38} {2,14} {3,14}", xml.arrPercepcion[i, 2], xml.arrPercepcion[i, 3], xml.arrPercepcion[i, 0], xml.arrPercepcion[i, 4]));
            texto.AppendLine(string.Format("{0,-46} {1,14}", "Deducciones", "Importe"));
            for (int i = 0; i < xml.arrDeduccion.GetLength(0); i++)
                texto.AppendLine(string.Format("  {0,-5} {1,-38} {2,14}", xml.arrDeduccion[i, 0], xml.arrDeduccion[i, 1], xml.arrDeduccion[i, 2]));
            texto.AppendLine();
            // Two spaces plus 44 gives the same 46 characters, so each total lines up under the
            // first amount column.
            texto.AppendLine(string.Format("  {0,-44} {1,14}", "Total percepciones", xml.TotalPercepciones));
            texto.AppendLine(string.Format("  {0,-44} {1,14}", "Total deducciones", xml.TotalDeducciones));
            texto.AppendLine(string.Format("  {0,-44} {1,14}", "Neto a pagar", xml.total));
            texto.AppendLine("UUID: " + xml.UUID + "  Archivo: " + xml.fileNameShort);
            return texto.ToString();
        }

        /// <summary>
        /// Sends each receipt, with its XML attached, to its address through the account of the
        /// settings row. Receipts marked "Sin Correo" or with a blank address are skipped. The
        /// first failure stops the sending; the count says how many went out.
        /// </summary>
        public void enviarCorreo()
        {
            int enviados = 0;
            try
            {
                // With no settings row, Rows[0] throws; the catch below reports it and the count
                // message then says 0.
                DataRow cuenta = ObjMetodos_Conexion.Query_SelectRutaXML("QueryData_XMLRuta", 1).Tables[0].Rows[0];
                // A port that is not a whole number makes int.Parse throw, and nothing is sent.
                SmtpClient smt = new SmtpClient(cuenta[2].ToString(), int.Parse(cuenta[3].ToString()));
                smt.UseDefaultCredentials = false;
                smt.Credentials = new NetworkCredential(cuenta[4].ToString(), cuenta[5].ToString());
                smt.DeliveryMethod = SmtpDeliveryMethod.Network;
                foreach (CfdiXmlReader xml in xmls)
                {
                    if (xml.correo == "Sin Correo" || xml.correo.Trim() == "")
                        continue;
                    using (MailMessage msg = new MailMessage())
                    {
                        msg.From = new MailAddress(cuenta[4].ToString());
                        msg.To.Add(xml.correo);
                        msg.Subject = "Recibo de nómina " + xml.FechaInicialPago + " al " + xml.FechaFinalPago;
                        msg.Body = textoRecibo(xml);
                        // The attachment reads the file at the full path; Name sets what the
                        // recipient sees. Disposing the message at the end of the using block also
                        // releases the attachment.
                        Attachment adjunto = new Attachment(xml.fileName);
                        adjunto.Name = xml.fileNameShort;
                        msg.Attachments.Add(adjunto);
                        smt.Send(msg);
                    }
                    // Counted only after Send returns, so on a failure the count shows the
                    // messages actually sent.
                    enviados++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("¡Atención no se pudo enviar el correo.! " + ex.Message, lblTitulo.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Shown after a failure too, following the error message.
            MessageBox.Show("Se enviaron " + enviados + " correos.", lblTitulo.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.pbLogo = new PictureBox();
            this.txtVista = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.BackColor = Color.LightBlue;
            this.lblTitulo.Dock = DockStyle.Top;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(760, 60);
            this.lblTitulo.Text = "Recibos de Nómina";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pbLogo
            // 
            this.pbLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbLogo.BackColor = Color.LightBlue;
            this.pbLogo.Location = new Point(600, 0);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(160, 60);
            this.pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbLogo.TabStop = false;
            // 
            // txtVista
            // 
            this.txtVista.BackColor = Color.White;
            this.txtVista.Dock = DockStyle.Fill;
            this.txtVista.Font = new Font("Courier New", 10F);
            this.txtVista.Multiline = true;
            this.txtVista.Name = "txtVista";
            this.txtVista.ReadOnly = true;
            this.txtVista.ScrollBars = ScrollBars.Both;
            this.txtVista.WordWrap = false;
            // 
            // frmReporteXML
            // 
            this.ClientSize = new Size(760, 600);
            this.Controls.Add(this.txtVista);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lblTitulo);
            this.Name = "frmReporteXML";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Vista previa";
            this.Load += new EventHandler(this.frmReporteXML_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
