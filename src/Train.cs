using System;

namespace CCRServer
{
    /// <summary>
    /// Class defining train objects
    /// </summary>
    public class Train
    {
        private int id;
        private int address;
	    private Track location;
        private Track next;
        private int speed;           // -5 to 5
        /// <summary>
        /// Both direction and orientation are 0 or 1. When they are equal, the train runs the way
        /// it faces and takes non-negative speeds.
        /// </summary>
        private int direction;
        private int orientation;
        private int status;         // 0 - Awaiting Command || 1 - Terminal || 2 - Moving
        private bool headlight;
        private bool horn;
        /// <summary>
        /// This is a claim on the train itself, separate from track occupancy. While it is set,
        /// Delete refuses and only ForceDelete frees the sections.
        /// </summary>
        private bool occupied;

        /// <summary>
        /// Constructor for Train class
        /// </summary>
        /// <param name="id"> ID of Train </param>
        /// <param name="address"> DCC Address of Train </param>
        /// <param name="location"> Beginning location of Train </param>
        public Train(int id, int address, Track location, int orientation)
        {
            // The start section is claimed before anything else. On failure the constructor throws
            // and no field is set.
            if (!setLocation(location))
            {
                throw new ArgumentException("Location unavailable");
            }

            this.id = id;
            this.address = address;
            this.location = location;
            this.speed = GLOBALS.STOPPED_SPEED;
            // The starting direction equals orientation, so positive speeds keep the current
            // direction.
            this.direction = orientation;
            this.orientation = orientation;
            this.status = GLOBALS.HALTED;
            this.headlight = false;
            this.horn = false;
            this.occupied = false;
        }

