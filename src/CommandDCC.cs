using System;
using System.IO.Ports;

namespace CCRServer
{
    /// <summary>
    /// Class containing all functionality for DCC connection 
    /// </summary>
    public class CommandDCC
    {
        /// <summary>
        /// The one serial link for all commands. Each method writes a request and then blocks
        /// reading one reply byte, which keeps replies paired with their requests.
        /// </summary>
        private SerialPort port;

        private const int SPEED_OFFSET = 40;

        public CommandDCC(string com_port)
        {
            port = new SerialPort(com_port, 9600, Parity.None, 8, StopBits.One);

                port.DtrEnable = true;
                // A Read that gets no reply byte within 500 ms throws TimeoutException to the
                // caller.
                port.ReadTimeout = 500;
                port.Handshake = Handshake.None;

                // Opening here means a busy or missing port throws from the constructor, so no
                // instance exists with a closed port.
                port.Open();
        }


      /// <summary>
      /// Method to disconnect command station
      /// </summary>
        public void Disconnect()
        {
            port.Close();
        }
        
      /// <summary>
      /// Method to update train's speed and direction on command station
      /// </summary>
      /// <param name="train"> Train whose information is being updated </param>
        public void TrainSpeed(Train train)
        {
            byte[] write_buffer = new byte[6];
            byte[] read_buffer = new byte[2];

            write_buffer[0] = 0xA2;
            write_buffer[1] = 0x00;
            write_buffer[2] = (byte)train.Address();
            // The direction byte depends on travel relative to the way the locomotive faces, not
            // on the track side it heads to.
            if (train.Direction() == train.Orientation())
            {
                write_buffer[3] = 0x02;
            }
            else
            {
                write_buffer[3] = 0x01;
            }
            int speed;
            if (train.Speed() != GLOBALS.STOPPED_SPEED)
            {
                // The sign is dropped because byte 3 carries direction. Speed 3 gives 3 * 8 + 40 =
                // 64, and the top speed 5 gives 80, well within a byte.
                speed = Math.Abs(train.Speed()) * 8 + SPEED_OFFSET;
            }
            else
            {
                speed = 0;
            }
            write_buffer[4] = (byte)speed;
            // Only the first five bytes of the buffer are sent.
            port.Write(write_buffer, 0, 5);
            port.Read(read_buffer, 0, 1);
        }
       
      /// <summary>
      /// Method to update turnout state on command station
      /// </summary>
      /// <param name="turnout">Turnout whose state is being updated</param>
        public void TurnoutDirection(Turnout turnout)
        {
            byte[] write_buffer = new byte[6];
            byte[] read_buffer = new byte[2];

            write_buffer[0] = 0xAD;
            write_buffer[1] = 0x00;
            write_buffer[2] = (byte)turnout.Address();
            if (turnout.Direction() == 0)
            {
                write_buffer[3] = 0x03;
            }
            else
            {
                write_buffer[3] = 0x04;
            }

            write_buffer[4] = 0x00;
            port.Write(write_buffer, 0, 5);
            port.Read(read_buffer, 0, 1);
        }

      /// <summary>
      /// Method to poll AIU for sensor information
      /// </summary>
      /// <param name="aiu"> AIU being polled </param>
      /// <param name="trains"> Array of trains that may need updating </param>
      /// <returns> Array of trains with updated information </returns>
      public Train[] PollAIU(AIU aiu, Train[] trains)
      {
         byte[] write_buffer = new byte[4];
         // There are fifteen slots, but only 0 to 13 are filled, so entry 14 always stays 0.
         int[] sensor_values = new int[15];

         byte[] read_buffer1 = new byte[2];
         byte[] read_buffer2 = new byte[2];

         write_buffer[0] = 0x9B;
         write_buffer[1] = (byte)aiu.Address();
         port.Write(write_buffer, 0, 2);

         // Two replies arrive in order: the first byte carries inputs 8 to 13 in its low six bits,
         // and the second carries inputs 0 to 7.
         port.Read(read_buffer1, 0, 1);
         port.Read(read_buffer2, 0, 1);

         for (int i = 0; i < 6; i++)
         {
            sensor_values[i + 8] = (read_buffer1[0] >> i) & 0b00000001;
         }
         for (int i = 0; i < 8; i++)
         {
            sensor_values[i] = (read_buffer2[0] >> i) & 0b00000001;
         }

         // With no trains, the readings are only stored as the baseline and nothing moves.
         if (trains == null)
         {
            aiu.setSensorValues(sensor_values);
            return null;
         }
         else
         {
            return aiu.EvaluateDCCPoll(sensor_values, trains);
         }
      }
   }
}
