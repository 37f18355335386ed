using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace RN171
{
    public partial class SettingsForm : Form
    {
        // Network devices
        private List<AccessPoint> list = new List<AccessPoint>();
        /// <summary>
        /// Lets a background thread hand an SSID to ListAddAP so the row is added on the UI thread.
        /// </summary>
        private delegate void AddAPDelegate(String val);
        private Thread backWorker;

        /// <summary>
        /// Opened in the constructor and shared by the scan thread, the save button and
        /// FormClosing.
        /// </summary>
        private Device dev;
        bool showValue;

        public bool show
        {
            get { return showValue; }
            set { showValue = value; }
        }

        /// <summary>
        /// Connects before starting the scan thread; if Connect throws, the message is shown and no
        /// scan starts.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
            try
            {
                dev = new Device();
                dev.Connect();
                this.show = true;
                backWorker = new Thread(ConnectAndScan);
                backWorker.Start();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            } 
        }

        /// <summary>
        /// Runs on backWorker. Order matters: Scan is only sent by Device while it is in command
        /// mode, so CommandMode must succeed first. Join "0" is sent before the scan.
        /// </summary>
        public void ConnectAndScan()
        {   
                SetStatus("Cihaza bağlanıldı.");
                dev.SendModule(ModuleCommand.CommandMode);
                SetStatus("Komut Modu");
                dev.SendModule(ModuleCommand.Join, "0");
                SetStatus("Tarama Yaptırılıyor...");
                dev.SendModule(ModuleCommand.Scan);
                // ReceivedString holds the text read after the scan wait; FillTable returns at
                // once if it is null.
                FillTable(dev.ReceivedString);
                SetStatus("");
                backWorker.Abort();
        }

        /// <summary>
        /// Needs a selected row; without one nothing is sent. An empty device name skips
        /// SetDeviceName.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            if (listDevices.SelectedRows.Count == 0) return;
            if (txtCihazAdi.Text != "") dev.SendModule(ModuleCommand.SetDeviceName, txtCihazAdi.Text);
            dev.SendModule(ModuleCommand.SetSSID,listDevices.SelectedRows[0].Cells[0].Value.ToString());
            dev.SendModule(ModuleCommand.SetPassword, txtPass.Text);
            dev.SendModule(ModuleCommand.Save);
            dev.SendModule(ModuleCommand.DataMode);
            // The controller command is written only after "exit" returns the module to data mode.
            dev.SendController(ControllerCommand.AdhocMode);
            dev.SendModule(ModuleCommand.CommandMode);
            dev.SendModule(ModuleCommand.Reboot);

            dev.Disconnect();

            // Gives the module time to reboot before reconnecting.
            Thread.Sleep(3000);
            
            // Retries until Connect succeeds; if the module stays unreachable for 30 s, Connect's
            // message is shown and the form stays open.
            DateTime end = DateTime.Now.AddSeconds(30);
            do
            {
                try { dev.Connect(); }
                catch (Exception ex) { if (DateTime.Now > end) { MessageBox.Show(ex.Message); return; } }
            }
            while (!dev.Connected);
            dev.SendController(ControllerCommand.NormalMode);
            dev.SendModule(ModuleCommand.CommandMode);
            dev.SendModule(ModuleCommand.Join,"1");
            dev.SendModule(ModuleCommand.Save);
            dev.SendModule(ModuleCommand.Reboot);
            this.Close();
        }

        /// <summary>
        /// Keeps only lines that start with a space followed by a digit. Fields are split on spaces
        /// and tabs with empties dropped. For example, " 01 home 6 -45 WPA2 aa:bb" gives SSID
        /// "home", Channel 6, RSSI -45, Security "WPA2". The last four fields are counted from the
        /// end, so an SSID containing spaces is kept whole.
        /// </summary>
        private void FillTable(string result)
        {
            if (result == null) return;
            string[] lines = result.Split('\n');
            foreach (string str in lines)
            {
                if (str.Length > 1)
                {
                    if (str[0] == ' ' && char.IsNumber(str[1]))
                    {
                        string[] parts = str.Split(new char[2]{' ','\t'});
                        parts = ClearWhiteSpaces(parts);
                        AccessPoint ap = new AccessPoint();
                        ap.SSID = string.Join(" ", parts, 1, parts.Length - 5);
                        ap.Channel = int.Parse(parts[parts.Length - 4]);
                        ap.RSSI = int.Parse(parts[parts.Length - 3]);
                        ap.Security = parts[parts.Length - 2];
                        ap.MACAddress = parts[parts.Length - 1];
                        list.Add(ap);
                    }
                }
            }

            for (int i = 0; i < list.Count; ++i)
            {
                ListAddAP(list[i].SSID);
            }
        }
        /// <summary>
        /// Returns the non-empty entries in their original order.
        /// </summary>
        private string[] ClearWhiteSpaces(string[] splitted)
        {
            List<string> val = new List<string>();
            for (int i = 0; i < splitted.Length; ++i)
            {
                if (splitted[i] != "") val.Add(splitted[i]);
            }
            return val.ToArray();
        }

        private void listDevices_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            // Row index and list index match only because rows are added in list order.
            if(list[e.RowIndex].Security == "Open") txtPass.Enabled = false;
            else txtPass.Enabled = true;

        }
        public void ListAddAP(String val)
        {
            // Adds the row directly on the UI thread and marshals the call otherwise.
            if (listDevices.InvokeRequired) listDevices.BeginInvoke(new AddAPDelegate(ListAddAP), new object[] { val });
            else listDevices.Rows.Add(val);
        }

        /// <summary>
        /// Sets the status text the same way ListAddAP adds rows.
        /// </summary>
        public void SetStatus(String val)
        {
            if (statusStrip1.InvokeRequired) statusStrip1.BeginInvoke(new AddAPDelegate(SetStatus), new object[] { val });
            else lblStatus.Text = val;
        }

        /// <summary>
        /// Clears both the list and the grid so row indexes keep matching list entries. Does
        /// nothing while a scan is still running.
        /// </summary>
        private void btnYenile_Click(object sender, EventArgs e)
        {
            if (backWorker.IsAlive) return;
            list.Clear();
            listDevices.Rows.Clear();

            backWorker = new Thread(ConnectAndScan);
            backWorker.Start();
        }

        /// <summary>
        /// Closes the link on every close path, including after a save; a scan still running is
        /// stopped first.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backWorker != null) backWorker.Abort();
            dev.Disconnect();
        }

        
    }
}
