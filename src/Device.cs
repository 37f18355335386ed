/*
 * Drives the module over one Telnet TCP link to port 2000: Connect opens it, SendModule and
 * SendController write text commands, and Disconnect closes it. The cmdMode flag records whether
 * the module is taken to be in command mode. SendModule sets that flag only from confirmed replies
 * to entering or leaving command mode, and clears it before a reboot. Every send goes through
 * client, so Connect must succeed first. The last reply read is kept in ReceivedString.
 */
using System;
using System.Text;
using System.Threading;
namespace RN171
{
    class Device
    {
        public string DeviceID { get; private set; }
        public string MAC { get; private set; }
        public string IP { get; private set; }
        public bool Connected { get; private set; }
        public string ReceivedString { get; private set; }

        /// <summary>
        /// Starts false and Disconnect resets it. SendModule refuses any command whose required
        /// mode does not match this flag, so it has to follow the module's real mode.
        /// </summary>
        private bool cmdMode = false;
        /// <summary>
        /// Null until Connect succeeds and null again after Disconnect. Listen and both send
        /// methods use it directly.
        /// </summary>
        private Telnet client;

        public Device()
        {
            // Address of the module from the DeviceIP setting (169.254.1.1 on the ad-hoc link).
            // The port is fixed at 2000 in Connect.
            IP = Properties.Settings.Default.DeviceIP;
        }

        public Device(string ip)
        {
            IP = ip;
        }

        public void Connect()
        {
            // Any failure while opening the TCP link is replaced by one fixed user-facing message.
            // Connected is set only after the socket has opened.
            try
            {
                client = new Telnet(IP, 2000);
                Connected = true;
            }
            catch
            {
                throw new Exception("Cihaz bulunamadı.\n"+
                                    "Cihazın açık olduğundan ve ağ ayarlarınızın\n"+
                                    "doğruluğundan emin olun.\n"+
                                    "(IP No : 169.254.x.x , Subnet Mask : 255.255.0.0)");
            }
            
        }

        public void Disconnect()
        {
            if (client != null) client.Close();
            client = null;
            Connected = false;
            // A new link starts in data mode.
            cmdMode = false;
        }

        /// <summary>
        /// Returns true only when the reply contains responseText. A command is sent only when
        /// canSend is set: CommandMode needs cmdMode false, and every other command needs it true.
        /// Otherwise nothing is written and false is returned.
        /// </summary>
        public bool SendModule(ModuleCommand cmd, params String[] val)
        {
            bool bResponse = false;
            bool canSend = false;
            string sendText=null, responseText=null;
            switch (cmd)
            {
                case ModuleCommand.CommandMode:
                    // Command mode is entered only from data mode, and $$$ is sent with no
                    // carriage return.
                    canSend = !cmdMode;
                    sendText = "$$$";
                    responseText = "CMD\r\n";
                    break;
                case ModuleCommand.DataMode:
                    canSend = cmdMode;
                    sendText = "exit\r";
                    responseText = "EXIT\r\n";
                    break;
                case ModuleCommand.SetDeviceName:
                    canSend = cmdMode;
                    sendText = "set opt deviceid " + val[0] + '\r';
                    responseText = "AOK\r\n";
                    break;
                case ModuleCommand.SetSSID:
                    canSend = cmdMode;
                    sendText = "set wlan ssid " + val[0] + '\r';
                    responseText = "AOK\r\n";
                    break;
                case ModuleCommand.SetPassword:
                    canSend = cmdMode;
                    sendText = "set wlan phrase " + val[0] + '\r';
                    responseText = "AOK\r\n";
                    break;
                case ModuleCommand.Save:
                    canSend = cmdMode;
                    sendText = "save\r";
                    responseText = "Storing in config\r\n";
                    break;
                case ModuleCommand.Reboot:
                    canSend = cmdMode;
                    sendText = "reboot\r";
                    // Cleared before sending because the module leaves command mode on reboot. No
                    // reply is awaited, so responseText stays null and the call returns false.
                    cmdMode = false;
                    break;
                case ModuleCommand.Scan:
                    canSend = cmdMode;
                    sendText = "scan\r";
                    // The expected text is the echoed command itself, checked against the first
                    // read.
                    responseText = "scan\r";
                    break;
                case ModuleCommand.Join:
                    canSend = cmdMode;
                    sendText = "set wlan join " + val[0] + '\r';
                    responseText = "AOK\r\n";
                    break;
                default:
                    break;
            }
            if (canSend)
            {
                client.Write(StrToByteArray(sendText));
                // Reboot does no read. Every other command reads until Telnet.Read stops at its 1
                // s receive timeout.
                if (cmd != ModuleCommand.Reboot)
                {
                    ReceivedString = Listen();
                    if (ReceivedString != null)
                        bResponse = ReceivedString.Contains(responseText);
                }
                // For a scan, the first read holds only the echo. After 5 s, a second read
                // replaces ReceivedString with the result list that FillTable parses, while
                // bResponse still reflects the echo.
                if (responseText == "scan\r")
                {
                    Thread.Sleep(5000);
                    ReceivedString = Listen();
                }
            }

            // Example: CommandMode with cmdMode false sends $$$. A reply containing CMD\r\n
            // returns true and sets cmdMode. A repeated call then sends nothing and returns false.
            // If the reply is lost, cmdMode stays false.
            if (bResponse)
            {
                if (cmd == ModuleCommand.CommandMode) cmdMode = true;
                else if (cmd == ModuleCommand.DataMode) cmdMode = false;
            }

            return bResponse;
        }

        public void SendController(ControllerCommand cmd, params String[] val)
        {
            switch (cmd)
            {
                case ControllerCommand.ToggleLED:
                    break;
                case ControllerCommand.ToggleRelay1:
                    break;
                case ControllerCommand.ToggleRelay2:
                    break;
                case ControllerCommand.ToggleRelay3:
                    break;
                case ControllerCommand.GetStatus:
                    break;
                case ControllerCommand.AdhocMode:
                    client.Write(StrToByteArray("*STA*1\r\n"));
                    break;
                case ControllerCommand.NormalMode:
                    client.Write(StrToByteArray("*STA*0\r\n"));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns only after the receive timeout passes with no new data, so each call blocks at
        /// least about a second. Returns null if nothing arrived.
        /// </summary>
        public string Listen()
        {
            return client.Read();
        }

        private byte[] StrToByteArray(string str)
        {
            // Outgoing text is UTF-8 encoded, so ASCII commands go out byte for byte.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        private string ByteArrayToStr(byte[] data)
        {
            char[] chars = new char[data.Length];
            for (int i = 0; i < data.Length; ++i)
            {
                chars[i] = (char)data[i];
            }
            return new string(chars);
        }
    }
}
