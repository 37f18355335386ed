namespace RN171
{
    partial class SettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listDevices = new System.Windows.Forms.DataGridView();
            this.clmSSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnKaydet = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.gbAyarlar = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnYenile = new System.Windows.Forms.Button();
            this.txtCihazAdi = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.listDevices)).BeginInit();
            this.gbAyarlar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bulunan Ağlar";
            // 
            // listDevices
            // 
            this.listDevices.AllowUserToAddRows = false;
            this.listDevices.AllowUserToDeleteRows = false;
            this.listDevices.AllowUserToResizeColumns = false;
            this.listDevices.AllowUserToResizeRows = false;
            this.listDevices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listDevices.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmSSID,
            this.clmStatus});
            this.listDevices.Location = new System.Drawing.Point(23, 94);
            this.listDevices.Name = "listDevices";
            this.listDevices.ReadOnly = true;
            this.listDevices.RowHeadersVisible = false;
            this.listDevices.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listDevices.Size = new System.Drawing.Size(353, 153);
            this.listDevices.TabIndex = 1;
            this.listDevices.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listDevices_CellClick);
            // 
            // clmSSID
            // 
            this.clmSSID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmSSID.HeaderText = "Device";
            this.clmSSID.MinimumWidth = 100;
            this.clmSSID.Name = "clmSSID";
            this.clmSSID.ReadOnly = true;
            this.clmSSID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSSID.Width = 250;
            // 
            // clmStatus
            // 
            this.clmStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmStatus.HeaderText = "Status";
            this.clmStatus.Name = "clmStatus";
            this.clmStatus.ReadOnly = true;
            this.clmStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // btnKaydet
            // 
            this.btnKaydet.Location = new System.Drawing.Point(329, 316);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(75, 23);
            this.btnKaydet.TabIndex = 2;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.UseVisualStyleBackColor = true;
            this.btnKaydet.Click += new System.EventHandler(this.btnKaydet_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Şifre";
            // 
            // txtPass
            // 
            this.txtPass.Enabled = false;
            this.txtPass.Location = new System.Drawing.Point(77, 262);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(140, 20);
            this.txtPass.TabIndex = 4;
            // 
            // gbAyarlar
            // 
            this.gbAyarlar.Controls.Add(this.label3);
            this.gbAyarlar.Controls.Add(this.label2);
            this.gbAyarlar.Controls.Add(this.btnYenile);
            this.gbAyarlar.Controls.Add(this.listDevices);
            this.gbAyarlar.Controls.Add(this.txtCihazAdi);
            this.gbAyarlar.Controls.Add(this.txtPass);
            this.gbAyarlar.Controls.Add(this.label1);
            this.gbAyarlar.Location = new System.Drawing.Point(12, 12);
            this.gbAyarlar.Name = "gbAyarlar";
            this.gbAyarlar.Size = new System.Drawing.Size(392, 298);
            this.gbAyarlar.TabIndex = 5;
            this.gbAyarlar.TabStop = false;
            this.gbAyarlar.Text = "Ayarlar";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Cihaz Adı";
            // 
            // btnYenile
            // 
            this.btnYenile.Location = new System.Drawing.Point(301, 69);
            this.btnYenile.Name = "btnYenile";
            this.btnYenile.Size = new System.Drawing.Size(75, 23);
            this.btnYenile.TabIndex = 2;
            this.btnYenile.Text = "Yenile";
            this.btnYenile.UseVisualStyleBackColor = true;
            this.btnYenile.Click += new System.EventHandler(this.btnYenile_Click);
            // 
            // txtCihazAdi
            // 
            this.txtCihazAdi.Location = new System.Drawing.Point(77, 31);
            this.txtCihazAdi.Name = "txtCihazAdi";
            this.txtCihazAdi.Size = new System.Drawing.Size(140, 20);
            this.txtCihazAdi.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 348);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(418, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(44, 17);
            this.lblStatus.Text = "Durum";
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 370);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gbAyarlar);
            this.Controls.Add(this.btnKaydet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Yeni Cihaz Ekle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.listDevices)).EndInit();
            this.gbAyarlar.ResumeLayout(false);
            this.gbAyarlar.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView listDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmSSID;
        private System.Windows.Forms.DataGridViewImageColumn clmStatus;
        private System.Windows.Forms.Button btnKaydet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPass;
        private System.Windows.Forms.GroupBox gbAyarlar;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCihazAdi;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Button btnYenile;
    }
}
