/*
 * Tests the port-selection window. On show, on Enter at the refresh button and from its own timer,
 * it must fill its list with the system's serial port names. Choosing a port must open the control
 * window modally and stop the timer while it is open. After a disconnect the selection window must
 * be visible again with the timer running.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CCRServer.Tests
{
    public class PortWindowTests
    {
        [Fact]
        public void PortListIsFilledOnShowByTheTimerAndByEnterOnRefresh()
        {
            using (var window = new ComSelect())
            {
                var ports = Layout.Get<ListBox>(window, "lbAvailablePorts");
                var refresh = Layout.Get<Button>(window, "btnRefresh");
                Layout.Call(window, "onComSelectShow", null, null);
                Assert.Equal(SerialPort.GetPortNames(), ports.Items.Cast<string>());
                Assert.Contains(Layout.Port, ports.Items.Cast<string>());

                ports.Items.Clear();
                // OnKeyDown is the button's protected key handler; any key other than Enter leaves
                // the list alone.
                Layout.Call(refresh, "OnKeyDown", new KeyEventArgs(Keys.A));
                Assert.Empty(ports.Items);
                Layout.Call(refresh, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.NotEmpty(ports.Items);

                ports.Items.Clear();
                // Pumps messages so that the window's Forms timer can tick, giving up after ten
                // seconds.
                DateTime until = DateTime.Now.AddSeconds(10);
                while (ports.Items.Count == 0 && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Contains(Layout.Port, ports.Items.Cast<string>());
                // Taking more than eight of those seconds counts as too slow.
                Assert.True(DateTime.Now < until.AddSeconds(-2), "the list is refreshed every few seconds");
            }
        }

        [Fact]
        public void SelectPortOpensTheControlWindowAndComesBackAfterDisconnect()
        {
            using (new Layout(window: false))
            using (var window = new ComSelect())
            {
                var ports = Layout.Get<ListBox>(window, "lbAvailablePorts");
                var timer = Layout.Get<System.Windows.Forms.Timer>(window, "RefreshTimer");
                Layout.Call(window, "onComSelectShow", null, null);
                // With no selection, a message box appears and no control window opens.
                ports.SelectedIndex = -1;
                Assert.Equal(new[] { "No Selection Made" }, new Dialogs().Reply().Run(() => Layout.Call(window, "onBtnSelectPortClick", null, null)));

                ports.SelectedItem = Layout.Port;
                int boxes = 0;
                bool refreshingWhileOpen = true;
                // The control window is the modal form Dialogs finds; this step records its box
                // count and the timer state, then disconnects.
                new Dialogs().Then(control =>
                {
                    boxes = Layout.Get<TextBox[]>(control, "tbTracks").Length;
                    refreshingWhileOpen = timer.Enabled;
                    Layout.Call(control, "onDisconnectClick", null, null);
                }).Run(() => Layout.Call(window, "onBtnSelectPortClick", null, null));

                // Five boxes show that the shipped tracks.txt in Layout's folder was used.
                Assert.Equal(5, boxes);
                Assert.False(refreshingWhileOpen);
                Assert.True(window.Visible);
                Assert.True(timer.Enabled);
            }
        }
    }
}
