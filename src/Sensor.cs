/*
 * A grid row that also owns the Telnet link to one device. Its property setters write straight
 * into the row's cells, so decoding a reply updates the display with no other code involved.
 * Connect creates the client and the shared 1024-byte buffer, and it must run before GetValues,
 * Toggle or SendController. GetValues and Toggle each write one command line through
 * SendController, read the reply into buffer and decode it with ChangeValues. Cells 1 to 3 show
 * temperature, humidity and light as numbers, and cells 4 to 7 show the LED and three relays as
 * "Açık" or "Kapalı".
 */
using System;
using System.Windows.Forms;

namespace RN171
{
    /// <summary>
    /// Sensor class
    /// </summary>
    public class Sensor : DataGridViewRow
    {
        #region Variables (private)

        // Telnet Client
        private Telnet client;

        // Data buffer
        private byte[] buffer;

        // Command mode
        private bool cmdMode;

        // Sensor data
        private string name;
        /// <summary>
        /// Address used by Connect, so it must be set before Connect runs.
        /// </summary>
        private string ip;
        private string mac;
        /// <summary>
        /// Last decoded readings. Each comes from a 16-bit big-endian pair in the status reply, so
        /// it ranges from 0 to 65535.
        /// </summary>
        private int temperature;
        private int humidity;
        private int light;
        private bool led;
        /// <summary>
        /// States of relays 1 to 3, mirrored in cells 5 to 7.
        /// </summary>
        private bool role1;
        private bool role2;
        private bool role3;

        #endregion

