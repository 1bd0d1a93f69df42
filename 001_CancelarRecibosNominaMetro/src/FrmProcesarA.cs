using System;

namespace CancelarRecibosNominaMetro
{
    /// <summary>
    /// "Loading" dialog. The caller sets lblMensaje, shows it with ShowDialog and dismisses it by
    /// setting Visible to false; it never closes itself.
    /// </summary>
    public class FrmProcesarA : MetroFramework.Forms.MetroForm
    {
        public MetroFramework.Controls.MetroLabel lblMensaje;
        private MetroFramework.Controls.MetroProgressBar pbProcesando;

        public FrmProcesarA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hiding a modal form ends its ShowDialog; Mono then leaves the other forms disabled,
        /// where .NET enables them again. Closing it as it hides does the same on both.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible && Modal)
                Close();
        }

        #region Designer

        private void InitializeComponent()
        {
            this.lblMensaje = new MetroFramework.Controls.MetroLabel();
            this.pbProcesando = new MetroFramework.Controls.MetroProgressBar();
            this.SuspendLayout();
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(20, 20);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(300, 23);
            this.lblMensaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbProcesando
            // 
            this.pbProcesando.Location = new System.Drawing.Point(20, 55);
            this.pbProcesando.Name = "pbProcesando";
            this.pbProcesando.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbProcesando.Size = new System.Drawing.Size(300, 15);
            // 
            // FrmProcesarA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lblMensaje);
            this.Controls.Add(this.pbProcesando);
            this.Name = "FrmProcesarA";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Procesando";
            this.ResumeLayout(false);

        }

        #endregion Designer
    }
}