        // Releases ahold of track and sections to prepare for outside deletion
        /// <summary>
        /// Method to release all sections held for deletion
        /// </summary>
        /// <returns> If deletion can be performed </returns>
        public bool Delete()
        {
            if (!occupied)
            {
                if (this.location != null)
                {
                    this.location.Release();
                    this.location = null;
                }

                if (this.next != null)
                {
                    this.next.Derequest();
                    this.next = null;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to release all sections held for deletion (overriding default functionality)
        /// </summary>
        public void ForceDelete()
        {
            // Stopping must come before location is cleared, because setSpeed reads the section's
            // speed limit. It also sends the stop to the command station.
            setSpeed(GLOBALS.STOPPED_SPEED);
            if (this.location != null)
            {
                this.location.Release();
                this.location = null;
            }

            if (this.next != null)
            {
                this.next.Derequest();
                this.next = null;
            }
        }

        /// <summary>
        /// Getter for ID
        /// </summary>
        /// <returns> ID of Train </returns>
        public int ID()
        {
            return this.id;
        }

        /// <summary>
        /// Getter for DCC Address of Train
        /// </summary>
        /// <returns> DCC Address of Train </returns>
        public int Address()
        {
            return this.address;
        }

        /// <summary>
        /// Getter for location
        /// </summary>
        /// <returns> Current Location </returns>
        public Track Location()
        {
            return this.location;
        }

        /// <summary>
        /// Getter for next section
        /// </summary>
        /// <returns> Next Section </returns>
        public Track Next()
        {
            return this.next;
        }

        /// <summary>
        /// Getter for speed
        /// </summary>
        /// <returns> Speed </returns>
        public int Speed()
        {
            return this.speed;
        }

        /// <summary>
        /// Getter for direction
        /// </summary>
        /// <returns> Direction </returns>
        public int Direction()
        {
            return direction;
        }

        /// <summary>
        /// Getter for orientation
        /// </summary>
        /// <returns> Orientation </returns>
        public int Orientation()
        {
            return orientation;
        }

        /// <summary>
        /// Getter for status
        /// </summary>
        /// <returns> Status </returns>
        public int Status()
        {
            return this.status;
        }

        /// <summary>
        /// Getter for headlight
        /// </summary>
        /// <returns> Headlight </returns>
        public bool Headlight()
        {
            return this.headlight;
        }

        /// <summary>
        /// Getter for horn
        /// </summary>
        /// <returns> Horn </returns>
        public bool Horn()
        {
            return this.horn;
        }

        /// <summary>
        /// Getter for occupied state
        /// </summary>
        /// <returns> If train occupied </returns>
        public bool isOccupied()
        {
            return occupied;
        }

        /// <summary>
        /// Getter for string containing train information
        /// </summary>
        /// <returns> Line containing train information (delimited by the delimiter ",") </returns>
        public string GetInfoLine()
        {
            // Needs a location, so it throws NullReferenceException after Delete or ForceDelete.
            return id + "," + address + "," + location.ID() + "," + speed + "," + direction + "," + orientation + "," + status + "," + Convert.ToInt32(headlight) + "," + Convert.ToInt32(horn) + "," + Convert.ToInt32(occupied);
        }

        /// <summary>
        /// Method to set the train as occupied
        /// </summary>
        /// <returns> If train's occupied state was set </returns>
        public bool Occupy()
        {
            if(!this.occupied)
            {
                this.occupied = true;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to set the train as unoccupied
        /// </summary>
        /// <returns> If train's occupied state was unset </returns>
        public bool Release()
        {
            if(this.occupied)
            {
                this.occupied = false;
                // Releasing the claim also stops the train.
                this.setSpeed(GLOBALS.STOPPED_SPEED);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setter for train's location
        /// </summary>
        /// <param name="track"> New location </param>
        /// <returns> If new location was set </returns>
        public bool setLocation(Track track)
        {
            // A section must be requested before it can be occupied. If Request fails, nothing is
            // changed. A train that moves gives back its old section and any reservation ahead.
            if(track.Request())
            {
                if(track.Occupy())
                {
                    if (this.location != null)
                    {
                        this.location.Release();
                    }
                    if (this.next != null)
                    {
                        this.next.Derequest();
                        this.next = null;
                    }
                    this.location = track;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Setter for speed and direction based on new speed
        /// </summary>
        /// <param name="speed"> New speed </param>
        /// <returns> If new speed was set </returns>
        public bool setSpeed(int speed)
        {
            // The limit of the current section bounds the magnitude. With a limit of 3, a speed of
            // -4 returns false and changes nothing.
            if (Math.Abs(speed) <= this.location.SpeedLimit())
            {
                // A sign change reverses travel, so the reservation ahead, which lies on the old
                // side, is handed back.
                if (!isSameSign(speed))
                {
                    if (direction == GLOBALS.LEFT)
                        direction = GLOBALS.RIGHT;
                    else direction = GLOBALS.LEFT;

                    if(next != null)
                    {
                        next.Derequest();
                        next = null;
                    }
                }

                this.speed = speed;
                // Stopping keeps any reservation ahead, so restarting the same way can go straight
                // on.
                if (speed == GLOBALS.STOPPED_SPEED)
                {
                    this.status = GLOBALS.HALTED;
                    CCRServer.CallDCC.TrainSpeed(this);
                }
                else
                {
                    this.status = GLOBALS.MOVING;
                    // With nothing reserved, a route must be secured before the train is started.
                    // If Move fails, it has already stopped the train through setSpeed(0), yet
                    // this method still returns true.
                    if (next == null)
                    {
                        if (Move())
                        {
                            CCRServer.CallDCC.TrainSpeed(this);
                        }
                    }
                    else
                    {
                        CCRServer.CallDCC.TrainSpeed(this);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to set train position to the held next position
        /// </summary>
        /// <returns> If train was able to move </returns>
        public bool Move()
        {
            // Called when the leading sensor changes. It first advances into the reserved section
            // and then reserves the one after it.
            if(next != null)
            {
                if(!next.isOccupied())
                {
                    // The old section is released before entering the new one. The new one is
                    // already held, which Track.Occupy requires.
                    this.location.Release();
                    this.next.Occupy();
                    this.location = next;
                }
                else
                {
                    this.setSpeed(GLOBALS.STOPPED_SPEED);
                    this.status = GLOBALS.HALTED;
                    return false;
                }
            }

            Track attempt = null;
           
            try
            {
                // Throws when a turnout ahead is set against the train, and that is handled as a
                // stop.
                attempt = location.getNextSection(direction);
            }
            catch (Exception)
            {
                this.setSpeed(GLOBALS.STOPPED_SPEED);
                this.status = GLOBALS.HALTED;
                this.next = null;
                return false;
            }
            
            if (attempt != null)
            {
                // Refused when the section is held or occupied, or its turnout is already claimed.
                // In that case the train stops with status 0.
                if(attempt.Request())
                {
                    this.next = attempt;
                    this.status = GLOBALS.MOVING;
                    return true;
                }
                else
                {
                    this.setSpeed(GLOBALS.STOPPED_SPEED);
                    this.status = GLOBALS.HALTED;
                    this.next = null;
                }
            }
            else
            {
                // No connection means end of track, so the train stops with status 1 (terminal).
                this.setSpeed(GLOBALS.STOPPED_SPEED);
                this.status = GLOBALS.DEAD_END;
                this.next = null;
            }

            return false;
        }

        /// <summary>
        /// Private helper to determine if the requested speed keeps the current direction (used directly by setSpeed as an immediate check)
        /// </summary>
        /// <param name="speed"> Speed to be compared against </param>
        /// <returns> If they are the same or not </returns>
        private bool isSameSign(int speed)
        {
            // Zero counts as the same sign either way, so stopping never reverses. For example,
            // with direction 0 and orientation 1, speed -2 keeps the direction while speed 2 flips
            // it.
            return (direction == orientation && speed >= 0) || (direction != orientation && speed <= 0);
        }
    }
}
