/*
 * Monitors devices on the local network. A background thread receives UDP status packets on port
 * 55555, decodes each into a UDPPacket and hands it to ProcessData. The first packet from a device
 * ID adds a Sensor row to the grid and opens a Telnet link to the sender's address, and every
 * packet then polls that sensor for fresh readings. The sensors dictionary is used both by the
 * listener thread and by cell clicks on the UI thread, which toggle the LED or a relay. Closing
 * the form closes the sockets, disconnects every sensor and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace RN171
{
    public partial class LANModeForm : Form
    {
        private Thread threadListen;
        private UdpClient udpReceiver;
        private UdpClient udpSender;
        /// <summary>
        /// Keyed by device ID. Each value is also the grid row that shows it, so updating a sensor
        /// updates the grid.
        /// </summary>
        private Dictionary<string, Sensor> sensors = new Dictionary<string, Sensor>();

        public LANModeForm()
        {
            InitializeComponent();
            udpSender = new UdpClient(2000);
            threadListen = new Thread(new ThreadStart(ListenThread));
            threadListen.Start();
        }

        public void ListenThread()
        {
            // An exception from Receive, such as the one it raises once FormClosing closes
            // udpReceiver, ends the listener thread silently; one from a packet's processing
            // skips that packet.
            try
            {
                // Created on the listener thread, which is why FormClosing checks it for null.
                udpReceiver = new UdpClient(55555);
                //IPEndPoint object will allow us to read datagrams sent from any source.
                IPEndPoint remote_IPEndPoint = new IPEndPoint(IPAddress.Any, 55555);
                while (true)
                {
                    // blocks until a message returns on this socket from a remote host.
                    byte[] receivebuffer = udpReceiver.Receive(ref remote_IPEndPoint);
                    // status packets carry fields up to byte offset 93
                    if (receivebuffer == null || receivebuffer.Length < 94)
                        continue;
                    UDPPacket udpPack = new UDPPacket(receivebuffer);
                    // DeviceID stays null when the 32-byte name field has no NUL byte, and such
                    // packets are dropped.
                    if (udpPack.DeviceID == null)
                        continue;
                    try { ProcessData(udpPack, remote_IPEndPoint); }
                    catch (Exception) { }
                }
            }
            catch { }
        }

        public void ProcessData(UDPPacket udpPack, IPEndPoint remoteIPEndPoint)
        {
            if (!sensors.ContainsKey(udpPack.DeviceID))
            {
                try
                {
                    // ListAddDevice posts the row add to the UI thread without waiting, so this
                    // loop pumps messages until the row count changes and then takes the last row
                    // as the new sensor.
                    int oldLen = listLANSensors.Rows.Count;
                    ListAddDevice(udpPack.DeviceID);
                    while (oldLen == listLANSensors.Rows.Count)
                        Application.DoEvents();
                    Sensor sensor = (Sensor)listLANSensors.Rows[listLANSensors.Rows.Count - 1];
                    sensor.IP = remoteIPEndPoint.Address.ToString();
                    sensor.Name = udpPack.DeviceID;
                    // The sensor is registered before Connect, so a later packet with this ID
                    // skips this block even if Connect threw.
                    sensors.Add(udpPack.DeviceID, sensor);
                    sensor.Connect();
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            }
            // Runs for every packet, so each status broadcast triggers one status poll.
            sensors[udpPack.DeviceID].GetValues();
        }

        public void LANModeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (udpReceiver != null)
            {
                udpReceiver.Close();
            }
            udpSender.Close();
            foreach (var sensor in sensors)
            {
                sensors[sensor.Key].Disconnect();
            }
            threadListen.Abort();
        }
        private delegate void AddDeviceDelegate(String val);
        /// <summary>
        /// Off the UI thread it reposts itself with BeginInvoke and returns at once. On the UI
        /// thread it appends a Sensor row and writes the name into column 0.
        /// </summary>
        public void ListAddDevice(String val)
        {
            if (listLANSensors.InvokeRequired)
            {
                listLANSensors.BeginInvoke(new AddDeviceDelegate(ListAddDevice), val);
            }
            else
            {
                listLANSensors.Rows.Add(new Sensor());
                ((Sensor)listLANSensors.Rows[listLANSensors.Rows.Count - 1]).Cells[0].Value = val;
            }
        }

        private void listLANSensors_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only cells of columns 4 to 7 (LED, Röle1 to Röle3) toggle anything; clicks on the
            // name and reading columns, and on the column headers, do nothing.
            if (e.RowIndex < 0 || e.ColumnIndex <= 3 || e.ColumnIndex >= 8)
                return;
            Peripheral peripheral = Peripheral.LED;
            switch (e.ColumnIndex)
            {
                case 4:
                    peripheral = Peripheral.LED;
                    break;
                case 5:
                    peripheral = Peripheral.Relay1;
                    break;
                case 6:
                    peripheral = Peripheral.Relay2;
                    break;
                case 7:
                    peripheral = Peripheral.Relay3;
                    break;
            }
            // The name in column 0 finds the row's sensor. Toggle sends the command and redraws
            // the row from the reply.
            sensors[listLANSensors.Rows[e.RowIndex].Cells[0].Value.ToString()].Toggle(peripheral);
        }
    }
}
