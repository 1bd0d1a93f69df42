namespace CancelarRecibosNominaMetro
{
    partial class frmCancelar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCancelar));
            this.dgvXML = new MetroFramework.Controls.MetroGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblErroneos = new System.Windows.Forms.Label();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblExitosos = new System.Windows.Forms.Label();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTermina = new System.Windows.Forms.Label();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.lblInicio = new System.Windows.Forms.Label();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.btnStop = new MetroFramework.Controls.MetroTile();
            this.btnPausa = new MetroFramework.Controls.MetroTile();
            this.btnPlay = new MetroFramework.Controls.MetroTile();
            this.metroPanel2 = new MetroFramework.Controls.MetroPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblProcesados = new MetroFramework.Controls.MetroLabel();
            this.btnLimpiarXML = new MetroFramework.Controls.MetroTile();
            this.pbProcesoCancelado = new MetroFramework.Controls.MetroProgressBar();
            this.btnBitacoraCancelacion = new MetroFramework.Controls.MetroTile();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancelarXML = new MetroFramework.Controls.MetroTile();
            this.cbMotivoCancelacion = new MetroFramework.Controls.MetroComboBox();
            this.btnCargarXML = new MetroFramework.Controls.MetroTile();
            this.btnMinimizar = new MetroFramework.Controls.MetroButton();
            this.pCorreo = new MetroFramework.Controls.MetroPanel();
            this.lblNumero = new System.Windows.Forms.Label();
            this.lblCorreo = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblTitulo = new MetroFramework.Controls.MetroLabel();
            this.btnCerrar = new MetroFramework.Controls.MetroButton();
            this.m_oWorkerA = new System.ComponentModel.BackgroundWorker();
            this.cNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSueldo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cUUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cRuta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cArchivo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cCancelados = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cRFCReceptor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXML)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.metroPanel2.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            this.pCorreo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvXML
            // 
            this.dgvXML.AllowUserToAddRows = false;
            this.dgvXML.AllowUserToDeleteRows = false;
            this.dgvXML.AllowUserToResizeRows = false;
            this.dgvXML.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvXML.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvXML.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvXML.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvXML.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(0, 170, 167);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvXML.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvXML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXML.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cNombre,
            this.cSueldo,
            this.cUUID,
            this.cRuta,
            this.cArchivo,
            this.cCancelados,
            this.cRFCReceptor});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(136, 136, 136);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvXML.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvXML.EnableHeadersVisualStyles = false;
            this.dgvXML.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvXML.GridColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.dgvXML.Location = new System.Drawing.Point(13, 98);
            this.dgvXML.Name = "dgvXML";
            this.dgvXML.ReadOnly = true;
            this.dgvXML.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(0, 174, 219);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(0, 198, 247);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(17, 17, 17);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvXML.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvXML.RowHeadersVisible = false;
            this.dgvXML.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvXML.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvXML.Size = new System.Drawing.Size(602, 358);
            this.dgvXML.TabIndex = 0;
            this.dgvXML.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvXML_CellClick);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel11);
            this.panel2.Controls.Add(this.btnStop);
            this.panel2.Controls.Add(this.btnPausa);
            this.panel2.Controls.Add(this.btnPlay);
            this.panel2.Controls.Add(this.metroPanel2);
            this.panel2.Controls.Add(this.btnLimpiarXML);
            this.panel2.Controls.Add(this.pbProcesoCancelado);
            this.panel2.Controls.Add(this.btnBitacoraCancelacion);
            this.panel2.Controls.Add(this.metroPanel1);
            this.panel2.Controls.Add(this.btnCancelarXML);
            this.panel2.Controls.Add(this.cbMotivoCancelacion);
            this.panel2.Controls.Add(this.btnCargarXML);
            this.panel2.Controls.Add(this.btnMinimizar);
            this.panel2.Controls.Add(this.dgvXML);
            this.panel2.Controls.Add(this.pCorreo);
            this.panel2.Controls.Add(this.pbLogo);
            this.panel2.Controls.Add(this.lblTitulo);
            this.panel2.Controls.Add(this.btnCerrar);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10);
            this.panel2.Size = new System.Drawing.Size(700, 656);
            this.panel2.TabIndex = 1;
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Controls.Add(this.lblErroneos);
            this.panel6.Controls.Add(this.metroLabel8);
            this.panel6.Location = new System.Drawing.Point(521, 622);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(82, 19);
            this.panel6.TabIndex = 270;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Black;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(42, 18);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(40, 1);
            this.panel7.TabIndex = 33;
            // 
            // lblErroneos
            // 
            this.lblErroneos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblErroneos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErroneos.ForeColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.lblErroneos.Location = new System.Drawing.Point(42, 0);
            this.lblErroneos.Name = "lblErroneos";
            this.lblErroneos.Size = new System.Drawing.Size(40, 19);
            this.lblErroneos.TabIndex = 34;
            this.lblErroneos.Text = "0";
            this.lblErroneos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metroLabel8
            // 
            this.metroLabel8.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel8.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel8.Location = new System.Drawing.Point(0, 0);
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(42, 19);
            this.metroLabel8.TabIndex = 150;
            this.metroLabel8.Text = "Error:";
            this.metroLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.lblExitosos);
            this.panel4.Controls.Add(this.metroLabel7);
            this.panel4.Location = new System.Drawing.Point(414, 622);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(101, 19);
            this.panel4.TabIndex = 270;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(61, 18);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(40, 1);
            this.panel5.TabIndex = 33;
            // 
            // lblExitosos
            // 
            this.lblExitosos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExitosos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExitosos.ForeColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.lblExitosos.Location = new System.Drawing.Point(61, 0);
            this.lblExitosos.Name = "lblExitosos";
            this.lblExitosos.Size = new System.Drawing.Size(40, 19);
            this.lblExitosos.TabIndex = 34;
            this.lblExitosos.Text = "0";
            this.lblExitosos.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metroLabel7
            // 
            this.metroLabel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel7.Location = new System.Drawing.Point(0, 0);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(61, 19);
            this.metroLabel7.TabIndex = 150;
            this.metroLabel7.Text = "Exitosos:";
            this.metroLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.lblTermina);
            this.panel1.Controls.Add(this.metroLabel5);
            this.panel1.Location = new System.Drawing.Point(158, 622);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(156, 19);
            this.panel1.TabIndex = 269;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(61, 18);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(95, 1);
            this.panel3.TabIndex = 33;
            // 
            // lblTermina
            // 
            this.lblTermina.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTermina.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTermina.ForeColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.lblTermina.Location = new System.Drawing.Point(61, 0);
            this.lblTermina.Name = "lblTermina";
            this.lblTermina.Size = new System.Drawing.Size(95, 19);
            this.lblTermina.TabIndex = 34;
            this.lblTermina.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metroLabel5
            // 
            this.metroLabel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel5.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel5.Location = new System.Drawing.Point(0, 0);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(61, 19);
            this.metroLabel5.TabIndex = 150;
            this.metroLabel5.Text = "Termina:";
            this.metroLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Controls.Add(this.lblInicio);
            this.panel11.Controls.Add(this.metroLabel6);
            this.panel11.Location = new System.Drawing.Point(13, 622);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(139, 19);
            this.panel11.TabIndex = 268;
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.Black;
            this.panel12.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel12.Location = new System.Drawing.Point(44, 18);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(95, 1);
            this.panel12.TabIndex = 33;
            // 
            // lblInicio
            // 
            this.lblInicio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInicio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInicio.ForeColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.lblInicio.Location = new System.Drawing.Point(44, 0);
            this.lblInicio.Name = "lblInicio";
            this.lblInicio.Size = new System.Drawing.Size(95, 19);
            this.lblInicio.TabIndex = 34;
            this.lblInicio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // metroLabel6
            // 
            this.metroLabel6.Dock = System.Windows.Forms.DockStyle.Left;
            this.metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel6.Location = new System.Drawing.Point(0, 0);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(44, 19);
            this.metroLabel6.TabIndex = 150;
            this.metroLabel6.Text = "Inicio:";
            this.metroLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnStop
            // 
            this.btnStop.ActiveControl = null;
            this.btnStop.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnStop.BackColor = System.Drawing.Color.FromArgb(203, 59, 42);
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(650, 581);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(35, 35);
            this.btnStop.TabIndex = 253;
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStop.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.stop;
            this.btnStop.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStop.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnStop.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnStop.UseCustomBackColor = true;
            this.btnStop.UseSelectable = true;
            this.btnStop.UseTileImage = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPausa
            // 
            this.btnPausa.ActiveControl = null;
            this.btnPausa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPausa.BackColor = System.Drawing.Color.FromArgb(242, 169, 63);
            this.btnPausa.Location = new System.Drawing.Point(609, 581);
            this.btnPausa.Name = "btnPausa";
            this.btnPausa.Size = new System.Drawing.Size(35, 35);
            this.btnPausa.TabIndex = 263;
            this.btnPausa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPausa.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.pause;
            this.btnPausa.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPausa.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnPausa.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnPausa.UseCustomBackColor = true;
            this.btnPausa.UseSelectable = true;
            this.btnPausa.UseTileImage = true;
            this.btnPausa.Click += new System.EventHandler(this.btnPausa_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.ActiveControl = null;
            this.btnPlay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnPlay.BackColor = System.Drawing.Color.FromArgb(111, 190, 70);
            this.btnPlay.Location = new System.Drawing.Point(568, 581);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(35, 35);
            this.btnPlay.TabIndex = 257;
            this.btnPlay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPlay.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.play;
            this.btnPlay.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPlay.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnPlay.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnPlay.UseCustomBackColor = true;
            this.btnPlay.UseSelectable = true;
            this.btnPlay.UseTileImage = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // metroPanel2
            // 
            this.metroPanel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.metroPanel2.BackColor = System.Drawing.Color.DarkGray;
            this.metroPanel2.Controls.Add(this.label1);
            this.metroPanel2.Controls.Add(this.lblProcesados);
            this.metroPanel2.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metroPanel2.HorizontalScrollbarBarColor = true;
            this.metroPanel2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel2.HorizontalScrollbarSize = 10;
            this.metroPanel2.Location = new System.Drawing.Point(13, 546);
            this.metroPanel2.Name = "metroPanel2";
            this.metroPanel2.Size = new System.Drawing.Size(672, 24);
            this.metroPanel2.TabIndex = 256;
            this.metroPanel2.UseCustomBackColor = true;
            this.metroPanel2.VerticalScrollbarBarColor = true;
            this.metroPanel2.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel2.VerticalScrollbarSize = 10;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 24);
            this.label1.TabIndex = 108;
            this.label1.Text = "Proceso de cancelación";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProcesados
            // 
            this.lblProcesados.BackColor = System.Drawing.Color.Transparent;
            this.lblProcesados.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblProcesados.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblProcesados.ForeColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.lblProcesados.Location = new System.Drawing.Point(245, 0);
            this.lblProcesados.Name = "lblProcesados";
            this.lblProcesados.Size = new System.Drawing.Size(427, 24);
            this.lblProcesados.TabIndex = 258;
            this.lblProcesados.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProcesados.UseCustomBackColor = true;
            this.lblProcesados.UseCustomForeColor = true;
            // 
            // btnLimpiarXML
            // 
            this.btnLimpiarXML.ActiveControl = null;
            this.btnLimpiarXML.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnLimpiarXML.BackColor = System.Drawing.Color.DarkGray;
            this.btnLimpiarXML.Location = new System.Drawing.Point(625, 168);
            this.btnLimpiarXML.Name = "btnLimpiarXML";
            this.btnLimpiarXML.Size = new System.Drawing.Size(60, 60);
            this.btnLimpiarXML.TabIndex = 251;
            this.btnLimpiarXML.Text = "Limpiar";
            this.btnLimpiarXML.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLimpiarXML.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.limpiarVentana;
            this.btnLimpiarXML.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLimpiarXML.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnLimpiarXML.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnLimpiarXML.UseCustomBackColor = true;
            this.btnLimpiarXML.UseSelectable = true;
            this.btnLimpiarXML.UseTileImage = true;
            this.btnLimpiarXML.Click += new System.EventHandler(this.btnLimpiarXML_Click);
            // 
            // pbProcesoCancelado
            // 
            this.pbProcesoCancelado.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pbProcesoCancelado.Location = new System.Drawing.Point(13, 581);
            this.pbProcesoCancelado.Name = "pbProcesoCancelado";
            this.pbProcesoCancelado.ProgressBarStyle = System.Windows.Forms.ProgressBarStyle.Blocks;
            this.pbProcesoCancelado.Size = new System.Drawing.Size(549, 35);
            this.pbProcesoCancelado.Style = MetroFramework.MetroColorStyle.Green;
            this.pbProcesoCancelado.TabIndex = 254;
            this.pbProcesoCancelado.Tag = "";
            // 
            // btnBitacoraCancelacion
            // 
            this.btnBitacoraCancelacion.ActiveControl = null;
            this.btnBitacoraCancelacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnBitacoraCancelacion.BackColor = System.Drawing.Color.DarkGray;
            this.btnBitacoraCancelacion.Location = new System.Drawing.Point(625, 238);
            this.btnBitacoraCancelacion.Name = "btnBitacoraCancelacion";
            this.btnBitacoraCancelacion.Size = new System.Drawing.Size(60, 60);
            this.btnBitacoraCancelacion.TabIndex = 250;
            this.btnBitacoraCancelacion.Text = "Bitácora";
            this.btnBitacoraCancelacion.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBitacoraCancelacion.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.bitacoraCancelado;
            this.btnBitacoraCancelacion.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBitacoraCancelacion.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnBitacoraCancelacion.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnBitacoraCancelacion.UseCustomBackColor = true;
            this.btnBitacoraCancelacion.UseSelectable = true;
            this.btnBitacoraCancelacion.UseTileImage = true;
            this.btnBitacoraCancelacion.Click += new System.EventHandler(this.btnBitacoraCancelacion_Click);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.metroPanel1.BackColor = System.Drawing.Color.DarkGray;
            this.metroPanel1.Controls.Add(this.label2);
            this.metroPanel1.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(13, 470);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(672, 24);
            this.metroPanel1.TabIndex = 249;
            this.metroPanel1.UseCustomBackColor = true;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(176, 24);
            this.label2.TabIndex = 108;
            this.label2.Text = "Motivo de cancelación";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancelarXML
            // 
            this.btnCancelarXML.ActiveControl = null;
            this.btnCancelarXML.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancelarXML.BackColor = System.Drawing.Color.FromArgb(111, 190, 70);
            this.btnCancelarXML.Location = new System.Drawing.Point(625, 304);
            this.btnCancelarXML.Name = "btnCancelarXML";
            this.btnCancelarXML.Size = new System.Drawing.Size(35, 35);
            this.btnCancelarXML.TabIndex = 252;
            this.btnCancelarXML.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancelarXML.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.play;
            this.btnCancelarXML.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancelarXML.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnCancelarXML.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnCancelarXML.UseCustomBackColor = true;
            this.btnCancelarXML.UseSelectable = true;
            this.btnCancelarXML.UseTileImage = true;
            this.btnCancelarXML.Visible = false;
            this.btnCancelarXML.Click += new System.EventHandler(this.btnCancelarXML_Click);
            // 
            // cbMotivoCancelacion
            // 
            this.cbMotivoCancelacion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbMotivoCancelacion.FontSize = MetroFramework.MetroComboBoxSize.Small;
            this.cbMotivoCancelacion.FormattingEnabled = true;
            this.cbMotivoCancelacion.ItemHeight = 19;
            this.cbMotivoCancelacion.Location = new System.Drawing.Point(13, 505);
            this.cbMotivoCancelacion.Name = "cbMotivoCancelacion";
            this.cbMotivoCancelacion.Size = new System.Drawing.Size(672, 25);
            this.cbMotivoCancelacion.Style = MetroFramework.MetroColorStyle.Silver;
            this.cbMotivoCancelacion.TabIndex = 248;
            this.cbMotivoCancelacion.UseSelectable = true;
            // 
            // btnCargarXML
            // 
            this.btnCargarXML.ActiveControl = null;
            this.btnCargarXML.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCargarXML.BackColor = System.Drawing.Color.DarkGray;
            this.btnCargarXML.Location = new System.Drawing.Point(625, 98);
            this.btnCargarXML.Name = "btnCargarXML";
            this.btnCargarXML.Size = new System.Drawing.Size(60, 60);
            this.btnCargarXML.TabIndex = 244;
            this.btnCargarXML.Text = "Cargar";
            this.btnCargarXML.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCargarXML.TileImage = global::CancelarRecibosNominaMetro.Properties.Resources.subirXML;
            this.btnCargarXML.TileImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCargarXML.TileTextFontSize = MetroFramework.MetroTileTextSize.Small;
            this.btnCargarXML.TileTextFontWeight = MetroFramework.MetroTileTextWeight.Regular;
            this.btnCargarXML.UseCustomBackColor = true;
            this.btnCargarXML.UseSelectable = true;
            this.btnCargarXML.UseTileImage = true;
            this.btnCargarXML.Click += new System.EventHandler(this.btnCargarXML_Click);
            // 
            // btnMinimizar
            // 
            this.btnMinimizar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMinimizar.BackColor = System.Drawing.Color.Gray;
            this.btnMinimizar.BackgroundImage = global::CancelarRecibosNominaMetro.Properties.Resources.minimizar;
            this.btnMinimizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnMinimizar.ForeColor = System.Drawing.Color.White;
            this.btnMinimizar.Location = new System.Drawing.Point(629, 13);
            this.btnMinimizar.Name = "btnMinimizar";
            this.btnMinimizar.Size = new System.Drawing.Size(25, 25);
            this.btnMinimizar.TabIndex = 242;
            this.btnMinimizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMinimizar.UseCustomBackColor = true;
            this.btnMinimizar.UseCustomForeColor = true;
            this.btnMinimizar.UseSelectable = true;
            this.btnMinimizar.Click += new System.EventHandler(this.btnMinimizar_Click);
            // 
            // pCorreo
            // 
            this.pCorreo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pCorreo.BackColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.pCorreo.Controls.Add(this.lblNumero);
            this.pCorreo.Controls.Add(this.lblCorreo);
            this.pCorreo.Font = new System.Drawing.Font("Century Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pCorreo.HorizontalScrollbarBarColor = true;
            this.pCorreo.HorizontalScrollbarHighlightOnWheel = false;
            this.pCorreo.HorizontalScrollbarSize = 10;
            this.pCorreo.Location = new System.Drawing.Point(13, 63);
            this.pCorreo.Name = "pCorreo";
            this.pCorreo.Size = new System.Drawing.Size(672, 24);
            this.pCorreo.TabIndex = 240;
            this.pCorreo.UseCustomBackColor = true;
            this.pCorreo.VerticalScrollbarBarColor = true;
            this.pCorreo.VerticalScrollbarHighlightOnWheel = false;
            this.pCorreo.VerticalScrollbarSize = 10;
            // 
            // lblNumero
            // 
            this.lblNumero.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblNumero.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumero.ForeColor = System.Drawing.Color.White;
            this.lblNumero.Location = new System.Drawing.Point(560, 0);
            this.lblNumero.Name = "lblNumero";
            this.lblNumero.Size = new System.Drawing.Size(112, 24);
            this.lblNumero.TabIndex = 109;
            this.lblNumero.Text = "0";
            this.lblNumero.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCorreo
            // 
            this.lblCorreo.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCorreo.Font = new System.Drawing.Font("Century Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCorreo.ForeColor = System.Drawing.Color.White;
            this.lblCorreo.Location = new System.Drawing.Point(0, 0);
            this.lblCorreo.Name = "lblCorreo";
            this.lblCorreo.Size = new System.Drawing.Size(134, 24);
            this.lblCorreo.TabIndex = 108;
            this.lblCorreo.Text = "Recibos de nómina";
            this.lblCorreo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbLogo
            // 
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbLogo.Image = global::CancelarRecibosNominaMetro.Properties.Resources.logoCancelarXML;
            this.pbLogo.Location = new System.Drawing.Point(13, 13);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(25, 25);
            this.pbLogo.TabIndex = 239;
            this.pbLogo.TabStop = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.BackColor = System.Drawing.Color.Transparent;
            this.lblTitulo.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.lblTitulo.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.lblTitulo.ForeColor = System.Drawing.Color.FromArgb(0, 170, 167);
            this.lblTitulo.Location = new System.Drawing.Point(44, 13);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(145, 25);
            this.lblTitulo.TabIndex = 238;
            this.lblTitulo.Text = "Cancelar Recibos";
            this.lblTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitulo.UseCustomBackColor = true;
            this.lblTitulo.UseCustomForeColor = true;
            this.lblTitulo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoverVentana_MouseDown);
            // 
            // btnCerrar
            // 
            this.btnCerrar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCerrar.BackColor = System.Drawing.Color.FromArgb(0, 97, 168);
            this.btnCerrar.BackgroundImage = global::CancelarRecibosNominaMetro.Properties.Resources.cerrar;
            this.btnCerrar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnCerrar.ForeColor = System.Drawing.Color.White;
            this.btnCerrar.Location = new System.Drawing.Point(660, 13);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new System.Drawing.Size(25, 25);
            this.btnCerrar.TabIndex = 237;
            this.btnCerrar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCerrar.UseCustomBackColor = true;
            this.btnCerrar.UseCustomForeColor = true;
            this.btnCerrar.UseSelectable = true;
            this.btnCerrar.Click += new System.EventHandler(this.btnCerrar_Click);
            // 
            // m_oWorkerA
            // 
            this.m_oWorkerA.WorkerReportsProgress = true;
            this.m_oWorkerA.WorkerSupportsCancellation = true;
            this.m_oWorkerA.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_oWorkerA_DoWork);
            this.m_oWorkerA.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_oWorkerA_ProgressChanged);
            this.m_oWorkerA.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_oWorkerA_RunWorkerCompleted);
            // 
            // cNombre
            // 
            this.cNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cNombre.DataPropertyName = "Nombre";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.cNombre.DefaultCellStyle = dataGridViewCellStyle4;
            this.cNombre.HeaderText = "Empleado";
            this.cNombre.Name = "cNombre";
            this.cNombre.ReadOnly = true;
            // 
            // cSueldo
            // 
            this.cSueldo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.cSueldo.DataPropertyName = "Sueldo";
            this.cSueldo.HeaderText = "Sueldo";
            this.cSueldo.Name = "cSueldo";
            this.cSueldo.ReadOnly = true;
            this.cSueldo.Visible = false;
            this.cSueldo.Width = 71;
            // 
            // cUUID
            // 
            this.cUUID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.cUUID.DataPropertyName = "UUID";
            this.cUUID.HeaderText = "UUID";
            this.cUUID.Name = "cUUID";
            this.cUUID.ReadOnly = true;
            this.cUUID.Width = 61;
            // 
            // cRuta
            // 
            this.cRuta.DataPropertyName = "Ruta";
            this.cRuta.HeaderText = "Ruta del archivo";
            this.cRuta.Name = "cRuta";
            this.cRuta.ReadOnly = true;
            this.cRuta.Visible = false;
            this.cRuta.Width = 300;
            // 
            // cArchivo
            // 
            this.cArchivo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.cArchivo.DataPropertyName = "Archivo";
            this.cArchivo.HeaderText = "Archivo";
            this.cArchivo.Name = "cArchivo";
            this.cArchivo.ReadOnly = true;
            this.cArchivo.Visible = false;
            this.cArchivo.Width = 74;
            // 
            // cCancelados
            // 
            this.cCancelados.DataPropertyName = "Cancelados";
            this.cCancelados.HeaderText = "Cancelados";
            this.cCancelados.Name = "cCancelados";
            this.cCancelados.ReadOnly = true;
            this.cCancelados.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cCancelados.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cCancelados.Width = 80;
            // 
            // cRFCReceptor
            // 
            this.cRFCReceptor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.cRFCReceptor.DataPropertyName = "RFCReceptor";
            this.cRFCReceptor.HeaderText = "RFC Receptor";
            this.cRFCReceptor.Name = "cRFCReceptor";
            this.cRFCReceptor.ReadOnly = true;
            this.cRFCReceptor.Visible = false;
            this.cRFCReceptor.Width = 106;
            // 
            // frmCancelar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 656);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCancelar";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.None;
            this.Load += new System.EventHandler(this.frmCancelar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXML)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.metroPanel2.ResumeLayout(false);
            this.metroPanel1.ResumeLayout(false);
            this.pCorreo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);

        }

        private MetroFramework.Controls.MetroGrid dgvXML;
        private System.Windows.Forms.Panel panel2;
        private MetroFramework.Controls.MetroButton btnMinimizar;
        private MetroFramework.Controls.MetroPanel pCorreo;
        private System.Windows.Forms.Label lblNumero;
        private System.Windows.Forms.Label lblCorreo;
        private System.Windows.Forms.PictureBox pbLogo;
        private MetroFramework.Controls.MetroLabel lblTitulo;
        private MetroFramework.Controls.MetroButton btnCerrar;
        private MetroFramework.Controls.MetroTile btnCargarXML;
        private MetroFramework.Controls.MetroComboBox cbMotivoCancelacion;
        private MetroFramework.Controls.MetroTile btnCancelarXML;
        private MetroFramework.Controls.MetroTile btnLimpiarXML;
        private MetroFramework.Controls.MetroTile btnBitacoraCancelacion;
        private System.ComponentModel.BackgroundWorker m_oWorkerA;
        private MetroFramework.Controls.MetroTile btnStop;
        private MetroFramework.Controls.MetroProgressBar pbProcesoCancelado;
        private MetroFramework.Controls.MetroPanel metroPanel2;
        private System.Windows.Forms.Label label1;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private System.Windows.Forms.Label label2;
        private MetroFramework.Controls.MetroTile btnPlay;
        public MetroFramework.Controls.MetroLabel lblProcesados;
        private MetroFramework.Controls.MetroTile btnPausa;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label lblErroneos;
        private MetroFramework.Controls.MetroLabel metroLabel8;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lblExitosos;
        private MetroFramework.Controls.MetroLabel metroLabel7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTermina;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label lblInicio;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private System.Windows.Forms.DataGridViewTextBoxColumn cNombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn cSueldo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cUUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn cRuta;
        private System.Windows.Forms.DataGridViewTextBoxColumn cArchivo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cCancelados;
        private System.Windows.Forms.DataGridViewTextBoxColumn cRFCReceptor;
    }
}
