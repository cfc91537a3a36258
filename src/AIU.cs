using System;

namespace CCRServer
{
    /// <summary>
    /// Class defining AIU object
    /// </summary>
    public class AIU
    {
        private int id;
        private int address;
        /// <summary>
        /// Entry i matches bit i of the poll result: 0 to 7 come from the second reply byte and 8
        /// to 13 from the first. Null entries are inputs with no sensor.
        /// </summary>
        private Sensor[] sensors;

        /// <summary>
        /// Constructor for AIU class
        /// </summary>
        /// <param name="id"> ID of AIU </param>
        /// <param name="address"> DCC address of AIU</param>
        public AIU(int id, int address)
        {
            this.id = id;
            this.address = address;
        }

        /// <summary>
        /// Getter for ID of AIU
        /// </summary>
        /// <returns> ID of AIU </returns>
        public int ID()
        {
            return this.id;
        }

        /// <summary>
        /// Getter for DCC address of AIU
        /// </summary>
        /// <returns> Address of AIU </returns>
        public int Address()
        {
            return this.address;
        }

        /// <summary>
        /// Setter for sensors
        /// </summary>
        /// <param name="sensors"> New sensors </param>
        public void setSensors(Sensor[] sensors)
        {
            this.sensors = sensors;
        }

        /// <summary>
        /// Method to update sensor values
        /// </summary>
        /// <param name="sensorValues"> Array of sensor values to update (Indexes matching with sensor array) </param>
        public void setSensorValues(int[] sensorValues)
        {
            // Without sensors nothing happens. Otherwise sensorValues must be at least as long as
            // the sensor array; PollAIU passes 15.
            if (this.sensors != null)
            {
                for (int i = 0; i < sensors.Length; i++)
                {
                    if (this.sensors[i] != null)
                    {
                        this.sensors[i].setStatus(sensorValues[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Method to update train locations based on changed values
        /// </summary>
        /// <param name="sensorValues"> Array of sensor values to check for a change </param>
        /// <param name="trains"> Array of trains to possibly update </param>
        /// <returns> Trains with updated information </returns>
        public Train[] EvaluateDCCPoll(int[] sensorValues, Train[] trains)
        {
            // The result has the same length as trains. Entry j is set only for trains moved in
            // this poll, so the caller can tell which changed.
            Train[] modTrains = new Train[trains.Length];
            if (this.sensors != null)
            {
                for (int i = 0; i < sensors.Length; i++)
                {
                    if (sensors[i] != null)
                    {
                        // Any change counts, whether from clear to detected or back.
                        if (sensors[i].Status() != sensorValues[i])
                        {
                            for (int j = 0; j < trains.Length; j++)
                            {
                                if(trains[j] != null)
                                {
                                    // Every non-null train must still have a location, and that
                                    // section must have its sensors set.
                                    if (trains[j].Location().getSensor(trains[j].Direction()) == sensors[i])
                                    {
                                        // Move's result is ignored, so a train that stopped
                                        // instead of advancing is still reported.
                                        trains[j].Move();
                                        modTrains[j] = trains[j];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return modTrains;
        }
   }
}
