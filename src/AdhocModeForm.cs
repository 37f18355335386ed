/*
 * Monitors and switches a sensor board over one TCP link that is opened when the form is built.
 * Button clicks write SET commands to the stream, and the timer's ticks and the refresh button
 * write a GET request to the same stream. A background thread reads each 10-byte reply and pushes
 * the readings and on/off states back onto the form through SetControlPropertyThreadSafe. Each
 * change of button text then recolours that button. The stream, client and thread are shared
 * fields that the closing handler tears down.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.IO;

namespace RN171
{
    public partial class AdhocModeForm : Form
    {
        /// <summary>
        /// Selects which button LedRelayStatus updates; the LED maps to byte 6 of a reply and the
        /// three relays to bytes 7 to 9.
        /// </summary>
        private enum Device
        {
            LED,
            Relay1,
            Relay2,
            Relay3
        }

        private enum Status
        {
            On,
            Off
        }

        private TcpClient client;
        private Thread tidListen;
        private Stream stream;
        private byte[] sendBuffer;
        /// <summary>
        /// Reused for every reply; ListenThread only fills its first 10 bytes, and the socket's
        /// receive buffer is sized to its length.
        /// </summary>
        private byte[] receiveBuffer = new byte[1024];

        public AdhocModeForm()
        {
            InitializeComponent();
            StartMonitor();
        }

        private void StartMonitor()
        {
            try
            {
                // The board is reached at the DeviceIP setting's address on TCP port 2000. If the
                // connection fails, client becomes null, stream stays unset, the timer never
                // starts and the buttons are disabled.
                client = new TcpClient(Properties.Settings.Default.DeviceIP, 2000);
                client.ReceiveBufferSize = receiveBuffer.Length;
                stream = client.GetStream();

                tidListen = new Thread(new ThreadStart(ListenThread));
                tidListen.Start();

                tmr.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                client = null;
                gbMonitor.Enabled = false;
            }
        }

        private void btnLED_Click(object sender, EventArgs e)
        {
            // Sends the LED command; the button text only changes when a later reply from the
            // board reports the new state.
            sendBuffer = StrToByteArray("*SET*0\r\n");
            stream.Write(sendBuffer, 0, sendBuffer.Length);
        }

        private void btnRole_Click(object sender, EventArgs e)
        {
            // The three relay buttons share this handler, so the relay number in the command comes
            // from the clicked button's Name.
            string name = ((Button)sender).Name;
            switch (name)
            {
                case "btnRole1":
                    sendBuffer = StrToByteArray("*SET*1\r\n");
                    break;
                case "btnRole2":
                    sendBuffer = StrToByteArray("*SET*2\r\n");
                    break;
                case "btnRole3":
                    sendBuffer = StrToByteArray("*SET*3\r\n");
                    break;
                default:
                    break;
            }
            stream.Write(sendBuffer, 0, sendBuffer.Length);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshValues();
        }

        private void RefreshValues()
        {
            // The GET request is the poll whose reply ListenThread decodes; the timer sends it on
            // each 500 ms tick.
            sendBuffer = StrToByteArray("*GET*0\r\n");
            // A poll can reach a link that the board has just closed, before ListenThread stops
            // the timer; that write fails and is dropped.
            try { stream.Write(sendBuffer, 0, sendBuffer.Length); }
            catch (IOException) { }
        }

        /// <summary>
        /// Runs on a background thread, so every label update has to go through
        /// SetControlPropertyThreadSafe. When the board closes or resets the link, polling stops
        /// and the buttons are disabled.
        /// </summary>
        private void ListenThread()
        {
            while (true)
            {
                // A reply is 10 bytes and may arrive in pieces; a read of 0 bytes means the board
                // closed the link, and an IOException that it reset it.
                int len = 0, n = 1;
                try { while (len < 10 && n > 0) len += n = stream.Read(receiveBuffer, len, 10 - len); }
                catch (IOException) { n = 0; }
                if (n == 0) break;

                // Each reading is two bytes, high byte first: bytes 0x01 and 0x2C give 256 + 44 =
                // 300, and the label gets the bare number.
                SetControlPropertyThreadSafe(lblTemp, "Text", ByteToInt(receiveBuffer[0], receiveBuffer[1]).ToString());
                SetControlPropertyThreadSafe(lblHum, "Text", ByteToInt(receiveBuffer[2], receiveBuffer[3]).ToString());
                SetControlPropertyThreadSafe(lblLight, "Text", ByteToInt(receiveBuffer[4], receiveBuffer[5]).ToString());

                // A state byte equal to 0x31 (ASCII '1') means on; any other value means off.
                if (receiveBuffer[6] == 0x31) LedRelayStatus(Device.LED, Status.On);
                else LedRelayStatus(Device.LED, Status.Off);

                if (receiveBuffer[7] == 0x31) LedRelayStatus(Device.Relay1, Status.On);
                else LedRelayStatus(Device.Relay1, Status.Off);

                if (receiveBuffer[8] == 0x31) LedRelayStatus(Device.Relay2, Status.On);
                else LedRelayStatus(Device.Relay2, Status.Off);

                if (receiveBuffer[9] == 0x31) LedRelayStatus(Device.Relay3, Status.On);
                else LedRelayStatus(Device.Relay3, Status.Off);
            }
            // Reached only after the read loop ends; Invoke runs the timer stop and the disable on
            // the UI thread, which owns the timer and the group box.
            Invoke(new MethodInvoker(delegate { tmr.Stop(); gbMonitor.Enabled = false; }));
        }

        private void LedRelayStatus(Device device, Status status)
        {
            Control control;
            switch (device)
            {
                case Device.LED:
                    control = btnLED;
                    break;
                case Device.Relay1:
                    control = btnRole1;
                    break;
                case Device.Relay2:
                    control = btnRole2;
                    break;
                case Device.Relay3:
                    control = btnRole3;
                    break;
                default:
                    control = null;
                    break;
            }

            // Setting the button's text fires btn_TextChanged, which recolours it.
            switch (status)
            {
                case Status.On:
                    SetControlPropertyThreadSafe(control, "Text", "Açık");
                    break;
                case Status.Off:
                    SetControlPropertyThreadSafe(control, "Text", "Kapalı");
                    break;
                default:
                    break;
            }
        }

        private void tmr_Tick(object sender, EventArgs e)
        {
            RefreshValues();
        }

        private void btn_TextChanged(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            // Only the exact on text turns green; every other text, including the off text, shows
            // red.
            button.ForeColor = button.Text == "Açık" ? Color.Green : Color.Red;
        }

        delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);

        private int ByteToInt(byte msb, byte lsb)
        {
            int val = 0;
            // Shifts the high byte into bits 8 to 15 and ORs the low byte in, so the result ranges
            // from 0 to 65535.
            val = msb << 8;
            val |= lsb;
            return val;
        }

        public byte[] StrToByteArray(string str)
        {
            // Every command here is ASCII, so each character becomes one byte: the 8-character
            // "*SET*0\r\n" gives 8 bytes.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            // When called from the listen thread, the call is marshalled to the control's UI
            // thread with Invoke, which blocks until it has run, and re-enters this method there.
            if (control.InvokeRequired)
            {
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // On the UI thread the property is set by name through reflection, so propertyName
                // must match a public settable property of the control's type.
                control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }

        private void AdhocModeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the reader before closing the stream it reads from, then closes the client and
            // stops polling.
            if (tidListen != null) tidListen.Abort();
            if (stream != null) stream.Close();
            if (client != null) client.Close();
            client = null;
            tmr.Stop();
        }
    }
}
