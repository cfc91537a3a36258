using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CCRServer.Tests
{
    /// <summary>The control window's jobs, on the shipped layout: sections 0-1-2, then 3 or 4 by turnout 0.</summary>
    public class ControlWindowTests
    {
        /// <summary>
        /// The harness seeds trains.txt with one line, so an empty file afterwards shows that setup
        /// cleared it.
        /// </summary>
        [Fact]
        public void SetupLoadsTheLayoutAndEmptiesTrainsFile()
        {
            using (var layout = new Layout())
            {
                Assert.Equal(new[] { "Track 0:", "Track 1:", "Track 2:", "Track 3:", "Track 4:" },
                    layout.Get<Label[]>("lblTracks").Select(l => l.Text));
                Assert.Equal(5, layout.Get<TextBox[]>("tbTracks").Length);
                // This is the only non-poll command logged during setup;
                // TurnoutsFileThrowsTurnoutUnlessAHeldSectionClaimsIt later checks that it is not
                // sent again.
                Assert.Equal(new[] { "AD 00 0A 03 00" }, layout.Sent());
                Assert.Empty(layout.Lines("trains.txt"));
            }
        }

        [Fact]
        public void SetupCreatesAMissingTrainsFileAndFitsEightTracks()
        {
            using (var layout = new Layout(window: false))
            {
                // Deleting trains.txt before the window exists checks that setup creates the file
                // itself.
                File.Delete("trains.txt");
                layout.Write("tracks.txt", Enumerable.Range(0, 8).Select(i => i.ToString()).ToArray());
                // Should setup wait for the file, it is written after five seconds so the test ends.
                string trainsFile = Path.GetFullPath("trains.txt");
                bool waited = false;
                // The one-shot timer is a backstop: after five seconds it writes the file only if
                // it is still missing, and records that in waited.
                using (new System.Threading.Timer(_ => { if (!File.Exists(trainsFile)) { waited = true; File.WriteAllText(trainsFile, ""); } }, null, 5000, -1))
                {
                    // The window is built inside the using, so the timer is disposed as soon as
                    // the constructor returns.
                    layout.Window = new CCRServer(Layout.Port);
                }

                Assert.False(waited);
                Assert.Empty(layout.Lines("trains.txt"));
                var panel = layout.Get<GroupBox>("gbTracks");
                // Eight sections must still fit: every box's bounds lie inside the group box's
                // client area.
                Assert.All(layout.Get<TextBox[]>("tbTracks"), box => Assert.True(panel.ClientRectangle.Contains(box.Bounds)));
            }
        }

        [Fact]
        public void AddTrainClaimsItsSectionAndShowsTheWholeAddress()
        {
            using (var layout = new Layout())
            {
                // An empty list means no message box followed the add dialog, so the train was
                // accepted.
                Assert.Empty(layout.AddTrain("12", "0"));
                // Runs the file-reading handler as its timer would, before the window's state is
                // checked.
                layout.ReadFiles();

                Assert.True(layout.Tracks[0].isOccupied());
                Assert.Equal("0,12,0,0,1,1,0,0,0,0", layout.Lines("trains.txt")[0]);
                Assert.Equal(new object[] { "Engine 12" }, layout.Get<ListBox>("lbAvailableTrains").Items.Cast<object>());
                // A train standing on a section shows as "address AT"; a section it has claimed
                // ahead shows "address OWNS" in the later tests.
                Assert.Equal("12 AT", layout.Box(0));
            }
        }

        [Fact]
        public void AddTrainRefusals()
        {
            using (var layout = new Layout())
            {
                // An empty location and a non-numeric one both get the generic message.
                Assert.Equal(new[] { "Please provide all information to add a train." }, layout.AddTrain("4", ""));
                Assert.Equal(new[] { "Please provide all information to add a train." }, layout.AddTrain("4", "x"));
                // Section 5 lies past the five shipped sections, 0 to 4.
                Assert.Contains("invalid location", layout.AddTrain("4", "5").Single());
                Assert.Empty(layout.AddTrain("4", "1"));
                // Section 1 now holds train 4, so a second train is refused there.
                Assert.Contains("occupied location", layout.AddTrain("6", "1").Single());
                // Address 4 is already on the layout, so it is refused even at a free section.
                Assert.Contains("already in use", layout.AddTrain("4", "2").Single());

                // Only the one accepted train exists, and the refused add at section 2 left no
                // claim on that section.
                Assert.Single(layout.Trains, t => t != null);
                Assert.False(layout.Tracks[2].isHeld());
            }
        }

        [Fact]
        public void RemoveTrainFreesItsSectionsAndBlanksItsLine()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("7", "0");
                // With field 3 set to 3 and the last field set to 1, the window claims section 1
                // for the train.
                layout.Write("trains.txt", "0,7,0,3,1,1,0,0,0,1");
                layout.ReadFiles();
                Assert.Equal("7 OWNS", layout.Box(1));
                // While the last field is 1 the remove is refused as occupied (see
                // RemoveTrainRefusals), so it is set back to 0 first.
                layout.Write("trains.txt", "0,7,0,0,1,1,0,0,0,0");
                layout.ReadFiles();

                Assert.Empty(layout.RemoveTrain("7"));
                layout.ReadFiles();

                // Every section is free, including section 1, which the train had owned.
                Assert.All(layout.Tracks, t => Assert.False(t.isHeld()));
                Assert.Equal("", layout.Box(1));
                Assert.All(layout.Lines("trains.txt"), l => Assert.Equal("", l));
                Assert.Empty(layout.Get<ListBox>("lbAvailableTrains").Items);
            }
        }

        [Fact]
        public void RemoveTrainRefusals()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("7", "0");
                layout.Write("trains.txt", "0,7,0,0,1,1,0,0,0,1");
                layout.ReadFiles();

                Assert.Equal(new[] { "Please enter an address to delete a train." }, layout.RemoveTrain(""));
                // An eleven-digit address gets the same message as an empty one, not the
                // invalid-address message.
                Assert.Equal(new[] { "Please enter an address to delete a train." }, layout.RemoveTrain("99999999999"));
                // No train with address 8 was added.
                Assert.Equal("Sorry, but the train was unable to be deleted. An invalid train address was entered.", layout.RemoveTrain("8").Single());
                // Train 7 exists, but its line's last field is 1, so the remove is refused.
                Assert.Equal("Sorry, but the train was unable to be deleted. A currently occupied train address was entered.", layout.RemoveTrain("7").Single());

                // Neither refusal changed the train or its section.
                Assert.NotNull(layout.Trains[0]);
                Assert.True(layout.Tracks[0].isOccupied());
            }
        }

        [Fact]
        public void TrainsFileClaimsAndCommandsATrain()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("5", "0");
                // Field 3 goes from 0 to 3 and the last field from 0 to 1.
                layout.Write("trains.txt", "0,5,0,3,1,1,0,0,0,1");
                layout.ReadFiles();

                // A last field of 1 moves the engine from the available list to the occupied list.
                Assert.Equal(new object[] { "Engine 5" }, layout.Get<ListBox>("lbOccupiedTrains").Items.Cast<object>());
                Assert.Empty(layout.Get<ListBox>("lbAvailableTrains").Items);
                Assert.Equal("A2 00 05 02 40", layout.Sent().Last());
                Assert.Equal("5 OWNS", layout.Box(1));
                // The window writes its own view back: the seventh field changes from 0 to 2 once
                // section 1 is claimed.
                Assert.Equal("0,5,0,3,1,1,2,0,0,1", layout.Lines("trains.txt")[0]);

                // Reversing hands section 1 back and meets the end of the track at once.
                layout.Write("trains.txt", "0,5,0,-2,1,1,2,0,0,1");
                layout.ReadFiles();

                Assert.Equal("A2 00 05 01 00", layout.Sent().Last());
                // Section 1 was handed back, so its box is blank.
                Assert.Equal("", layout.Box(1));
                // In the line written back, fields 3, 4 and 6 become 0, 0 and 1.
                Assert.Equal("0,5,0,0,0,1,1,0,0,1", layout.Lines("trains.txt")[0]);

                // Setting the last field back to 0 returns the engine to the available list.
                layout.Write("trains.txt", "0,5,0,0,0,1,1,0,0,0");
                layout.ReadFiles();
                Assert.Equal(new object[] { "Engine 5" }, layout.Get<ListBox>("lbAvailableTrains").Items.Cast<object>());

                // A line for an empty slot fails the read, and the locks are still given back.
                layout.Write("trains.txt", "0,5,0,0,0,1,1,0,0,0", "1,6,2,0,1,1,0,0,0,1");
                // The second line names slot 1, which holds no train.
                Assert.ThrowsAny<System.Exception>(() => layout.ReadFiles());
                // A lock left taken would keep this poll, run on its own thread, from ending
                // within two seconds.
                Assert.True(Layout.EndsWhileUIThreadBusy(layout.PollAIUs));
            }
        }

        [Fact]
        public void TurnoutsFileThrowsTurnoutUnlessAHeldSectionClaimsIt()
        {
            using (var layout = new Layout())
            {
                // Asks for turnout 0 to be in state 1.
                layout.Write("turnouts.txt", "0,10,1");
                layout.ReadFiles();
                // This command differs from the setup one only in its fourth byte.
                Assert.Equal("AD 00 0A 04 00", layout.Sent().Last());
                // The window writes the file back with a fourth field, 0.
                Assert.Equal(new[] { "0,10,1,0" }, layout.Lines("turnouts.txt"));

                // With the turnout now at 1, section 2 leads to section 4, which train 3 claims.
                layout.AddTrain("3", "2");
                layout.Write("trains.txt", "0,3,2,1,1,1,0,0,0,0");
                layout.ReadFiles();
                Assert.Equal("3 OWNS", layout.Box(4));

                // Asks for state 0, with a fourth field of 1.
                layout.Write("turnouts.txt", "0,10,0,1");
                layout.ReadFiles();
                // Section 4 is held, so the throw is refused and the file still reports state 1.
                Assert.Equal(new[] { "0,10,1,1" }, layout.Lines("turnouts.txt"));
                // Skip(1) drops the setup entry; the command is not sent again.
                Assert.DoesNotContain("AD 00 0A 03 00", layout.Sent().Skip(1));
            }
        }

        [Fact]
        public void SensorMovesTrainIntoItsReservedSection()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("3", "0");
                layout.Write("trains.txt", "0,3,0,2,1,1,0,0,0,0");
                layout.ReadFiles();
                // With no sensor active, the poll leaves the train on section 0.
                layout.PollAIUs();
                Assert.Equal("3 AT", layout.Box(0));

                // The poll must not wait on the UI thread, which may be waiting for the trains.
                Layout.Sensors("1,0");
                Assert.True(Layout.EndsWhileUIThreadBusy(layout.PollAIUs));

                // After the sensor report, section 0 is blank, the train stands on section 1 and
                // owns section 2 ahead.
                Assert.Equal(new[] { "", "3 AT", "3 OWNS" }, Enumerable.Range(0, 3).Select(layout.Box));
                // Field 2 becomes 1 and field 6 becomes 2 in the rewritten line.
                Assert.Equal("0,3,1,2,1,1,2,0,0,0", layout.Lines("trains.txt")[0]);
            }
        }

        [Fact]
        public void DisconnectStopsTrainsBlanksTrainsFileAndClosesPort()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("3", "0");
                layout.Write("trains.txt", "0,3,0,2,1,1,0,0,0,0");
                layout.ReadFiles();

                // The click handler is called directly, with a null sender and null arguments.
                Layout.Call(layout.Window, "onDisconnectClick", null, null);

                // The last command is the one for train 3, sent while stopping it.
                Assert.Equal("A2 00 03 02 00", layout.Sent().Last());
                Assert.All(layout.Lines("trains.txt"), l => Assert.Equal("", l));
                // PortOpen reads the connection's private port by reflection.
                Assert.False(layout.PortOpen);
            }
        }

        [Fact]
        public void ExitAsksThenCleansUpAndEndsTheWindow()
        {
            using (var layout = new Layout())
            {
                layout.AddTrain("3", "0");
                System.Action<Form> exit = f => Layout.Call(f, "onExitClick", null, null);
                // The first exit is answered No, which must leave the window open so that the
                // second can be answered Yes.
                var dialogs = new Dialogs().Then(exit).Reply(DialogResult.No).Then(exit).Reply(DialogResult.Yes);
                DialogResult result = DialogResult.None;

                // ShowDialog makes the window the top modal form, so Dialogs posts both exit steps
                // to it.
                var messages = dialogs.Run(() => result = layout.Window.ShowDialog());

                Assert.Equal(new[] { "Are you sure you want to disconnect?", "Are you sure you want to disconnect?" }, messages);
                // A confirmed exit ends the modal loop with Abort.
                Assert.Equal(DialogResult.Abort, result);
                Assert.All(layout.Lines("trains.txt"), l => Assert.Equal("", l));
                Assert.False(layout.PortOpen);
            }
        }
    }
}
