using System;

namespace CCRServer
{
    /// <summary>
    /// Class defining Turnout objects
    /// </summary>
    public class Turnout
    {
        private int id;
        private int address;            // DCC address for turnout
        private int direction;          // 0 is straight, 1 is diverged
        /// <summary>
        /// Set while a held section claims this turnout through Track.Request. While it is set, the
        /// points cannot be thrown and no other section can claim it.
        /// </summary>
        private bool occupied;

        /// <summary>
        /// Constructor for turnout class
        /// </summary>
        /// <param name="id"> ID of turnout </param>
        /// <param name="address"> DCC address of turnout </param>
        /// <param name="direction"> Starting direction of turnout </param>
        public Turnout(int id, int address, int direction)
        {
            this.id = id;
            this.address = address;
            // Used as an option index in Track.getNextSection, so only 0 and 1 are usable.
            this.direction = direction;
            this.occupied = false;
        }
        
        /// <summary>
        /// Getter for ID
        /// </summary>
        /// <returns> ID of turnout </returns>
        public int ID()
        {
            return this.id;
        }

        /// <summary>
        /// Getter for DCC Address
        /// </summary>
        /// <returns> DCC Address of Turnout </returns>
        public int Address()
        {
            return this.address;
        }

        /// <summary>
        /// Getter for current direction
        /// </summary>
        /// <returns> Direction of Turnout </returns>
        public int Direction()
        {
            return this.direction;
        }

        /// <summary>
        /// Getter for occupied state
        /// </summary>
        /// <returns> If turnout occupied </returns>
        public bool isOccupied()
        {
            return this.occupied;
        }

        /// <summary>
        /// Getter for string containing turnout information
        /// </summary>
        /// <returns> Line containing turnout information (delimited by the delimiter ",") </returns>
        public string GetInfoLine()
        {
            return id + "," + address + "," + direction + "," + Convert.ToInt32(occupied);
        }

        /// <summary>
        /// Method to set turnout as occupied
        /// </summary>
        /// <returns> If turnout was recorded as occupied </returns>
        public bool Occupy()
        {
            // A second claim fails, which makes Track.Request fail for any other section holding
            // this turnout.
            if(!occupied)
            {
                occupied = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to set turnout as unoccupied
        /// </summary>
        /// <returns> If turnout was recorded as unoccupied </returns>
        public bool Release()
        {
            if(occupied)
            {
                occupied = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to change direction
        /// </summary>
        /// <returns> If direction was changed </returns>
        public bool Flip()
        {
            // Points under a reserved or occupied route are never moved.
            if (!this.occupied)
            {
                int previous = this.direction;
                switch (this.direction)
                {
                    case 0:
                        this.direction = 1;
                        break;
                    case 1:
                        this.direction = 0;
                        break;
                }

                // The local setting changes first because TurnoutDirection reads it. If the command
                // fails, the setting goes back before the exception reaches the caller, so it
                // still matches the points.
                try
                {
                    CCRServer.CallDCC.TurnoutDirection(this);
                }
                catch (Exception)
                {
                    this.direction = previous;
                    throw;
                }
                return true;
            }
            return false;
        }
    }
}
