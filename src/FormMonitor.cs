/*
 * Start window that offers three actions, each button opening its own window: device settings, a
 * direct ad hoc connection, or monitoring devices on the local network. Every click builds a new
 * window instance, so repeated clicks open several at once.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace RN171
{
    public partial class FormMonitor : Form
    {
        private class MyConfig
        {
            private IPAddress m_MyAddress;
            public IPAddress MyAddress { get { return m_MyAddress; } set { m_MyAddress = value; } }
            private IPAddress m_MySubNetMask;
            public IPAddress MySubNetMask { get { return m_MySubNetMask; } set { m_MySubNetMask = value; } }

            public override String ToString()
            {
                return MyAddress.ToString();
            }
        }

        public FormMonitor()
        {
            InitializeComponent();         
        }

        private void btnAyarla_Click(object sender, EventArgs e)
        {
            SettingsForm form = new SettingsForm();
            // The settings window is displayed only when its show member is true right after
            // construction.
            if (form.show)
            {
                form.Show();
            }
        }

        private void btnAdhoc_Click(object sender, EventArgs e)
        {
            AdhocModeForm form = new AdhocModeForm();
            form.Show();
        }

        private void btnLan_Click(object sender, EventArgs e)
        {
            LANModeForm form = new LANModeForm();
            form.Show();
        }
    }
}
