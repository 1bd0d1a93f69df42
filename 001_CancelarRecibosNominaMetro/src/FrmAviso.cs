namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// "Stopping, please wait" notice: shown modally by Stop and closed by the worker once the
    /// receipt in course is done. The same instance is shown again on the next Stop.
    /// </summary>
    public class FrmAviso : MetroFramework.Forms.MetroForm
    {
        private MetroFramework.Controls.MetroLabel lblAviso;

        public FrmAviso()
        {
            InitializeComponent();
        }

        #region Designer

        private void InitializeComponent()
        {
            this.lblAviso = new MetroFramework.Controls.MetroLabel();
            this.SuspendLayout();
            // 
            // lblAviso
            // 
            this.lblAviso.Location = new System.Drawing.Point(20, 20);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(300, 50);
            this.lblAviso.Text = "Deteniendo el proceso, espere a que termine el recibo en curso...";
            this.lblAviso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmAviso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lblAviso);
            this.Name = "FrmAviso";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Aviso";
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