        #region Structure
        /// <summary>
        /// Name and MAC are plain storage with no cell behind them. The device name shown in column
        /// 0 is written separately by the LAN form.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }
        public string MAC
        {
            get { return mac; }
            set { mac = value; }
        }
        /// <summary>
        /// The setter is private, so only ChangeValues changes the reading, and it writes the value
        /// to cell 1 as a decimal string.
        /// </summary>
        public int Temperature
        {
            get { return temperature; }
            private set
            {
                temperature = value;
                Cells[1].Value = value.ToString();
            }
        }
        public int Humidity
        {
            get { return humidity; }
            private set
            {
                humidity = value;
                Cells[2].Value = value.ToString();
            }
        }
        /// <summary>
        /// Unlike the other readings, its setter is public, and any assignment also rewrites cell
        /// 3.
        /// </summary>
        public int Light
        {
            get { return light; }
            set
            {
                light = value;
                Cells[3].Value = value.ToString();
            }
        }
        /// <summary>
        /// True shows "Açık" in cell 4, and false shows "Kapalı".
        /// </summary>
        public bool Led
        {
            get { return led; }
            private set
            {
                led = value;
                Cells[4].Value = value ? "Açık" : "Kapalı";
            }
        }
        public bool Role1
        {
            get { return role1; }
            private set
            {
                role1 = value;
                Cells[5].Value = value ? "Açık" : "Kapalı";
            }

        }
        public bool Role2
        {
            get { return role2; }
            private set
            {
                role2 = value;
                Cells[6].Value = value ? "Açık" : "Kapalı";
            }
        }
        public bool Role3
        {
            get { return role3; }
            private set 
            { 
                role3 = value;
                Cells[7].Value = value ? "Açık" : "Kapalı";
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Parametresiz sınıf oluşturucu
        /// </summary>
        public Sensor()
        {

        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Sensör ile haberleşmek için bağlanır
        /// </summary>
        public void Connect()
        {
            // Opens a Telnet connection to port 2000 of IP and allocates the single receive buffer
            // that every later reply is read into.
            client = new Telnet(IP, 2000);
            buffer = new byte[1024];
        }

        /// <summary>
        /// Sensör ile bağlanıtılı olan iletişimi kapatır
        /// </summary>
        public void Disconnect()
        {
            // client is null when Connect failed, and then there is nothing to close.
            if (client != null) client.Close();
        }

        /// <summary>
        /// Sensörden değerleri alır ve arayüzdekilerle günceller
        /// </summary>
        public void GetValues()
        {
            // One poll writes "*GET*0" followed by CR LF, reads the reply into buffer, then
            // decodes bytes 0 to 9 into the properties and cells.
            SendController(Sensor.ControllerCommand.GetStatus);
            client.ReadBytes(buffer);
            ChangeValues();
        }

        /// <summary>
        /// Çevresel birimlerin değerlerini konumlandırıyor
        /// </summary>
        /// <param name="p"></param>
        public void Toggle(Peripheral p)
        {
            // Each peripheral maps to one "*SET*n" line, where n is 0 for the LED and 1 to 3 for
            // the relays. A value outside the four cases sends nothing but still reads and decodes
            // a reply.
            switch (p)
            {
                case Peripheral.LED:
                    SendController(Sensor.ControllerCommand.ToggleLED);
                    break;
                case Peripheral.Relay1:
                    SendController(Sensor.ControllerCommand.ToggleRelay1);
                    break;
                case Peripheral.Relay2:
                    SendController(Sensor.ControllerCommand.ToggleRelay2);
                    break;
                case Peripheral.Relay3:
                    SendController(Sensor.ControllerCommand.ToggleRelay3);
                    break;
            }
            // The answer to a toggle is decoded like a status reply, so the row shows whatever
            // state the reply carries.
            client.ReadBytes(buffer);
            ChangeValues();
        }

        /// <summary>
        /// WiFly module commands
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="val"></param>
        public void SendModule(ModuleCommand cmd, params string[] val)
        {
            bool check = false;
            bool changeMode = false;
            string str = null;
            string answer = null;

            switch (cmd)
            {
                case ModuleCommand.CommandMode:
                    changeMode = !cmdMode;
                    str = "$$$";
                    answer = "CMD\r\n";
                    break;
                case ModuleCommand.DataMode:
                    changeMode = cmdMode;
                    str = "exit\r";
                    answer = "EXIT\r\n";
                    break;
                case ModuleCommand.SetDeviceName:
                    changeMode = cmdMode;
                    str = String.Format("set opt deviceid {0}\r", val[0]);
                    answer = "AOK\r\n";
                    break;
                case ModuleCommand.SetSSID:
                    changeMode = cmdMode;
                    str = String.Format("set wlan ssid {0}\r", val[0]);
                    answer = "AOK\r\n";
                    break;
                case ModuleCommand.SetPassword:
                    changeMode = cmdMode;
                    str = String.Format("set wlan phrase {0}\r", val[0]);
                    answer = "AOK\r\n";
                    break;
                case ModuleCommand.Save:
                    changeMode = cmdMode;
                    str = "save\r";
                    answer = "Storing in config\r\n";
                    break;
                case ModuleCommand.Reboot:
                    changeMode = cmdMode;
                    str = "reboot\r";
                    cmdMode = false;
                    break;
                case ModuleCommand.Scan:
                    changeMode = cmdMode;
                    str = "scan\r";
                    answer = "scan\r";
                    break;
                case ModuleCommand.Join:
                    changeMode = cmdMode;
                    str = String.Format("set wlan join {0}\r", val[0]);
                    answer = "AOK\r\n";
                    break;
            }
        }

        /// <summary>
        /// Mikrodenetleyici komutları
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="val"></param>
        public void SendController(ControllerCommand cmd, params string[] val)
        {
            // Every command is a short ASCII line of the form *XXX*d ending in CR LF, where the
            // three letters pick the action and the digit its target or value. A value with no
            // case writes nothing.
            switch (cmd)
            {
                case ControllerCommand.ToggleLED:
                    client.Write(StrToByteArray("*SET*0\r\n"));
                    break;
                case ControllerCommand.ToggleRelay1:
                    client.Write(StrToByteArray("*SET*1\r\n"));
                    break;
                case ControllerCommand.ToggleRelay2:
                    client.Write(StrToByteArray("*SET*2\r\n"));
                    break;
                case ControllerCommand.ToggleRelay3:
                    client.Write(StrToByteArray("*SET*3\r\n"));
                    break;
                case ControllerCommand.GetStatus:
                    client.Write(StrToByteArray("*GET*0\r\n"));
                    break;
                case ControllerCommand.AdhocMode:
                    client.Write(StrToByteArray("*STA*1\r\n"));
                    break;
                case ControllerCommand.NormalMode:
                    client.Write(StrToByteArray("*STA*0\r\n"));
                    break;
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Stringi byte dizisine çeviren fonksiyon
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private byte[] StrToByteArray(string str)
        {
            // The command strings are pure ASCII, so UTF-8 yields one byte per character: "*GET*0"
            // plus CR LF becomes 8 bytes.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Byte dizisini stringe çeviren fonksiyon
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string ByteArrayToStr(byte[] data)
        {
            // Maps each byte to the char with the same code, one to one, so bytes above 127 become
            // Latin-1 characters rather than being decoded as UTF-8.
            char[] arr = new char[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                arr[i] = (char)data[i];
            }
            return new string(arr);
        }

        /// <summary>
        /// Sensörden gelen değerleri ayıklıyor
        /// </summary>
        private void ChangeValues()
        {
            // The caller has already read the reply into buffer.
            // Status reply layout: bytes 0-1 are temperature, 2-3 humidity and 4-5 light, each a
            // big-endian 16-bit value. Bytes 6-9 are the LED and relays 1-3, and each counts as on
            // only for the ASCII character '1'. The buffer is not cleared between reads, so bytes
            // past the end of a short reply keep their earlier contents.
            Temperature = ByteToInt(buffer[0], buffer[1]);
            Humidity = ByteToInt(buffer[2], buffer[3]);
            Light = ByteToInt(buffer[4], buffer[5]);
            // The comparison is with the byte value of the character '1' (49), so a reply byte of
            // 0x01 or '0' both count as off.
            if (buffer[6] == '1')
                Led = true;
            else
                Led = false;
            if (buffer[7] == '1')
                Role1 = true;
            else
                Role1 = false;
            if (buffer[8] == '1')
                Role2 = true;
            else
                Role2 = false;
            if (buffer[9] == '1')
                Role3 = true;
            else
                Role3 = false;
        }

        /// <summary>
        /// Byte tipindeki iki sayıyı sayı tipine çeviriyor
        /// </summary>
        /// <param name="msb"></param>
        /// <param name="lsb"></param>
        /// <returns></returns>
        private int ByteToInt(byte msb, byte lsb)
        {
            // Combines a big-endian pair: msb 0x01 and lsb 0x2C give 256 + 44 = 300. Both inputs
            // are bytes, so the result is always 0 to 65535 and never negative.
            int i = 0;
            i = msb << 8;
            i |= lsb;
            return i;
        }

        #endregion

        #region Enums
        /// <summary>
        /// Selectors for SendModule's switch.
        /// </summary>
        public enum ModuleCommand
        {
            CommandMode,
            DataMode,
            SetDeviceName,
            SetSSID,
            SetPassword,
            Save,
            Reboot,
            Join,
            Scan
        };

        /// <summary>
        /// Selectors for SendController. Each maps to one fixed text line, for example AdhocMode to
        /// "*STA*1" and NormalMode to "*STA*0".
        /// </summary>
        public enum ControllerCommand
        {
            ToggleLED,
            ToggleRelay1,
            ToggleRelay2,
            ToggleRelay3,
            GetStatus,
            AdhocMode,
            NormalMode
        };
        #endregion  
    }  
}
