using System;
using System.Windows.Forms;

namespace RN171
{
    partial class FormMonitor
    {
        #region Controls
        private System.Windows.Forms.Button btnAyarla;
        private System.Windows.Forms.Button btnAdhoc;
        private System.Windows.Forms.Button btnLan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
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
            this.btnAyarla = new System.Windows.Forms.Button();
            this.btnAdhoc = new System.Windows.Forms.Button();
            this.btnLan = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnAyarla
            // 
            this.btnAyarla.Location = new System.Drawing.Point(158, 141);
            this.btnAyarla.Name = "btnAyarla";
            this.btnAyarla.Size = new System.Drawing.Size(75, 23);
            this.btnAyarla.TabIndex = 0;
            this.btnAyarla.Text = "Ayarla";
            this.btnAyarla.UseVisualStyleBackColor = true;
            this.btnAyarla.Click += new System.EventHandler(this.btnAyarla_Click);
            // 
            // btnAdhoc
            // 
            this.btnAdhoc.Location = new System.Drawing.Point(239, 141);
            this.btnAdhoc.Name = "btnAdhoc";
            this.btnAdhoc.Size = new System.Drawing.Size(75, 23);
            this.btnAdhoc.TabIndex = 0;
            this.btnAdhoc.Text = "AdHoc";
            this.btnAdhoc.UseVisualStyleBackColor = true;
            this.btnAdhoc.Click += new System.EventHandler(this.btnAdhoc_Click);
            // 
            // btnLan
            // 
            this.btnLan.Location = new System.Drawing.Point(320, 141);
            this.btnLan.Name = "btnLan";
            this.btnLan.Size = new System.Drawing.Size(75, 23);
            this.btnLan.TabIndex = 1;
            this.btnLan.Text = "LAN";
            this.btnLan.UseVisualStyleBackColor = true;
            this.btnLan.Click += new System.EventHandler(this.btnLan_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(109, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "- Adhoc modda cihaz ayarlarını değiştirmek için \"Ayarla\" düğmesine,";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(109, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(307, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "- Herhangi bir cihaza direk bağlanmak için \"AdHoc\" düğmesine,";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(109, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(334, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "- Cihazları yerel ağ üzerinde görebilmek için \"LAN\" düğmesine basınız.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label4.Location = new System.Drawing.Point(22, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(244, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "Yapmak istediğiniz işlemi seçiniz";
            // 
            // FormMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 187);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnLan);
            this.Controls.Add(this.btnAdhoc);
            this.Controls.Add(this.btnAyarla);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WiFly Monitör";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion 
    }
}
