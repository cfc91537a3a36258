using System;
using System.Linq;
using Xunit;

namespace CCRServer.Tests
{
    /// <summary>The section, turnout and train rules that the jobs rest on.</summary>
    public class RulesTests : IDisposable
    {
        /// <summary>
        /// Direction values passed to getNextSection and to Train.
        /// </summary>
        private const int Left = 0, Right = 1;
        private readonly Layout layout = new Layout(window: false);
        private readonly Turnout turnout = new Turnout(0, 10, 0);
        private readonly Track[] t = Enumerable.Range(0, 5).Select(i => new Track(i)).ToArray();

        /// <summary>0 - 1 - 2 - 4, with 3 branching off 1; 2 and 3 carry the turnout.</summary>
        public RulesTests()
        {
            // Turnout throws go through this static connection; after a test disconnects it, Flip
            // throws.
            CCRServer.CallDCC = new CommandDCC(Layout.Port);
            // The first argument is the left neighbour; the third and fourth are the right ones,
            // and the fourth is taken once the turnout is flipped.
            t[0].setConnections(null, null, t[1], null);
            t[1].setConnections(t[0], null, t[2], t[3]);
            t[2].setConnections(t[1], null, t[4], null);
            t[3].setConnections(t[1], null, null, null);
            t[4].setConnections(t[2], null, null, null);
            t[2].setTurnout(turnout);
            t[3].setTurnout(turnout);
        }

        public void Dispose()
        {
            layout.Dispose();
        }

        [Fact]
        public void SectionIsRequestedThenOccupiedAndItsTurnoutClaimed()
        {
            // A section must be requested before it can be occupied.
            Assert.False(t[2].Occupy());
            Assert.True(t[2].Request());
            Assert.True(turnout.isOccupied());
            // Once section 2 is requested, neither it nor section 3, which shares its turnout, can
            // be requested, and the turnout cannot flip.
            Assert.False(t[2].Request());
            Assert.False(t[3].Request());
            Assert.False(turnout.Flip());

            // Release fails on a section that is only requested; Derequest undoes the request.
            Assert.False(t[2].Release());
            Assert.True(t[2].Derequest());
            Assert.False(turnout.isOccupied());

            Assert.True(t[3].Request());
            Assert.True(t[3].Occupy());
            // Release after Occupy frees both the section and the turnout.
            Assert.True(t[3].Release());
            Assert.False(t[3].isHeld());
            Assert.False(turnout.isOccupied());
        }

        [Fact]
        public void NextSectionFollowsTheTurnout()
        {
            Assert.Same(t[2], t[1].getNextSection(Right));
            // From section 4, two steps left reach section 1 by way of section 2.
            Assert.Same(t[1], t[4].getNextSection(Left).getNextSection(Left));
            Assert.Null(t[0].getNextSection(Left));

            Assert.True(turnout.Flip());
            Assert.Same(t[3], t[1].getNextSection(Right));
            // With the turnout flipped, section 4's left-hand path through section 2 is cut, so
            // the call throws.
            Assert.Equal("Turnout not facing train", Assert.Throws<Exception>(() => t[4].getNextSection(Left)).Message);

            // A throw the station does not take leaves the turnout as it was.
            CCRServer.CallDCC.Disconnect();
            Assert.Throws<InvalidOperationException>(() => turnout.Flip());
            Assert.Same(t[3], t[1].getNextSection(Right));
        }

        [Fact]
        public void SpeedIsBoundByTheSectionLimit()
        {
            t[0].setSpeedLimit(3);
            var train = new Train(0, 3, t[0], Right);

            // Speed 4 exceeds section 0's limit of 3, so it is refused; the train stays at 0 with
            // nothing reserved ahead.
            Assert.False(train.setSpeed(4));
            Assert.Equal(0, train.Speed());
            Assert.Null(train.Next());

            Assert.True(train.setSpeed(3));
            // At speed 3 the train reserves section 1 to its right.
            Assert.Same(t[1], train.Next());
        }

        [Fact]
        public void RelocatingGivesBackTheOldSections()
        {
            var train = new Train(0, 3, t[0], Right);
            train.setSpeed(2);

            // Moving to section 3 frees section 0 and the reserved section 1; section 3 has no
            // right neighbour, so Next stays null.
            Assert.True(train.setLocation(t[3]));

            Assert.False(t[0].isHeld());
            Assert.False(t[1].isHeld());
            Assert.Null(train.Next());
        }

        [Fact]
        public void ReversingHandsBackTheSectionAhead()
        {
            var train = new Train(0, 3, t[1], Left);
            train.setSpeed(2);
            Assert.Same(t[0], train.Next());

            // A negative speed turns the train: section 0 ahead is freed, the direction becomes
            // Right, section 2 is reserved and the speed stays at -1.
            train.setSpeed(-1);

            Assert.False(t[0].isHeld());
            Assert.Equal(Right, train.Direction());
            Assert.Same(t[2], train.Next());
            Assert.Equal(-1, train.Speed());
        }

        [Fact]
        public void HeldSectionOrEndOfTrackStopsTheTrain()
        {
            t[1].Request();
            var blocked = new Train(0, 3, t[0], Right);
            blocked.setSpeed(2);
            // Section 1 is held, so the speed is forced to 0 and the status is 0.
            Assert.Equal(new[] { 0, 0 }, new[] { blocked.Speed(), blocked.Status() });
            Assert.Null(blocked.Next());

            var terminal = new Train(1, 4, t[3], Right);
            terminal.setSpeed(1);
            // Section 3 has no right neighbour, so the speed is 0 and the status is 1; a blocked
            // section gives status 0 instead.
            Assert.Equal(new[] { 0, 1 }, new[] { terminal.Speed(), terminal.Status() });
        }

        [Fact]
        public void PollReadsInputsFromBothReplyBytes()
        {
            var low = new Sensor(0);
            var high = new Sensor(1);
            var aiu = new AIU(0, 1);
            // The sensors sit in slots 2 and 9 of the ten.
            aiu.setSensors(new Sensor[] { null, null, low, null, null, null, null, null, null, high });
            Layout.Sensors("1,9");

            // PollAIU is called directly, with null as its second argument.
            CCRServer.CallDCC.PollAIU(aiu, null);

            // Only the sensor in slot 9 must read active after the poll.
            Assert.Equal(new[] { 0, 1 }, new[] { low.Status(), high.Status() });
        }
    }
}
