namespace CCRServer
{
    /// <summary>
    /// Class defining sensor object
    /// </summary>
    public class Sensor
    {
        private int id;
        /// <summary>
        /// Stays -1 until first set. Polls deliver only 0 or 1, so the first comparison against an
        /// unset sensor always counts as a change.
        /// </summary>
        private int status;

        /// <summary>
        /// Constructor for sensor class
        /// </summary>
        /// <param name="id"> ID of Sensor </param>
        public Sensor(int id)
        {
            this.id = id;
            this.status = -1;
        }

        /// <summary>
        /// Getter for ID of sensor
        /// </summary>
        /// <returns> ID of sensor </returns>
        public int ID()
        {
            return this.id;
        }

        /// <summary>
        /// Getter for status of sensor (0 for clear, 1 for train detected, -1 for not initialized)
        /// </summary>
        /// <returns> Sensor status </returns>
        public int Status()
        {
            return this.status;
        }
        
        /// <summary>
        /// Setter for sensor status
        /// </summary>
        /// <param name="status"> New status of sensor </param>
        public void setStatus(int status)
        {
            // No range check is made, and values come straight from the poll bits.
            this.status = status;
        }
     }
}
