// Stand-in for the sensor board: a Wi-Fi module's text command protocol on TCP port 2000 in front
// of a microcontroller with a temperature, humidity and light sensor, an LED and three relays, and
// the module's UDP status packets to port 55555. It is not the board's firmware.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BoardStub
{
    public class Board
    {
        public string Address = "127.0.0.1";
        public string Target = "127.0.0.1";
        public int Temperature, Humidity, Light;
        /// <summary>
        /// "SSID,channel,RSSI,security,MAC" for each network the scan reports.
        /// </summary>
        public List<string> Networks = new List<string>();
        /// <summary>
        /// LED, relay 1, relay 2, relay 3; all off at start.
        /// </summary>
        public bool[] States = new bool[4];
        public bool AdhocMode;
        /// <summary>
        /// What set commands changed, and what the last save kept: deviceid, ssid, phrase, join.
        /// </summary>
        public Dictionary<string, string> Config = new Dictionary<string, string>();
        public Dictionary<string, string> Saved = new Dictionary<string, string>();
        /// <summary>
        /// Every command received, in order.
        /// </summary>
        public List<string> Received = new List<string>();

        private TcpListener listener;
        private List<TcpClient> links = new List<TcpClient>();
        private Timer udpTimer;
        private bool running;
        private DateTime started = DateTime.Now;

        public Board(params string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--ip": Address = v; break;
                    case "--target": Target = v; break;
                    case "--id": Saved["deviceid"] = v; break;
                    case "--temp": Temperature = int.Parse(v); break;
                    case "--hum": Humidity = int.Parse(v); break;
                    case "--light": Light = int.Parse(v); break;
                    case "--net": Networks.Add(v); break;
                    default: throw new ArgumentException("bilinmeyen seçenek: " + args[i]);
                }
            }
            Config = new Dictionary<string, string>(Saved);
        }

        public void Start()
        {
            running = true;
            Open();
            new Thread(Listen) { IsBackground = true }.Start();
            udpTimer = new Timer(SendStatusPacket, null, 0, 5000);
        }

        public void Stop()
        {
            running = false;
            udpTimer.Dispose();
            CloseLinks();
        }

        private void Open()
        {
            lock (links)
            {
                if (!running) return;
                listener = new TcpListener(IPAddress.Parse(Address), 2000);
                listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Start();
            }
        }

        /// <summary>
        /// Accepts on TCP port 2000 until stopped; a reboot closes the links and the listener, which
        /// opens again about a second later.
        /// </summary>
        private void Listen()
        {
            while (running)
            {
                try
                {
                    while (true)
                    {
                        TcpClient link = listener.AcceptTcpClient();
                        lock (links) links.Add(link);
                        new Thread(() => Serve(link)) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                Thread.Sleep(1000);
                Open();
            }
        }

        private void CloseLinks()
        {
            lock (links)
            {
                listener.Stop();
                foreach (TcpClient link in links) link.Close();
                links.Clear();
            }
        }

        /// <summary>
        /// One connection: data mode first; "$$$" enters command mode, where each line ending in CR
        /// is echoed and answered.
        /// </summary>
        private void Serve(TcpClient link)
        {
            NetworkStream stream = link.GetStream();
            bool commandMode = false;
            StringBuilder line = new StringBuilder();
            byte[] buf = new byte[256];
            try
            {
                int n;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        line.Append((char)buf[i]);
                        string text = line.ToString();
                        if (!commandMode && text.EndsWith("$$$"))
                        {
                            Log("$$$");
                            Write(stream, "CMD\r\n");
                            commandMode = true;
                        }
                        else if (!commandMode && buf[i] == '\n')
                            DataCommand(stream, text.Trim());
                        else if (commandMode && buf[i] == '\r')
                        {
                            Write(stream, text);
                            commandMode = Command(stream, text.TrimEnd('\r'));
                        }
                        else continue;
                        line.Clear();
                    }
                }
            }
            catch (Exception) { }
            link.Close();
        }

        private void DataCommand(NetworkStream stream, string cmd)
        {
            Log(cmd);
            if (cmd.StartsWith("*GET*"))
                Write(stream, Status());
            else if (cmd.StartsWith("*SET*"))
            {
                int n = int.Parse(cmd.Substring(5));
                lock (States) States[n] = !States[n];
                Write(stream, Status());
            }
            else if (cmd.StartsWith("*STA*"))
                AdhocMode = cmd.Substring(5) == "1";
        }

        /// <summary>
        /// Returns whether the link stays in command mode.
        /// </summary>
        private bool Command(NetworkStream stream, string cmd)
        {
            Log(cmd);
            string[] setKeys = { "set opt deviceid ", "set wlan ssid ", "set wlan phrase ", "set wlan join " };
            foreach (string key in setKeys.Where(k => cmd.StartsWith(k)))
            {
                lock (Config) Config[key.Split(' ')[2]] = cmd.Substring(key.Length);
                Write(stream, "AOK\r\n");
            }
            switch (cmd)
            {
                case "save":
                    lock (Config) Saved = new Dictionary<string, string>(Config);
                    Console.WriteLine("{0} kaydedildi: {1}", Address, string.Join(", ", Saved.Select(p => p.Key + "=" + p.Value)));
                    Write(stream, "Storing in config\r\n");
                    break;
                case "exit":
                    Write(stream, "EXIT\r\n");
                    return false;
                case "scan":
                    new Thread(() =>
                    {
                        Thread.Sleep(3000);
                        try { Write(stream, ScanResult()); }
                        catch (Exception) { }
                    }) { IsBackground = true }.Start();
                    break;
                case "reboot":
                    Config = new Dictionary<string, string>(Saved);
                    CloseLinks();
                    break;
            }
            return true;
        }

        /// <summary>
        /// One line a network: " 01 home 6 -45 WPA2 aa:bb:cc:dd:ee:01".
        /// </summary>
        private string ScanResult()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Networks.Count; i++)
                sb.AppendFormat(" {0:00} {1}\r\n", i + 1, Networks[i].Replace(',', ' '));
            return sb.ToString();
        }

        /// <summary>
        /// 10 bytes: temperature, humidity and light big-endian, then '1' or '0' for the LED and
        /// relays 1-3.
        /// </summary>
        private byte[] Status()
        {
            byte[] data = new byte[10];
            int[] values = { Temperature, Humidity, Light };
            for (int i = 0; i < 3; i++)
            {
                data[2 * i] = (byte)(values[i] >> 8);
                data[2 * i + 1] = (byte)values[i];
            }
            lock (States)
                for (int i = 0; i < 4; i++) data[6 + i] = (byte)(States[i] ? '1' : '0');
            return data;
        }

        /// <summary>
        /// 110 bytes: the joined network's MAC, channel and RSSI at 0-7, TCP port 2000 at 8-9,
        /// seconds since start at 10-13, time of day at 18, the device id NUL-terminated at 60.
        /// </summary>
        private void SendStatusPacket(object state)
        {
            byte[] data = new byte[110];
            string ssid, id;
            Saved.TryGetValue("ssid", out ssid);
            Saved.TryGetValue("deviceid", out id);
            string[] ap = Networks.Select(n => n.Split(',')).FirstOrDefault(n => n[0] == ssid);
            if (ap != null)
            {
                string[] mac = ap[4].Split(':');
                for (int i = 0; i < 6; i++) data[i] = Convert.ToByte(mac[i], 16);
                data[6] = (byte)int.Parse(ap[1]);
                data[7] = (byte)int.Parse(ap[2]);
            }
            data[8] = 2000 >> 8;
            data[9] = 2000 & 0xff;
            int rtc = (int)(DateTime.Now - started).TotalSeconds;
            for (int i = 0; i < 4; i++) data[10 + i] = (byte)(rtc >> (24 - 8 * i));
            Encoding.ASCII.GetBytes(DateTime.Now.ToString("HH:mm:ss"), 0, 8, data, 18);
            byte[] name = Encoding.ASCII.GetBytes(id ?? "");
            Array.Copy(name, 0, data, 60, Math.Min(name.Length, 31));
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse(Address), 0)))
                udp.Send(data, data.Length, Target, 55555);
        }

        private void Write(NetworkStream stream, string text)
        {
            Write(stream, Encoding.ASCII.GetBytes(text));
        }

        private void Write(NetworkStream stream, byte[] data)
        {
            lock (stream) stream.Write(data, 0, data.Length);
        }

        private void Log(string cmd)
        {
            lock (Received) Received.Add(cmd);
            Console.WriteLine("{0}: {1}", Address, cmd);
        }
    }
}
