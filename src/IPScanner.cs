/*
 * Finds the machine's active IPv4 interfaces, sweeps a subnet with ping, and resolves a host's MAC
 * address through the Windows SendARP call. The constructor fills MyNetworks. Scan works from
 * MyAddress and MaskAddress, which must be set before it runs, and adds one entry to items for
 * each host that answered. GetMacFromIP and IpToInt are static and do not touch the instance
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RN171
{
    public class IPScanner
    {
        /// <summary>
        /// Filled by GetNetConfig with each interface that is not down and carries a non-loopback
        /// IPv4 address; an interface with several such addresses appears once per address.
        /// </summary>
        List<NetworkInterface> _myNetworks;
        List<IPAddress> _listDevices;
        List<string> _items;
        IPAddress _myAddress;
        IPAddress _maskAddress;

        byte[] zeros = new byte[4];
        public List<NetworkInterface> MyNetworks
        {
            get { return _myNetworks; }
            set { _myNetworks = value; }
        }

        /// <summary>
        /// Pairs one unicast address with its IPv4 mask; ToString shows only the address.
        /// </summary>
        private class MyConfig
        {
            IPAddress _address;
            IPAddress _subNetMask;

            public IPAddress MyAddress
            {
                get { return _address; }
                set { _address = value; }
            }

            public IPAddress MySubNetMask
            {
                get { return _subNetMask; }
                set { _subNetMask = value; }
            }
            public override string ToString()
            {
                return MyAddress.ToString();
            }
        }

        public List<IPAddress> listDevices
        {
            get { return _listDevices; }
            set { _listDevices = value; }
        }

        public List<string> items
        {
            get { return _items; }
            set { _items = value; }
        }

        public IPAddress MyAddress
        {
            get { return _myAddress; }
            set { _myAddress = value; }
        }

        public IPAddress MaskAddress
        {
            get { return _maskAddress; }
            set { _maskAddress = value; }
        }

        public IPScanner()
        {
            GetNetConfig();

        }

        public void GetNetConfig()
        {

            MyNetworks = new List<NetworkInterface>();
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces that are down are skipped entirely; an interface with any other
                // status is examined.
                if (n.OperationalStatus == OperationalStatus.Down)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation ip in n.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        MyConfig conf = new MyConfig();
                        conf.MyAddress = ip.Address;
                        conf.MySubNetMask = ip.IPv4Mask;
                        if (!conf.MyAddress.Equals(IPAddress.Loopback)) MyNetworks.Add(n);
                    }
                }
            }


        }

        public void Scan()
        {
            listDevices = new List<IPAddress>();
            items = new List<string>();

            byte[] bytesBeginIP = new byte[4];
            byte[] bytesEndIP = new byte[4];

            // Throws if MyAddress or MaskAddress is still null, since the constructor sets
            // neither.
            byte[] localMyAddress = this.MyAddress.GetAddressBytes();
            byte[] localMaskAddress = this.MaskAddress.GetAddressBytes();

            for (int i = 0; i < 4; i++)
            {
                bytesBeginIP[i] = (byte)(localMyAddress[i] & localMaskAddress[i]);
            }

            for (int i = 0; i < 4; i++)
            {
                bytesEndIP[i] = (byte)(bytesBeginIP[i] + 255 - localMaskAddress[i]);
            }

            int b1;
            int b2;
            int b3;
            int b4;

            for (b1 = bytesBeginIP[0]; b1 <= bytesEndIP[0]; b1++)
            {
                for (b2 = bytesBeginIP[1]; b2 <= bytesEndIP[1]; b2++)
                {
                    for (b3 = bytesBeginIP[2]; b3 <= bytesEndIP[2]; b3++)
                    {
                        for (b4 = bytesBeginIP[3]; b4 <= bytesEndIP[3]; b4++)
                        {
                            // Any candidate whose last byte is 0 or 255 is skipped, in every block
                            // of a wider range, so the example pings 254 hosts.
                            if ((b4 == 0 || b4 == 255)) continue;

                            Ping ping = new Ping();
                            // Each ping is synchronous with a 1 ms timeout, so the sweep blocks
                            // the calling thread for the whole range.
                            PingReply pingReply = ping.Send(IPAddress.Parse(b1 + "." + b2 + "." + b3 + "." + b4), 1);
                            ping.Dispose();

                            if (pingReply.Status == IPStatus.Success)
                            {
                                // Only replying hosts get a reverse lookup; the result is stored
                                // as "hostname - address" in items, and listDevices stays empty.
                                // A host without a reverse entry is listed under its address.
                                IPHostEntry entry;
                                try { entry = Dns.GetHostEntry(pingReply.Address); }
                                catch (SocketException) { entry = new IPHostEntry { HostName = pingReply.Address.ToString() }; }

                                 items.Add(string.Format("{0} - {1}",entry.HostName,pingReply.Address.ToString()));
                                
                            }
                            

                        }
                    }
                }
            }
        }

        [DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
        internal static extern int SendArp(int destIpAddress, int srcIpAddress,byte[] macAddress, ref int macAddressLength);

        public void VerifySensors()
        {

        }

      
        public static string GetMacFromIP(IPAddress IP, IPAddress myAddress)
        {
            if (IP.AddressFamily != AddressFamily.InterNetwork) throw new ArgumentException("supports just IPv4 addresses");

            int dest = IpToInt(IP);
            int src = IpToInt(myAddress);
            //Convert the IP to Integer format

            byte[] macBytes = new byte[6];

            //6 byte array to hold the MAC Address

            int length = macBytes.Length;


            // A failed lookup throws with SendARP's error code.
            int result = SendArp(dest, src,
                      macBytes, ref   length);
            //Lets send a ARP request to get the MAC Address
            if (result != 0) throw new System.ComponentModel.Win32Exception(result);

            // PhysicalAddress.ToString gives twelve hex digits with no separators, and the regex
            // inserts colons, e.g. 001122AABBCC becomes 00:11:22:AA:BB:CC.
            string macAddress = new PhysicalAddress(macBytes).ToString();
            //Retrieve the unformatted MAC Address from PhysicalAddress object
            string macAddressFormatted = Regex.Replace(macAddress, "(..)(..)(..)(..)(..)(..)", "$1:$2:$3:$4:$5:$6");

            return macAddressFormatted;
        }

        public static int IpToInt(IPAddress IP)
        {
            byte[] ad = IP.GetAddressBytes();
            return BitConverter.ToInt32(ad, 0);
        }
    }
}
