using System;
using System.Linq;

namespace CCRServer
{
    /// <summary>
    /// Class defining track section objects
    /// </summary>
    public class Track
    {
        private int id;
        private int speedLimit;
        private bool occupied;
        private bool held;
        private Turnout turnout;
        /// <summary>
        /// Indexed as [side, option]. The side is the travel direction 0 or 1, with 0 filled from
        /// the left arguments of setConnections. Option 1 is set only where the track splits.
        /// </summary>
        private Track[,] connections;
        private Sensor[] sensors;

        /// <summary>
        /// Constructor for Track section
        /// </summary>
        /// <param name="i"> ID of track section </param>
        public Track(int i)
        {
            this.id = i;
            // The default matches the top of the Train speed range, so a new section restricts
            // nothing.
            this.speedLimit = GLOBALS.DEFAULT_SPEED;
            this.occupied = false;
            this.held = false;
            this.connections = new Track[2, 2];
        }
        

        /// <summary>
        /// Getter for ID
        /// </summary>
        /// <returns> ID of track section </returns>
        public int ID()
        {
            return this.id;
        }

        /// <summary>
        /// Getter for speed limit
        /// </summary>
        /// <returns> Speed Limit </returns>
        public int SpeedLimit()
        {
            return this.speedLimit;
        }

        /// <summary>
        /// Getter for occupied state
        /// </summary>
        /// <returns> If track session occupied </returns>
        public bool isOccupied()
        {
            return this.occupied;
        }

        /// <summary>
        /// Getter for held state
        /// </summary>
        /// <returns> If track section held </returns>
        public bool isHeld()
        {
            return this.held;
        }

        /// <summary>
        /// Getter for turnout
        /// </summary>
        /// <returns> Turnout at track section </returns>
        public Turnout Turnout()
        {
            return this.turnout;
        }

        /// <summary>
        /// Getter for next track based on direction
        /// </summary>
        /// <param name="direction"> Direction of current track </param>
        /// <returns> Track for next track </returns>
        public Track getNextSection(int direction)
        {
            int value;
            // With two routes this way, the turnout stored on the option-0 section picks which one
            // is used. That section must carry a turnout, or this throws NullReferenceException.
            if(this.connections[direction, GLOBALS.TOP] != null && this.connections[direction, GLOBALS.BOTTOM] != null)
            {
                value = this.connections[direction, GLOBALS.TOP].Turnout().Direction();
            }
            else
            {
                value = GLOBALS.TOP;
                // With one route, if that section carries a turnout, its setting must lead back to
                // this route, as checked below.
                if(this.connections[direction, value] != null && this.connections[direction, value].Turnout() != null)
                {
                    int oppositeDirection;
                    if (direction == GLOBALS.LEFT) oppositeDirection = GLOBALS.RIGHT;
                    else oppositeDirection = GLOBALS.LEFT;

                    // With N as the next section, the section beyond N must route back to N itself
                    // according to N's turnout setting. For example, setting 1 requires that
                    // section's [opposite, 1] entry to be N. The section beyond N must exist.
                    bool isOptionTrack = connections[direction, value].connections[direction, value].connections[oppositeDirection, connections[direction, value].Turnout().Direction()] == connections[direction, value];

                    if (!isOptionTrack)
                    {
                        throw new Exception("Turnout not facing train");
                    }
                }
            }
            // The direction must be 0 or 1. Null here means there is no further section that way.
            return this.connections[direction, value];
        }

        /// <summary>
        /// Getter for Sensor based on direction
        /// </summary>
        /// <param name="direction"> Direction being requested </param>
        /// <returns> Sensor to determine train detection </returns>
        public Sensor getSensor(int direction)
        {
            // setSensors must have been called first. The entry for a travel direction is the one
            // AIU.EvaluateDCCPoll watches to advance a train going that way.
            return this.sensors[direction];
        }

        /// <summary>
        /// Setter for connections from each direction and each possibility
        /// </summary>
        /// <param name="left1"> Track section connected to this object's left1 </param>
        /// <param name="left2"> Track section connected to this object's left2 </param>
        /// <param name="right1"> Track section connected to this object's right1 </param>
        /// <param name="right2"> Track section connected to this object's right2 </param>
        public void setConnections(Track left1, Track left2, Track right1, Track right2)
        {
            connections[GLOBALS.LEFT, GLOBALS.TOP] = left1;
            connections[GLOBALS.LEFT, GLOBALS.BOTTOM] = left2;
            connections[GLOBALS.RIGHT, GLOBALS.TOP] = right1;
            connections[GLOBALS.RIGHT, GLOBALS.BOTTOM] = right2;
        }

        /// <summary>
        /// Setter for speed limit
        /// </summary>
        /// <param name="speed"> Speed Limit </param>
        public void setSpeedLimit(int speed)
        {
            this.speedLimit = speed;
        }

        /// <summary>
        /// Method to set track as requested (held)
        /// </summary>
        /// <returns> If track was held </returns>
        public bool Request()
        {
            // Holding a section with a turnout also claims the turnout. If that turnout is already
            // claimed, the request fails and nothing is held.
            if(!occupied && !held)
            {
                if (turnout != null)
                {
                    if (turnout.Occupy())
                    {
                        held = true;
                        return true;
                    }
                }
                else
                {
                    held = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Method to release track as held
        /// </summary>
        /// <returns> If track was released </returns>
        public bool Derequest()
        {
            // Gives up a reservation that was never entered, and also frees the turnout claim.
            if(held)
            {
                held = false;
                if (turnout != null)
                {
                    turnout.Release();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to occupy track (Only if request had previously been granted)
        /// </summary>
        /// <returns> If track was occupied </returns>
        public bool Occupy()
        {
            // Allowed only after a granted Request. Held stays true, so the turnout remains
            // claimed while the section is occupied.
            if(!occupied && held)
            {
                occupied = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to release track (only if currently occupied)
        /// </summary>
        /// <returns> If track was released </returns>
        public bool Release()
        {
            // Clears occupancy, the hold and the turnout claim together. A section that is only
            // held returns false here and needs Derequest instead.
            if(occupied)
            {
                occupied = false;
                held = false;
                if (turnout != null)
                {
                    turnout.Release();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Setter for turnout
        /// </summary>
        /// <param name="turnout"> New turnout </param>
        public void setTurnout(Turnout turnout)
        {
            this.turnout = turnout;
        }

        /// <summary>
        /// Setter for sensors
        /// </summary>
        /// <param name="sensors"> New sensors </param>
        public void setSensors(Sensor[] sensors)
        {
            this.sensors = sensors;
        }
    }
}
