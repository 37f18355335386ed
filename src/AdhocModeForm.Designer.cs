namespace RN171
{
    partial class AdhocModeForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmr = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.gbMonitor = new System.Windows.Forms.GroupBox();
            this.lblTemp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblLight = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnLED = new System.Windows.Forms.Button();
            this.lblHum = new System.Windows.Forms.Label();
            this.btnRole3 = new System.Windows.Forms.Button();
            this.pbTemp = new System.Windows.Forms.ProgressBar();
            this.btnRole2 = new System.Windows.Forms.Button();
            this.pbLight = new System.Windows.Forms.ProgressBar();
            this.btnRole1 = new System.Windows.Forms.Button();
            this.pbHum = new System.Windows.Forms.ProgressBar();
            this.gbMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmr
            // 
            this.tmr.Interval = 500;
            this.tmr.Tick += new System.EventHandler(this.tmr_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Sıcaklık";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(222, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Röle 3";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(108, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Röle 1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(252, 157);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(60, 27);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Yenile";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(165, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Röle 2";
            // 
            // gbMonitor
            // 
            this.gbMonitor.Controls.Add(this.label1);
            this.gbMonitor.Controls.Add(this.btnRefresh);
            this.gbMonitor.Controls.Add(this.label9);
            this.gbMonitor.Controls.Add(this.lblTemp);
            this.gbMonitor.Controls.Add(this.label7);
            this.gbMonitor.Controls.Add(this.label3);
            this.gbMonitor.Controls.Add(this.label4);
            this.gbMonitor.Controls.Add(this.lblLight);
            this.gbMonitor.Controls.Add(this.label2);
            this.gbMonitor.Controls.Add(this.label5);
            this.gbMonitor.Controls.Add(this.btnLED);
            this.gbMonitor.Controls.Add(this.lblHum);
            this.gbMonitor.Controls.Add(this.btnRole3);
            this.gbMonitor.Controls.Add(this.pbTemp);
            this.gbMonitor.Controls.Add(this.btnRole2);
            this.gbMonitor.Controls.Add(this.pbLight);
            this.gbMonitor.Controls.Add(this.btnRole1);
            this.gbMonitor.Controls.Add(this.pbHum);
            this.gbMonitor.Location = new System.Drawing.Point(12, 12);
            this.gbMonitor.Name = "gbMonitor";
            this.gbMonitor.Size = new System.Drawing.Size(318, 190);
            this.gbMonitor.TabIndex = 15;
            this.gbMonitor.TabStop = false;
            this.gbMonitor.Text = "Sensör Bilgileri";
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(267, 27);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(27, 13);
            this.lblTemp.TabIndex = 0;
            this.lblTemp.Text = "0 °C";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Işık";
            // 
            // lblLight
            // 
            this.lblLight.AutoSize = true;
            this.lblLight.Location = new System.Drawing.Point(267, 65);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new System.Drawing.Size(33, 13);
            this.lblLight.TabIndex = 0;
            this.lblLight.Text = "0 Lux";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(56, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "LED";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(35, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Nem";
            // 
            // btnLED
            // 
            this.btnLED.Location = new System.Drawing.Point(45, 112);
            this.btnLED.Name = "btnLED";
            this.btnLED.Size = new System.Drawing.Size(50, 27);
            this.btnLED.TabIndex = 1;
            this.btnLED.UseVisualStyleBackColor = true;
            this.btnLED.TextChanged += new System.EventHandler(this.btn_TextChanged);
            this.btnLED.Click += new System.EventHandler(this.btnLED_Click);
            // 
            // lblHum
            // 
            this.lblHum.AutoSize = true;
            this.lblHum.Location = new System.Drawing.Point(267, 46);
            this.lblHum.Name = "lblHum";
            this.lblHum.Size = new System.Drawing.Size(24, 13);
            this.lblHum.TabIndex = 0;
            this.lblHum.Text = "% 0";
            // 
            // btnRole3
            // 
            this.btnRole3.Location = new System.Drawing.Point(216, 112);
            this.btnRole3.Name = "btnRole3";
            this.btnRole3.Size = new System.Drawing.Size(50, 27);
            this.btnRole3.TabIndex = 1;
            this.btnRole3.UseVisualStyleBackColor = true;
            this.btnRole3.TextChanged += new System.EventHandler(this.btn_TextChanged);
            this.btnRole3.Click += new System.EventHandler(this.btnRole_Click);
            // 
            // pbTemp
            // 
            this.pbTemp.Location = new System.Drawing.Point(73, 27);
            this.pbTemp.Name = "pbTemp";
            this.pbTemp.Size = new System.Drawing.Size(182, 13);
            this.pbTemp.TabIndex = 2;
            // 
            // btnRole2
            // 
            this.btnRole2.Location = new System.Drawing.Point(159, 112);
            this.btnRole2.Name = "btnRole2";
            this.btnRole2.Size = new System.Drawing.Size(50, 27);
            this.btnRole2.TabIndex = 1;
            this.btnRole2.UseVisualStyleBackColor = true;
            this.btnRole2.TextChanged += new System.EventHandler(this.btn_TextChanged);
            this.btnRole2.Click += new System.EventHandler(this.btnRole_Click);
            // 
            // pbLight
            // 
            this.pbLight.Location = new System.Drawing.Point(73, 65);
            this.pbLight.Name = "pbLight";
            this.pbLight.Size = new System.Drawing.Size(182, 13);
            this.pbLight.TabIndex = 2;
            // 
            // btnRole1
            // 
            this.btnRole1.Location = new System.Drawing.Point(102, 112);
            this.btnRole1.Name = "btnRole1";
            this.btnRole1.Size = new System.Drawing.Size(50, 27);
            this.btnRole1.TabIndex = 1;
            this.btnRole1.UseVisualStyleBackColor = true;
            this.btnRole1.TextChanged += new System.EventHandler(this.btn_TextChanged);
            this.btnRole1.Click += new System.EventHandler(this.btnRole_Click);
            // 
            // pbHum
            // 
            this.pbHum.Location = new System.Drawing.Point(73, 46);
            this.pbHum.Name = "pbHum";
            this.pbHum.Size = new System.Drawing.Size(182, 13);
            this.pbHum.TabIndex = 2;
            // 
            // AdhocModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 215);
            this.Controls.Add(this.gbMonitor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdhocModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor - Adhoc";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdhocModeForm_FormClosing);
            this.gbMonitor.ResumeLayout(false);
            this.gbMonitor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer tmr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gbMonitor;
        private System.Windows.Forms.Label lblTemp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblLight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLED;
        private System.Windows.Forms.Label lblHum;
        private System.Windows.Forms.Button btnRole3;
        private System.Windows.Forms.ProgressBar pbTemp;
        private System.Windows.Forms.Button btnRole2;
        private System.Windows.Forms.ProgressBar pbLight;
        private System.Windows.Forms.Button btnRole1;
        private System.Windows.Forms.ProgressBar pbHum;
    }
}
