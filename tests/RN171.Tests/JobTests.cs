using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BoardStub;
using Xunit;

namespace RN171.Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the program's own forms, against boards of the
    /// stand-in on 127.0.0.1 and 127.0.0.2.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Boards made by Start. Dispose stops each one, which stops its TCP listener on port 2000,
        /// closes its links and ends its UDP timer.
        /// </summary>
        private readonly List<Board> boards = new List<Board>();
        /// <summary>
        /// Listeners made by Fake. Stopping them in Dispose makes the blocked AcceptTcpClient
        /// throw, and that ends the accept thread through its catch.
        /// </summary>
        private readonly List<TcpListener> fakes = new List<TcpListener>();

        public JobTests()
        {
            // xUnit builds a new instance for each test, so every test begins with the program's
            // device address set to the kitchen board's address. Tests that need another board
            // change it before they create the form.
            Properties.Settings.Default["DeviceIP"] = "127.0.0.1";
        }

        public void Dispose()
        {
            // ToList copies the list first, because closing a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            // Pumps the messages that the closes queued before the boards and listeners the forms
            // talked to go away.
            Application.DoEvents();
            foreach (Board board in boards) board.Stop();
            foreach (TcpListener fake in fakes) fake.Stop();
            // One test turns cross-thread checking on, so it is turned off again for the tests
            // after it.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        private Board Kitchen()
        {
            return Start("--ip", "127.0.0.1", "--id", "kitchen", "--temp", "23", "--hum", "45", "--light", "300",
                "--net", "home,6,-45,WPA2,aa:bb:cc:dd:ee:01", "--net", "cafe,11,-70,Open,aa:bb:cc:dd:ee:02",
                "--net", "misafir agi,1,-80,WPA2,aa:bb:cc:dd:ee:03");
        }

        private Board Garage()
        {
            return Start("--ip", "127.0.0.2", "--id", "garage", "--temp", "18", "--hum", "60", "--light", "120");
        }

        private Board Start(params string[] args)
        {
            Board board = new Board(args);
            board.Start();
            boards.Add(board);
            return board;
        }

        /// <summary>
        /// A board on 127.0.0.4:2000 written for one case: serve gets each link it accepts.
        /// </summary>
        private void Fake(Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Parse("127.0.0.4"), 2000);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            fakes.Add(listener);
            new Thread(() =>
            {
                // serve runs on the accept thread, so links are handled one after another. The
                // loop ends when Dispose stops the listener and AcceptTcpClient throws.
                try { while (true) serve(listener.AcceptTcpClient()); }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        private static void Read(TcpClient link, int count)
        {
            byte[] data = new byte[count];
            // Loops because one stream read may return fewer bytes than asked for. The bytes are
            // dropped; the call only waits until count bytes have arrived, for example one 8-byte
            // request.
            for (int n = 0; n < count; ) n += link.GetStream().Read(data, n, count - n);
        }

        /// <summary>
        /// Runs action, closing each message box it shows; returns how many there were.
        /// </summary>
        private static int Answered(Action action)
        {
            int boxes = 0;
            // The timer ticks only while the message loop runs, that is while action pumps
            // messages, as a modal message box does. Boxes are matched by the type name
            // MessageBoxForm.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes++;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return boxes;
        }

        private static void Until(Func<bool> done, int seconds = 30)
        {
            // Pumps messages between checks so the forms' invokes and timers can run on this
            // thread. Throws TimeoutException after the given seconds, 30 by default, so a hung
            // test fails instead of waiting.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls. Single throws if the name is missing or appears twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void ClickCell(DataGridView grid, int column, int row)
        {
            // Setting CurrentCell first keeps the grid's selection in step with the click.
            // OnCellClick is protected, so it is called through reflection, and it raises
            // CellClick as a mouse click would.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        private static int Count(Board board, string command)
        {
            // Locked because the board's serving threads append to Received while the test reads
            // it.
            lock (board.Received) return board.Received.Count(c => c == command);
        }

        /// <summary>
        /// Waits until the settings window's scan thread has listed its networks.
        /// </summary>
        private static DataGridView Scanned(SettingsForm form, Board board, int scans)
        {
            // The stub writes its scan result 3 s after it logs scan, so the wait also needs the
            // status label to be empty again. The extra sleep and DoEvents give the grid time to
            // take the rows.
            ToolStripItem status = Find<StatusStrip>(form, "statusStrip1").Items["lblStatus"];
            Until(() => Count(board, "scan") == scans && status.Text == "");
            Thread.Sleep(200);
            Application.DoEvents();
            return Find<DataGridView>(form, "listDevices");
        }

        private static string[] Column(DataGridView grid, int column)
        {
            // Each value is cast to string, so a cell that holds anything else makes the cast
            // throw.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray();
        }

        [Fact]
        public void MainWindowOpensTheAdhocAndLanWindows()
        {
            Kitchen();
            FormMonitor main = new FormMonitor();
            main.Show();
            Assert.Equal("WiFly Monitör", main.Text);

            // PerformClick runs each click handler at once, so both windows exist when the asserts
            // below run.
            Find<Button>(main, "btnAdhoc").PerformClick();
            Find<Button>(main, "btnLan").PerformClick();

            Assert.Single(Application.OpenForms.OfType<AdhocModeForm>());
            // the LAN window is closed only once it has added the board's row
            DataGridView lan = Find<DataGridView>(Application.OpenForms.OfType<LANModeForm>().Single(), "listLANSensors");
            Until(() => lan.Rows.Count == 1 && lan.Rows[0].Cells[7].Value != null);
        }

        [Fact]
        public void SettingsScanListsNetworksAndAsksAPasswordOnlyForSecuredOnes()
        {
            Board board = Kitchen();
            FormMonitor main = new FormMonitor();
            main.Show();
            // the scan thread's status text reaches the window through its UI thread
            Control.CheckForIllegalCrossThreadCalls = true;
            Find<Button>(main, "btnAyarla").PerformClick();
            SettingsForm form = Application.OpenForms.OfType<SettingsForm>().Single();

            // Opening the settings window starts one scan. The board logs $$$, set wlan join 0 and
            // scan, in that order, and the grid lists the networks in the board's order.
            DataGridView grid = Scanned(form, board, 1);
            Assert.Equal(new[] { "home", "cafe", "misafir agi" }, Column(grid, 0));
            Assert.Equal(new[] { "$$$", "set wlan join 0", "scan" }, board.Received);

            TextBox pass = Find<TextBox>(form, "txtPass");
            // Row 0 is home (WPA2) and row 1 is cafe (Open). The password box is enabled only for
            // the secured one.
            ClickCell(grid, 0, 0);
            Assert.True(pass.Enabled);
            ClickCell(grid, 0, 1);
            Assert.False(pass.Enabled);

            // a second Yenile while the scan runs starts no other scan
            Find<Button>(form, "btnYenile").PerformClick();
            Find<Button>(form, "btnYenile").PerformClick();
            // The board's count of scan commands must reach 2 in all: one from opening the window
            // and one from the two clicks.
            Assert.Equal(new[] { "home", "cafe", "misafir agi" }, Column(Scanned(form, board, 2), 0));
        }

        [Fact]
        public void SettingsSaveStoresNameNetworkAndPasswordThenJoins()
        {
            Board board = Kitchen();
            SettingsForm form = new SettingsForm();
            form.Show();
            // Row 0 is home, a secured network, so a password is typed below.
            ClickCell(Scanned(form, board, 1), 0, 0);
            Find<TextBox>(form, "txtCihazAdi").Text = "salon";
            Find<TextBox>(form, "txtPass").Text = "gizli";

            // PerformClick returns only after the whole exchange is done and the window has closed
            // itself.
            Find<Button>(form, "btnKaydet").PerformClick();

            Assert.True(form.IsDisposed);
            // Saved holds what the last save kept. The stub's reboot sets Config back to Saved, so
            // join 1 from the last set command is kept along with the earlier values.
            Assert.Equal(new Dictionary<string, string> { { "deviceid", "salon" }, { "ssid", "home" }, { "phrase", "gizli" }, { "join", "1" } }, board.Saved);
            // Everything after the name. The ssid and phrase are saved, the link leaves command
            // mode, *STA*1 is sent and the board reboots. Then *STA*0 is sent, the link enters
            // command mode again, join 1 is set and saved, and the board reboots a second time.
            Assert.Equal(new[] { "set wlan ssid home", "set wlan phrase gizli", "save", "exit", "*STA*1", "$$$", "reboot", "*STA*0", "$$$", "set wlan join 1", "save", "reboot" },
                board.Received.SkipWhile(c => c != "set opt deviceid salon").Skip(1));

            // an empty name box sends no device name
            board.Received.Clear();
            Thread.Sleep(2000); // the board listens again about a second after its reboot
            form = new SettingsForm();
            form.Show();
            // Row 1 is cafe, an Open network, so no password is typed.
            ClickCell(Scanned(form, board, 1), 0, 1);
            Find<Button>(form, "btnKaydet").PerformClick();

            Assert.DoesNotContain(board.Received, c => c.StartsWith("set opt deviceid"));
            // The name stays from the earlier save, because the stub's Config starts from Saved
            // after a reboot and no set opt deviceid changed it.
            Assert.Equal("salon", board.Saved["deviceid"]);
            Assert.Equal("cafe", board.Saved["ssid"]);
        }

        [Fact]
        public void SettingsSaveNeedsANetworkAndGivesUpOnABoardThatDoesNotComeBack()
        {
            // The garage board has no networks, so Save is pressed with no row picked.
            Properties.Settings.Default["DeviceIP"] = "127.0.0.2";
            Board garage = Garage();
            SettingsForm form = new SettingsForm();
            form.Show();
            Scanned(form, garage, 1);
            Find<Button>(form, "btnKaydet").PerformClick();
            // Save sent nothing more: the log still holds only the commands from the opening scan.
            Assert.Equal(new[] { "$$$", "set wlan join 0", "scan" }, garage.Received);
            form.Close();

            // the board reboots and stays off: after 30 s the message, and the window stays
            Properties.Settings.Default["DeviceIP"] = "127.0.0.1";
            Board kitchen = Kitchen();
            form = new SettingsForm();
            form.Show();
            ClickCell(Scanned(form, kitchen, 1), 0, 1);
            new Thread(() =>
            {
                while (Count(kitchen, "reboot") == 0) Thread.Sleep(20);
                kitchen.Stop();
            }) { IsBackground = true }.Start();
            // Exactly one message box appears during Save, and the window is still open
            // afterwards.
            Assert.Equal(1, Answered(() => Find<Button>(form, "btnKaydet").PerformClick()));
            Assert.False(form.IsDisposed);
        }

        [Fact]
        public void AdhocMonitorShowsTheBoardAndItsButtonsSwitchIt()
        {
            Board board = Kitchen();
            AdhocModeForm form = new AdhocModeForm();
            form.Show();

            Button led = Find<Button>(form, "btnLED");
            // The labels show the board's readings, and the LED text is Kapalı while all of States
            // are false.
            Until(() => Find<Label>(form, "lblTemp").Text == "23" && Find<Label>(form, "lblHum").Text == "45"
                && Find<Label>(form, "lblLight").Text == "300" && led.Text == "Kapalı");
            Assert.Equal(Color.Red, led.ForeColor);

            // The stub toggles the entry that each *SET* command names, so the LED (index 0) and
            // relay 2 (index 2) turn on.
            led.PerformClick();
            Find<Button>(form, "btnRole2").PerformClick();

            Until(() => led.Text == "Açık" && Find<Button>(form, "btnRole2").Text == "Açık");
            Assert.Equal(Color.Green, led.ForeColor);
            Assert.Equal(new[] { true, false, true, false }, board.States);
        }

        [Fact]
        public void AdhocMonitorJoinsSplitRepliesAndStopsWithoutABoard()
        {
            // no board: the message, and the buttons send nothing
            Properties.Settings.Default["DeviceIP"] = "127.0.0.4";
            AdhocModeForm form = null;
            // The message box appears while the constructor runs, so the form is built inside
            // Answered.
            Assert.Equal(1, Answered(() => form = new AdhocModeForm()));
            form.Show();
            // These clicks must finish without an exception reaching the test.
            Find<Button>(form, "btnLED").PerformClick();
            Find<Button>(form, "btnRefresh").PerformClick();
            form.Close();

            // each reply comes in two pieces, and then the board closes the link
            bool answered = false;
            // Keeps the link open until the test has seen the values, so reading the replies and
            // handling the close are checked one after the other.
            ManualResetEvent release = new ManualResetEvent(false);
            Fake(link =>
            {
                // Readings 23, 45 and 0x012C = 300, big-endian as in Status, then LED on, relay 1
                // off, relay 2 on, relay 3 off.
                byte[] reply = { 0, 23, 0, 45, 1, 44, (byte)'1', (byte)'0', (byte)'1', (byte)'0' };
                for (int i = 0; i < 3; i++)
                {
                    // Each request is 8 bytes. The reply's first 6 bytes and its last 4 arrive 100
                    // ms apart, so the window must join them.
                    Read(link, 8);
                    link.GetStream().Write(reply, 0, 6);
                    Thread.Sleep(100);
                    link.GetStream().Write(reply, 6, 4);
                }
                answered = true;
                release.WaitOne();
                // Shutting down only the send side gives the window's read an end of stream.
                link.Client.Shutdown(SocketShutdown.Send);
            });
            form = new AdhocModeForm();
            form.Show();
            Until(() => answered && Find<Label>(form, "lblTemp").Text == "23" && Find<Label>(form, "lblLight").Text == "300"
                && Find<Button>(form, "btnLED").Text == "Açık" && Find<Button>(form, "btnRole2").Text == "Açık");
            release.Set();
            // The monitor group box is disabled once the window has stopped after the board closed
            // the link.
            Until(() => !Find<GroupBox>(form, "gbMonitor").Enabled);
        }

        [Fact]
        public void LanMonitorListsEachBoardAndTogglesTheClickedOne()
        {
            // The boards start after the window is open, so the packets they send at once and
            // every 5 s reach its listener.
            LANModeForm form = new LANModeForm();
            form.Show();
            Board kitchen = Kitchen();
            Board garage = Garage();
            DataGridView grid = Find<DataGridView>(form, "listLANSensors");

            // Waits until there are two rows and the eighth cell (relay 3) of each has a value,
            // which happens only after a status reply has filled the row.
            Until(() => grid.Rows.Count == 2 && grid.Rows.Cast<DataGridViewRow>().All(r => r.Cells[7].Value != null));
            // Row order is not fixed, so the garage row is found by its name and the kitchen row
            // is the other one.
            int row = Array.IndexOf(Column(grid, 0), "garage");
            Assert.Equal(new[] { "garage", "18", "60", "120", "Kapalı", "Kapalı", "Kapalı", "Kapalı" },
                grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));
            Assert.Equal("300", grid.Rows[1 - row].Cells[3].Value);

            // a click on a column header: the .NET grid raises CellClick with row -1, Mono's grid
            // does not, so the handler is called here as .NET would call it
            typeof(LANModeForm).GetMethod("listLANSensors_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(5, -1) });
            // Column 5 is relay 1, the second entry of States. The header call before it must
            // change no board.
            ClickCell(grid, 5, row);

            Assert.Equal(new[] { false, true, false, false }, garage.States);
            Assert.Equal(new bool[4], kitchen.States);
            Until(() => (string)grid.Rows[row].Cells[5].Value == "Açık");

            // a packet under 94 bytes, and one whose name holds no NUL, add no row and leave the
            // listener polling
            byte[] shortPacket = new byte[93];
            Encoding.ASCII.GetBytes("short").CopyTo(shortPacket, 60);
            byte[] noNul = new byte[110];
            // The stub copies at most 31 name bytes, so its own names always end with a NUL. This
            // packet fills 32 bytes from offset 60 with 'x'.
            Encoding.ASCII.GetBytes(new string('x', 32)).CopyTo(noNul, 60);
            // The kitchen's count of *GET*0 before the bad packets. A later rise shows the window
            // kept polling after them.
            int polls = Count(kitchen, "*GET*0");
            using (UdpClient udp = new UdpClient())
            {
                udp.Send(shortPacket, shortPacket.Length, "127.0.0.1", 55555);
                udp.Send(noNul, noNul.Length, "127.0.0.1", 55555);
            }
            Until(() => Count(kitchen, "*GET*0") > polls);
            Assert.Equal(2, grid.Rows.Count);
        }

        [Fact]
        public void LanMonitorReadsEachReplyOnceAndGoesOnWhenABoardCloses()
        {
            // Set when the fake receives its first 8-byte request. Until then it stays at
            // MaxValue.
            DateTime asked = DateTime.MaxValue;
            Fake(link =>
            {
                Read(link, 8);
                asked = DateTime.Now;
                // Two replies that differ only in temperature, 21 then 22, so the grid shows which
                // one was read. The fake closes the link after the second.
                link.GetStream().Write(new byte[] { 0, 21, 0, 50, 0, 99, 0, 0, 0, 0 }, 0, 10);
                Read(link, 8);
                link.GetStream().Write(new byte[] { 0, 22, 0, 50, 0, 99, 0, 0, 0, 0 }, 0, 10);
                link.Close();
            });
            LANModeForm form = new LANModeForm();
            form.Show();
            DataGridView grid = Find<DataGridView>(form, "listLANSensors");
            // The only field set is the name fake at offset 60; all other bytes are zero.
            byte[] packet = new byte[110];
            Encoding.ASCII.GetBytes("fake").CopyTo(packet, 60);
            // the window's listener thread binds UDP port 55555 after the window is built
            Until(() => IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners().Any(e => e.Port == 55555));
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.4"), 0)))
            {
                udp.Send(packet, packet.Length, "127.0.0.1", 55555);
                // the reply is read once: the cells follow one receive timeout after the poll
                Until(() => grid.Rows.Count == 1 && (string)grid.Rows[0].Cells[1].Value == "21");
                Assert.InRange((DateTime.Now - asked).TotalSeconds, 0, 2);

                // A second packet from the same address must update the same row with the second
                // reply, 22, although the fake closes the link after sending it.
                udp.Send(packet, packet.Length, "127.0.0.1", 55555);
                Until(() => (string)grid.Rows[0].Cells[1].Value == "22");
            }
        }

        [Fact]
        public void IPScannerListsInterfacesScansASubnetAndResolvesMacs()
        {
            IPScanner scanner = new IPScanner();
            // Names of the interfaces that are not down and hold a non-loopback IPv4 address.
            IEnumerable<string> up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus != OperationalStatus.Down && n.GetIPProperties().UnicastAddresses
                    .Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a.Address)))
                .Select(n => n.Name);
            // Distinct compares names only, so an interface that appears more than once in
            // MyNetworks still matches.
            Assert.Equal(up, scanner.MyNetworks.Select(n => n.Name).Distinct());

            scanner.MyAddress = IPAddress.Parse("127.0.0.1");
            scanner.MaskAddress = IPAddress.Parse("255.255.255.248");
            scanner.Scan();
            Assert.Equal(Enumerable.Range(1, 7).Select(i => "127.0.0." + i), scanner.items.Select(s => s.Substring(s.LastIndexOf(" - ") + 3)));
            Assert.StartsWith("localhost - ", scanner.items[0]);

            // Fields of /proc/net/arp are IP, HW type, flags, MAC and so on, and flags 0x2 marks a
            // complete entry. The first such entry, if there is one, checks the lookup against the
            // kernel's table in upper case.
            string[] entry = System.IO.File.ReadAllLines("/proc/net/arp").Skip(1)
                .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).FirstOrDefault(f => f[2] == "0x2");
            if (entry != null)
                Assert.Equal(entry[3].ToUpper(), IPScanner.GetMacFromIP(IPAddress.Parse(entry[0]), scanner.MyAddress));
            Assert.Throws<Win32Exception>(() => IPScanner.GetMacFromIP(IPAddress.Parse("127.0.0.9"), scanner.MyAddress));
            Assert.Throws<ArgumentException>(() => IPScanner.GetMacFromIP(IPAddress.IPv6Loopback, scanner.MyAddress));
        }

        [Fact]
        public void DeviceSendsModuleCommandsOnlyInTheRightMode()
        {
            Board board = Kitchen();
            Device dev = new Device();
            dev.Connect();

            // Save is refused outside command mode. CommandMode succeeds once and is refused a
            // second time on the same link, and only $$$ reaches the board.
            Assert.False(dev.SendModule(ModuleCommand.Save));
            Assert.True(dev.SendModule(ModuleCommand.CommandMode));
            Assert.False(dev.SendModule(ModuleCommand.CommandMode));
            Assert.Equal(new[] { "$$$" }, board.Received);
            dev.Disconnect();
            // a new link starts in data mode
            dev.Connect();
            Assert.True(dev.SendModule(ModuleCommand.CommandMode));
            dev.Disconnect();

            // a board that answers and closes the link ends the read
            Fake(link =>
            {
                // Waits for the 3 bytes of $$$ before it answers.
                Read(link, 3);
                link.GetStream().Write(Encoding.ASCII.GetBytes("CMD\r\n"), 0, 5);
                link.Close();
            });
            dev = new Device("127.0.0.4");
            dev.Connect();
            Assert.True(dev.SendModule(ModuleCommand.CommandMode));

            Exception ex = Assert.Throws<Exception>(() => new Device("127.0.0.3").Connect());
            Assert.StartsWith("Cihaz bulunamadı.", ex.Message);
        }
    }
}
