/*
 * Lists the serial ports, then opens the control window on the chosen one. The list is rebuilt
 * when the form first shows, on Refresh by click or Return, and on each 5000 ms timer tick. The
 * timer stops while the control window is open and restarts when the selector returns.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace CCRServer
{
    /// <summary>
    /// Form to manage COM port selection
    /// </summary>
    public partial class ComSelect : Form
    {
        

        public ComSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list at once instead of waiting for the first tick.
        /// </summary>
        private void onComSelectShow(object sender, EventArgs e)
        {
            onBtnRefreshClick(null, null);
        }

        /// <summary>
        /// The handlers read neither argument, so null is passed for both.
        /// </summary>
        private void onBtnRefreshKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                onBtnRefreshClick(null, null);
            }
        }

        private void onBtnSelectPortKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                onBtnSelectPortClick(null, null);
            }
        }

        /// <summary>
        /// Each tick clears and refills the list, so any selection goes back to the first port.
        /// </summary>
        private void onRefreshTimerTick(object sender, EventArgs e)
        {
            onBtnRefreshClick(null, null);
        }

        private void onMenuStripItemDisconnectClick(object sender, EventArgs e)
        {
            // Ends the message loop started in Main, closing every open form.
            Application.Exit();
        }

        private void onBtnRefreshClick(object sender, EventArgs e)
        {
            lbAvailablePorts.Items.Clear();

            foreach (string port in SerialPort.GetPortNames())
            {
                lbAvailablePorts.Items.Add(port);
            }

            // Selecting the first port lets Select Port work without a click; an empty list leaves
            // SelectedIndex at -1.
            if (lbAvailablePorts.Items.Count > 0)
            {
                lbAvailablePorts.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show("No Ports Available");
            }
        }

        private void onBtnSelectPortClick(object sender, EventArgs e)
        {
            // -1 means nothing is selected.
            if (lbAvailablePorts.SelectedIndex >= 0)
            {
                string selectedPort = lbAvailablePorts.SelectedItem.ToString();
                // Stops the hidden form from rebuilding the list or showing messages while the
                // control window is open.
                RefreshTimer.Enabled = false;

                CCRServer controlWindow = new CCRServer(selectedPort);
                Hide();
                // ShowDialog blocks until the control window closes, and then this selector comes
                // back for another choice, unless the window was left through File > Exit.
                DialogResult result = controlWindow.ShowDialog();
                // A window shown modally is not disposed when it closes, so it is released here.
                controlWindow.Dispose();
                if (result == DialogResult.Abort)
                {
                    // This form runs the application's message loop, so closing it ends the
                    // program.
                    Close();
                    return;
                }
                RefreshTimer.Enabled = true;
                Show();
            }
            else MessageBox.Show("No Selection Made");
        }
    }
}
