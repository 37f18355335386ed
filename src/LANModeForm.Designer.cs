using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace RN171
{
    public partial class LANModeForm : Form
    {
        #region Controls
        private System.Windows.Forms.GroupBox gbSensorList;
        private System.Windows.Forms.DataGridView listLANSensors;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLight;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmLED;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRelay1;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRelay2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRelay3;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbSensorList = new System.Windows.Forms.GroupBox();
            this.listLANSensors = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmLED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRelay1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRelay2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRelay3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbSensorList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listLANSensors)).BeginInit();
            this.SuspendLayout();
            // 
            // gbSensorList
            // 
            this.gbSensorList.Controls.Add(this.listLANSensors);
            this.gbSensorList.Location = new System.Drawing.Point(12, 12);
            this.gbSensorList.Name = "gbSensorList";
            this.gbSensorList.Size = new System.Drawing.Size(528, 295);
            this.gbSensorList.TabIndex = 3;
            this.gbSensorList.TabStop = false;
            this.gbSensorList.Text = "Sensörler";
            // 
            // listLANSensors
            // 
            this.listLANSensors.AllowUserToAddRows = false;
            this.listLANSensors.AllowUserToDeleteRows = false;
            this.listLANSensors.AllowUserToResizeColumns = false;
            this.listLANSensors.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.listLANSensors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.listLANSensors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listLANSensors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmName,
            this.clmTemp,
            this.clmNem,
            this.clmLight,
            this.clmLED,
            this.clmRelay1,
            this.clmRelay2,
            this.clmRelay3});
            this.listLANSensors.Location = new System.Drawing.Point(15, 19);
            this.listLANSensors.Name = "listLANSensors";
            this.listLANSensors.ReadOnly = true;
            this.listLANSensors.RowHeadersVisible = false;
            this.listLANSensors.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.listLANSensors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listLANSensors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.listLANSensors.Size = new System.Drawing.Size(500, 260);
            this.listLANSensors.TabIndex = 0;
            this.listLANSensors.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listLANSensors_CellClick);
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmName.HeaderText = "Cihaz Adı";
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmTemp
            // 
            this.clmTemp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmTemp.HeaderText = "Sıcaklık";
            this.clmTemp.Name = "clmTemp";
            this.clmTemp.ReadOnly = true;
            this.clmTemp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmTemp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmTemp.Width = 55;
            // 
            // clmNem
            // 
            this.clmNem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmNem.HeaderText = "Nem";
            this.clmNem.Name = "clmNem";
            this.clmNem.ReadOnly = true;
            this.clmNem.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNem.Width = 55;
            // 
            // clmLight
            // 
            this.clmLight.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmLight.HeaderText = "Işık";
            this.clmLight.Name = "clmLight";
            this.clmLight.ReadOnly = true;
            this.clmLight.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmLight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmLight.Width = 55;
            // 
            // clmLED
            // 
            this.clmLED.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmLED.HeaderText = "LED";
            this.clmLED.Name = "clmLED";
            this.clmLED.ReadOnly = true;
            this.clmLED.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmLED.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmLED.Width = 55;
            // 
            // clmRelay1
            // 
            this.clmRelay1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmRelay1.HeaderText = "Röle1";
            this.clmRelay1.Name = "clmRelay1";
            this.clmRelay1.ReadOnly = true;
            this.clmRelay1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRelay1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmRelay1.Width = 55;
            // 
            // clmRelay2
            // 
            this.clmRelay2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmRelay2.HeaderText = "Röle2";
            this.clmRelay2.Name = "clmRelay2";
            this.clmRelay2.ReadOnly = true;
            this.clmRelay2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRelay2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmRelay2.Width = 55;
            // 
            // clmRelay3
            // 
            this.clmRelay3.HeaderText = "Röle3";
            this.clmRelay3.Name = "clmRelay3";
            this.clmRelay3.ReadOnly = true;
            this.clmRelay3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRelay3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmRelay3.Width = 55;
            // 
            // LANModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 319);
            this.Controls.Add(this.gbSensorList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "LANModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor - Yerel Ağ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LANModeForm_FormClosing);
            this.gbSensorList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listLANSensors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion 
    }

    public class UDPPacket
    {
        private String m_ApMACaddress;
        public String ApMACaddress
        {
            get { return m_ApMACaddress; }
            set { m_ApMACaddress = value; }
        }
        private int m_Channel;
        public int Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }
        private int m_RSSI;
        public int RSSI
        {
            get { return m_RSSI; }
            set { m_RSSI = value; }
        }
        private int m_LocalTCPport;
        public int LocalTCPport
        {
            get { return m_LocalTCPport; }
            set { m_LocalTCPport = value; }
        }
        private int m_RTC;
        public int RTC
        {
            get { return m_RTC; }
            set { m_RTC = value; }
        }
        private int m_BatteryVoltage;
        public int BatteryVoltage
        {
            get { return m_BatteryVoltage; }
            set { m_BatteryVoltage = value; }
        }
        private String m_GPIOpins;
        public String GPIOpins
        {
            get { return m_GPIOpins; }
            set { m_GPIOpins = value; }
        }
        private String m_TimeOfDay;
        public String TimeOfDay
        {
            get { return m_TimeOfDay; }
            set { m_TimeOfDay = value; }
        }
        private String m_FirmwareInfo;
        public String FirmwareInfo
        {
            get { return m_FirmwareInfo; }
            set { m_FirmwareInfo = value; }
        }
        private String m_DeviceID;
        public String DeviceID
        {
            get { return m_DeviceID; }
            set { m_DeviceID = value; }
        }
        private int m_BootTime;
        public int BootTime
        {
            get { return m_BootTime; }
            set { m_BootTime = value; }
        }
        private int m_SENSORpins;
        public int SENSORpins
        {
            get { return m_SENSORpins; }
            set { m_SENSORpins = value; }
        }

        public UDPPacket(byte[] data)
        {
            StringBuilder dmac = new StringBuilder(17);

            for (int j = 0; j < 6; j++)
            {
                if (j != 5) dmac.AppendFormat("{0:x2}:", data[j]); else dmac.AppendFormat("{0:x2}", data[j]);
            }
            ApMACaddress = dmac.ToString();
            Channel = data[6];
            RSSI = data[7];
            LocalTCPport = (data[8] << 8) | data[9];
            RTC = (data[10] << 24) | (data[11] << 16) | (data[12] << 8) | data[13];
            BatteryVoltage = (data[14] << 8) | data[15];
            TimeOfDay = System.Text.Encoding.ASCII.GetString(data, 18, 13);
            FirmwareInfo = System.Text.Encoding.ASCII.GetString(data, 32, 26);
            String Name = System.Text.Encoding.ASCII.GetString(data, 60, 32);
            for (int i = 0; i < Name.Length; i++)
            {
                if (Name[i] == '\0')
                {
                    DeviceID = Name.Remove(i);
                    break;
                }
            }
            BootTime = (data[92] << 8) | data[93];
        }
    }
}
