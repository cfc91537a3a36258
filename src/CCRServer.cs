using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Timers = System.Timers;

namespace CCRServer
{
    public partial class CCRServer : Form
    {
        public static CommandDCC CallDCC;
        private AIU[] AIUs;
        private Sensor[] sensors;
        private Track[] tracks;
        private Train[] trains;
        private Turnout[] turnouts;

        private Timers.Timer fileReader;
        private Timers.Timer AIUPoller;
        private Label[] lblTracks;
        private TextBox[] tbTracks;

        public CCRServer(string com_port)
        {
            // The DCC link is opened first because every setup step below sends commands through
            // CallDCC. If it fails, FAILED_PORT shows a message and ends the program.
            try
            {
                CallDCC = new CommandDCC(com_port);
            }
            catch (Exception)
            {
                showNotification(GLOBALS.FAILED_PORT);
            }
            try
            {
                // The order matters. Sensors and turnouts must exist before setupTracks, which
                // indexes into both arrays while wiring each track.
                setupAIUsAndSensors();
                setupTurnouts();
                setupTracks();
                setupTrains();
            }
            catch (IOException exception)
            {
                // An IO Exception here means we have to stop immediately: a layout file cannot be
                // read, so the program ends after saying which.
                MessageBox.Show(exception.Message, "Failed to load layout");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                return;
            }

            // Both timers fire every 100 ms on thread-pool threads. They are only enabled in
            // onShow.
            fileReader = new Timers.Timer();
            fileReader.Elapsed += readFilesEvent;
            fileReader.Interval = 100;

            AIUPoller = new Timers.Timer();
            AIUPoller.Elapsed += pollAIUEvent;
            AIUPoller.Interval = 100;
            
            InitializeComponent();
            this.setupForm();
            this.updateForm();
        }

        /// <summary>
        /// The timers start only once the form is shown. Their handlers call Invoke, which needs
        /// the form's window handle to exist.
        /// </summary>
        private void onShow(object sender, EventArgs e)
        {
            fileReader.Enabled = true;
            AIUPoller.Enabled = true;
        }

        /// <summary>
        /// Tracks are laid out in columns of 8, each 115 px wide and 30 px per row. For example,
        /// track 10 is in column 1, row 2: the label goes at (120, 75) and the text box at (175,
        /// 75).
        /// </summary>
        private void setupForm()
        {
            lblTracks = new Label[tracks.Length];
            tbTracks = new TextBox[tracks.Length];

            for (int i = 0; i < tracks.Length; i++)
            {
                lblTracks[i] = new Label();
                lblTracks[i].Text = "Track " + i + ":";
                lblTracks[i].Height = GLOBALS.lblHeight;
                lblTracks[i].Width = GLOBALS.lblWidth;

                tbTracks[i] = new TextBox();
                tbTracks[i].Text = "";
                tbTracks[i].ReadOnly = true;
                tbTracks[i].Height = GLOBALS.tbHeight;
                tbTracks[i].Width = GLOBALS.tbWidth;

                int posX = GLOBALS.xBuffer + (GLOBALS.lblWidth + GLOBALS.tbWidth + GLOBALS.xOffset) * (i/8);
                int posY = GLOBALS.yBuffer + (GLOBALS.lblHeight + GLOBALS.yOffset) * (i%8);

                lblTracks[i].Location = new System.Drawing.Point(posX, posY);
                posX += GLOBALS.lblWidth;
                tbTracks[i].Location = new System.Drawing.Point(posX, posY);

                gbTracks.Controls.Add(lblTracks[i]);
                gbTracks.Controls.Add(tbTracks[i]);
            }
            gbTracks.Height = GLOBALS.yBuffer + (Math.Min(tracks.Length, 8) + 1) * (GLOBALS.lblHeight + GLOBALS.yOffset);
            gbTracks.Width = GLOBALS.xBuffer + (tracks.Length/8 + 1) * (GLOBALS.lblWidth + GLOBALS.tbWidth + GLOBALS.xOffset); 
        }

        /// <summary>
        /// This rebuilds the track text boxes and both train lists from the in-memory arrays. It
        /// must run on the UI thread, which is why the timer handlers call it through Invoke.
        /// </summary>
        private void updateForm()
        {
            for (int i = 0; i < tracks.Length; i++)
            {
                if (tracks[i].isHeld())
                {
                    for (int j = 0; j < trains.Length; j++)
                    {
                        if (trains[j] != null)
                        {
                            if (trains[j].Location() == tracks[i])
                            {
                                // The 'x' placeholder is replaced with the whole address.
                                tbTracks[i].Text = GLOBALS.AT.Replace("x", trains[j].Address().ToString());
                            }
                            else if (trains[j].Next() != null)
                            {
                                if (trains[j].Next() == tracks[i])
                                {
                                    tbTracks[i].Text = GLOBALS.OWNS.Replace("x", trains[j].Address().ToString());
                                }
                            }
                        }
                    }
                }
                else
                {
                    tbTracks[i].Text = GLOBALS.FREE;
                }
            }
            // Each train appears in exactly one of the two lists. It is added to one list and
            // removed from the other, depending on its occupied flag.
            for (int i = 0; i < trains.Length; i++)
            {
                if (trains[i] != null)
                {
                    if (trains[i].isOccupied())
                    {
                        if (!lbOccupiedTrains.Items.Contains("Engine " + trains[i].Address()))
                        {
                            lbOccupiedTrains.Items.Add("Engine " + trains[i].Address());
                        }
                        if (lbAvailableTrains.Items.Contains("Engine " + trains[i].Address()))
                        {
                            lbAvailableTrains.Items.Remove("Engine " + trains[i].Address());
                        }
                    } 
                    else
                    {
                        if (!lbAvailableTrains.Items.Contains("Engine " + trains[i].Address()))
                        {
                            lbAvailableTrains.Items.Add("Engine " + trains[i].Address());
                        }
                        if (lbOccupiedTrains.Items.Contains("Engine " + trains[i].Address()))
                        {
                            lbOccupiedTrains.Items.Remove("Engine " + trains[i].Address());
                        }
                    }
                }
            }
        }
        private void onDisconnectClick(object sender, EventArgs e)
        {
            Close();
        }
        private void onExitClick(object sender, EventArgs e)
        {
            DialogResult confirmation = MessageBox.Show(this, "Are you sure you want to disconnect?", "Disconnect", MessageBoxButtons.YesNo);
            if (confirmation == DialogResult.No) return;
            // Abort closes this window through OnFormClosing's clean-up and tells the port window
            // to end the application rather than come back.
            DialogResult = DialogResult.Abort;
        }
        /// <summary>
        /// The new train takes the first empty slot in trains. That slot index becomes its ID and
        /// also its line in trains.txt.
        /// </summary>
        private void onAddTrainClick(object sender, EventArgs e)
        {
            AddTrain f = new AddTrain();
            DialogResult r = f.ShowDialog();

            if (r == DialogResult.OK)
            {
                for (int i = 0; i < trains.Length; i++)
                {
                    if (trains[i] == null)
                    {
                        Track location;
                        
                        try
                        {
                            // AddTrain only confirms a number, so only an out-of-range index is
                            // reported.
                            location = tracks[f.TrainLocation];
                        }
                        catch (IndexOutOfRangeException)
                        {
                            showNotification(GLOBALS.FAILED_TRAIN_ADD_LOCATION_INVALID);
                            return;
                        }
                        if (location.isHeld())
                        {
                            showNotification(GLOBALS.FAILED_TRAIN_ADD_LOCATION_TAKEN);
                            return;
                        }
                        for (int j = 0; j < trains.Length; j++)
                        {
                            if (trains[j] != null)
                            {
                                if (trains[j].Address() == f.TrainAddress)
                                {
                                    showNotification(GLOBALS.FAILED_TRAIN_ADD_ADDRESS);
                                    return;
                                }
                            }
                        }
                        // Locks are always taken in the order trains, then tracks, and released in
                        // reverse, matching onRemoveTrainClick.
                        Monitor.Enter(trains);
                        Monitor.Enter(tracks);
                        bool trainAdded = false;
                        try
                        {
                            trains[i] = new Train(i, f.TrainAddress, location, f.TrainOrientation);
                            trainAdded = true;
                        }
                        catch (ArgumentException)
                        {
                            showNotification(GLOBALS.FAILED_TRAIN_ADD_LOCATION_TAKEN);
                        }
                        if (trainAdded)
                        {
                            writeTrain(trains[i]);
                            lbAvailableTrains.Items.Add("Engine " + trains[i].Address());
                        }
                        Monitor.Exit(tracks);
                        Monitor.Exit(trains);
                        break;
                    }
                }
            }
        }
        private void onRemoveTrainClick(object sender, EventArgs e)
        {
            DeleteTrain f = new DeleteTrain();
            DialogResult r = f.ShowDialog();

            if (r == DialogResult.OK)
            {
                // Despite its name, this flag is set once a train with the entered address has
                // been found, whether or not the delete succeeded.
                bool invalidTrain = false;
                for (int i = 0; i < trains.Length; i++)
                {
                    if (trains[i] != null)
                    {
                        if (trains[i].Address() == f.TrainAddress)
                        {
                            Monitor.Enter(trains);
                            Monitor.Enter(tracks);
                            // Delete returns false while the train is occupied. In that case the
                            // slot and its file line are kept.
                            if (trains[i].Delete())
                            {
                                trains[i] = null;
                                // The slot is cleared before its line is blanked. writeTrain's
                                // fallback search then cannot match this ID any more.
                                writeDeletedTrain(i);
                                lbAvailableTrains.Items.Remove("Engine " + f.TrainAddress);
                            }
                            else
                            {
                                showNotification(GLOBALS.FAILED_TRAIN_DELETE_OCCUPIED);
                            }
                            invalidTrain = true;
                            Monitor.Exit(tracks);
                            Monitor.Exit(trains);
                        }
                    }
                }
                if (!invalidTrain)
                {
                    showNotification(GLOBALS.FAILED_TRAIN_DELETE_INVALID);
                }
            }
        }

        /// <summary>
        /// The message codes come from GLOBALS. FAILED_PORT also ends the application after its
        /// message is dismissed.
        /// </summary>
        private void showNotification(int message)
        {
            switch (message)
            {
                case GLOBALS.STOPPED: MessageBox.Show("An unexpected sensor was tripped. Either a train had missed a previous sensor, or something went wrong with a sensor. To resume, please place all trains according to the 'Track Information' display.", "UNSAFE CONDITIONS"); break;
                case GLOBALS.FAILED_TRAIN_ADD_ADDRESS: MessageBox.Show("Sorry, but the train was unable to be added. The entered address is already in use.", "Failed to add train"); break;
                case GLOBALS.FAILED_TRAIN_ADD_LOCATION_INVALID: MessageBox.Show("Sorry, but the train was unable to be added. An invalid location was entered.", "Failed to add train"); break;
                case GLOBALS.FAILED_TRAIN_ADD_LOCATION_TAKEN: MessageBox.Show("Sorry, but the train was unable to be added. A currently occupied location taken was entered.", "Failed to add train"); break;
                case GLOBALS.FAILED_TRAIN_DELETE_OCCUPIED: MessageBox.Show("Sorry, but the train was unable to be deleted. A currently occupied train address was entered.", "Failed to delete train"); break;
                case GLOBALS.FAILED_TRAIN_DELETE_INVALID: MessageBox.Show("Sorry, but the train was unable to be deleted. An invalid train address was entered.", "Failed to delete train"); break;
                case GLOBALS.FAILED_PORT:
                    MessageBox.Show("Something went wrong with the DCC Communication. Shutting down...", "DCC Communication Error");
                    // Under Mono, Environment.Exit runs the forms' finalizers and can hang while
                    // other threads wait on the station, so the process ends at once.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    break;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // On a Windows shutdown, cleanup is skipped and the train file is left as it is.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }
            else
            {
                // The timers are stopped before the trains are cleared. Otherwise a pending tick
                // could write a train back into trains.txt after its line was blanked.
                // A tick already running still finishes, so the trains are cleared under their
                // lock.
                AIUPoller.Enabled = false;
                fileReader.Enabled = false;
                Monitor.Enter(trains);
                for (int i = 0; i < trains.Length; i++)
                {
                    if (trains[i] != null)
                    {
                        trains[i].ForceDelete();
                        writeDeletedTrain(i);
                        trains[i] = null;
                    }
                }
                Monitor.Exit(trains);
                try
                {
                    CallDCC.Disconnect();
                }
                catch
                { 
                    return;
                }
                return; // this is redundant, but added for clarity
            }
        }
        private void readFilesEvent(Object source, Timers.ElapsedEventArgs e)
        {
            // CallDCC is held across the whole read and the UI update, so a poll cannot run
            // between reading the files and redrawing. The lock order is CallDCC, turnouts,
            // trains, matching pollAIUEvent, which takes CallDCC before trains.
            // Each lock is released even when a step throws, so a bad line in a file cannot
            // block every later tick.
            Monitor.Enter(CallDCC);
            try
            {
                Monitor.Enter(turnouts);
                try
                {
                    readTurnouts();
                }
                finally
                {
                    Monitor.Exit(turnouts);
                }
                Monitor.Enter(trains);
                try
                {
                    readTrains();
                }
                finally
                {
                    Monitor.Exit(trains);
                }

                // Use invoke so that the form is updated on the UI thread
                this.Invoke((MethodInvoker)delegate
                {
                    updateForm();
                });
            }
            finally
            {
                // The lock is released only after Invoke returns, because Invoke blocks until
                // updateForm has run on the UI thread.
                Monitor.Exit(CallDCC);
            }

        }
        private void pollAIUEvent(Object source, Timers.ElapsedEventArgs e)
        {
            Monitor.Enter(CallDCC);
            Monitor.Enter(trains);
            try
            {
                for (int i = 0; i < AIUs.Length; i++)
                {
                    Train[] affectedTrains = null;
                    try
                    {
                        affectedTrains = CallDCC.PollAIU(AIUs[i], trains);
                    }
                    catch (TimeoutException)
                    {
                        // CallDCC stays held while FAILED_PORT shows its blocking message box and ends
                        // the program, so no other tick reaches the silent station and raises it again.
                        Monitor.Exit(trains);
                        showNotification(GLOBALS.FAILED_PORT);
                        return;
                    }
                    // The result is used here to write back only the trains that PollAIU reports as
                    // affected. Each non-null entry is written to trains.txt.
                    for (int j = 0; j < affectedTrains.Length; j++)
                    {
                        if (affectedTrains[j] != null)
                        {
                            // Write the train to the file. readFiles will pick it up, and update this component.
                            writeTrain(affectedTrains[j]);

                            // BeginInvoke updates the form on the UI thread without waiting for it,
                            // since the UI thread may itself be waiting for the trains lock held here.
                            this.BeginInvoke((MethodInvoker) delegate
                            {
                                updateForm();
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any other failure releases both locks, so later ticks and the UI go on.
                Monitor.Exit(trains);
                Monitor.Exit(CallDCC);
                throw;
            }
            Monitor.Exit(trains);
            Monitor.Exit(CallDCC);
        }

        private void setupAIUsAndSensors()
        {
            // Each line of aius.txt holds two numbers for the AIU, followed by its sensor
            // addresses. Empty sensor fields are not counted.
            string[] lines = File.ReadAllLines("aius.txt");

            AIUs = new AIU[lines.Length];
            int sensorCount = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] splitLine = lines[i].Split(new char[] {','});
                for (int j = 2; j < splitLine.Length; j++)
                {
                    if (splitLine[j] != "")
                    {
                        sensorCount++;
                    }
                }
            }
            // The sensors array is sized by the number of non-empty sensor fields, but it is
            // indexed by sensor address. Addresses must therefore run from 0 to count-1. For
            // example, with 6 sensors in total, the valid addresses are 0 to 5.
            sensors = new Sensor[sensorCount];

            for (int i = 0; i < lines.Length; i++)
            {
                // Split the line by comma and setup the AIU to what identified address we have
                string[] splitLine = lines[i].Split(new char[] {','});
                AIUs[i] = new AIU(Convert.ToInt32(splitLine[0]), Convert.ToInt32(splitLine[1]));

                // Create the Sensors associated with the AIU, and associate them with the AIU
                if (splitLine.Length > 2)
                {
                    Sensor[] aiuSensors = new Sensor[splitLine.Length - 2];
                    for (int j = 2; j < splitLine.Length; j++)
                    {
                        try
                        {
                            int addr = Convert.ToInt32(splitLine[j]);
                            sensors[addr] = new Sensor(addr);
                            aiuSensors[j - 2] = sensors[addr];
                        }
                        catch
                        {
                            // An empty or unparseable sensor field leaves a null slot. This keeps
                            // each sensor's position within the AIU.
                            aiuSensors[j - 2] = null;
                        }
                    }
                    AIUs[i].setSensors(aiuSensors);
                }

                // This IS overkill, but since it should only run once per start of program, we should be fine
                try
                {
                    // Pull all the AIUs just to check...
                    CallDCC.PollAIU(AIUs[i], trains);
                }
                catch (TimeoutException)
                {
                    showNotification(GLOBALS.FAILED_PORT);
                    return;
                }
            }
        }
        private void setupTracks()
        {
            // Each line of tracks.txt holds the track index, four connections, a speed limit, a
            // turnout index and two sensor addresses. A missing or invalid field becomes null, or
            // the default speed.
            string[] lines = File.ReadAllLines("tracks.txt");

            tracks = new Track[lines.Length]; // N tracks in this config file
            // All tracks are created before any connections are set, so a line can refer to a
            // track that appears later in the file.
            for (int i = 0; i < lines.Length; i++)
            {
                tracks[i] = new Track(i);
            }

            for (int i = 0; i < lines.Length; i++)
            {
                // Split the line by comma and setup the track to what connections we have
                string[] splitLine = lines[i].Split(new char[] {','});
                Track[] connections = new Track[4];

                for (int j = 0; j < 4; j++)
                {
                    try
                    {
                        connections[j] = tracks[Convert.ToInt32(splitLine[j + 1])];  // +1 offset comes from the fact this track is at index 0
                    }
                    catch
                    {
                        connections[j] = null;
                    }
                }
                tracks[Convert.ToInt32(splitLine[0])].setConnections(connections[0], connections[1], connections[2], connections[3]);
                // Split the line and setup the speed limit, default speed limit, same reason as wtih connections.
                int speed;
                try
                {
                    speed = Convert.ToInt32(splitLine[5]);
                }
                catch
                {
                    speed = GLOBALS.DEFAULT_SPEED;
                }
                tracks[Convert.ToInt32(splitLine[0])].setSpeedLimit(speed);

                // Split the line and setup the turnout attached (if any exist)
                Turnout tempTurnout;
                try
                {
                    tempTurnout = turnouts[Convert.ToInt32(splitLine[6])];
                }
                catch
                {
                    tempTurnout = null;
                }
                // The turnout and sensors are attached by line position i, while connections and
                // speed use the index in field 0. The two only agree when each line's first field
                // equals its line number.
                tracks[i].setTurnout(tempTurnout);

                // Split the line and setup the sensors attached
                Sensor[] tempSensors = new Sensor[2];
                for (int j = 0; j < 2; j++)
                {
                    try
                    {
                        int addr = Convert.ToInt32(splitLine[7 + j]);
                        tempSensors[j] = sensors[addr];
                    }
                    catch
                    {
                        tempSensors[j] = null;
                    }
                }
                tracks[i].setSensors(tempSensors);
            }
        }
        private void setupTrains()
        {
            // The train array has a fixed size of MAX_TRAINS, and trains.txt is treated as one
            // line per slot.
            trains = new Train[GLOBALS.MAX_TRAINS];
            bool clearedFile = false;
            while (!clearedFile)
            {
                try
                {
                    // FileShare.None makes this open act as a cross-process lock. Clients holding
                    // the file cause an IOException, and the loop retries until the file can be
                    // opened and truncated. A missing file is created empty.
                    FileStream fs = new FileStream("trains.txt", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    fs.SetLength(0);
                    fs.Close();
                    clearedFile = true;
                }
                catch (IOException)
                {
                    continue; // Retry locking the file, hopefully it will obtain the lock this time
                }
            }
        }
        private void setupTurnouts()
        {
            // Each line of turnouts.txt holds three integers passed to the Turnout constructor.
            // Field 2 is later read back as the direction.
            string[] lines = File.ReadAllLines("turnouts.txt");

            turnouts = new Turnout[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                // Split the line by comma and create that turnout, assuming the Turnout declaration is proper
                string[] splitLine = lines[i].Split(new char[] {','});
                turnouts[i] = new Turnout(Convert.ToInt32(splitLine[0]), Convert.ToInt32(splitLine[1]), Convert.ToInt32(splitLine[2]));
                try
                {
                    // Every turnout is sent its loaded direction at start-up, so the hardware
                    // matches the file.
                    CallDCC.TurnoutDirection(turnouts[i]);
                }
                catch (TimeoutException)
                {
                    showNotification(GLOBALS.FAILED_PORT);
                    return;
                }
            }
        }
        // Read file data in and update all information related to a turnout here.
        private bool readTurnouts()
        {
            // This all depends upon communication with the files, so lock the thread until done.
            // Lock obtained when file is opened successfully and only then
            bool lockObtained = false;
            while (!lockObtained)
            {
                try
                {
                    // Open the file in read/write mode, excluding other processes read/write operation.
                    FileStream fileStream = new FileStream("turnouts.txt", FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    StreamReader sr = new StreamReader(fileStream);
                    // The file is expected to have at least one line per turnout. A shorter file
                    // makes ReadLine return null, and Split then throws.
                    string[] data = new string[turnouts.Length];  // Once per turnout
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = sr.ReadLine();
                        // Get the data and parse the lines
                        string[] splitLine = data[i].Split(new char[] {','});
                        // Field 0 is used as an index into turnouts, so each turnout's first field
                        // must equal its position in the file.
                        int index = Convert.ToInt32(splitLine[0]);  // Index is first, index 0
                        int direction = Convert.ToInt32(splitLine[2]);  // Direction is third, index 2
                        // Need to flip the turnout
                        if (direction != turnouts[index].Direction())
                        {
                            turnouts[index].Flip();
                        }
                        // Now update the line in data with the new content
                        data[i] = turnouts[index].GetInfoLine();
                    }
                    // The file is truncated and rewritten through the same stream, so the
                    // exclusive lock is never released between the read and the write.
                    fileStream.SetLength(0);

                    StreamWriter sw = new StreamWriter(fileStream);
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Overwrite everyline based upon the turnouts[] in memory
                        sw.WriteLine(data[i]);
                    }
                    sw.Close();
                    sr.Close();
                    fileStream.Close();

                    lockObtained = true;
                }
                catch (IOException)
                {
                    continue; // Retry locking the file, hopefully it will obtain the lock this time
                }
            }
            // The loop retries every IOException with no delay, so this method only returns once
            // the file has been rewritten.
            return true; // FileLock will always finish if it protects this long
        }
        private bool readTrains()
        {
            // This all depends upon communication with the files, so lock the thread until done.
            // Lock obtained when file is opened successfully and only then
            bool lockObtained = false;
            while (!lockObtained)
            {
                try
                {
                    // Open the file in read/write mode, excluding other processes read/write operation.
                    FileStream fileStream = new FileStream("trains.txt", FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    StreamReader sr = new StreamReader(fileStream);
                    string[] data = new string[trains.Length];  // Once per train
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Blank lines stand for empty slots and are written back unchanged, which
                        // keeps each train on the line of its slot.
                        data[i] = sr.ReadLine();
                        if (data[i] != null)
                        {
                            if (data[i] != string.Empty)
                            {
                                // Get the data and parse the lines
                                string[] splitLine = data[i].Split(new char[] {','});
                                int index = Convert.ToInt32(splitLine[0]);  // Index is first, index 0
                                int speed = Convert.ToInt32(splitLine[3]);  // Speed is fourth, index 3
                                // Field 9 must be 0 or 1. It is converted to int and then to bool.
                                bool occupied = Convert.ToBoolean(Convert.ToInt32(splitLine[9])); // Occupied is tenth, index 9. Value is either 0 or 1 in terms of integers

                                // Need to update the train's occupied status
                                if (occupied != trains[index].isOccupied())
                                {
                                    if (occupied)
                                        trains[index].Occupy();
                                    else
                                        trains[index].Release();
                                }
                                // Need to update the train's speed
                                if (speed != trains[index].Speed())
                                {
                                    trains[index].setSpeed(speed);
                                }
                                // Now update the line in data with the new content
                                data[i] = trains[index].GetInfoLine();
                            }
                        }
                    }
                    fileStream.SetLength(0);

                    StreamWriter sw = new StreamWriter(fileStream);
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Overwrite everyline based upon the trains[] in memory
                        sw.WriteLine(data[i]);
                    }
                    sw.Close();
                    sr.Close();
                    fileStream.Close();

                    lockObtained = true;
                }
                catch (IOException)
                {
                    continue; // Retry locking the file, hopefully it will obtain the lock this time
                }
            }
            return true;
            // FileLock will always finish if it protects this long
        }
        private bool writeTrain(Train train)
        {
            // This all depends upon communication with the files, so lock the thread until done.
            // Lock obtained when file is opened successfully and only then
            bool lockObtained = false;
            bool trainFound = false;
            while (!lockObtained)
            {
                try
                {
                    // Open the file in read/write mode, excluding other processes read/write operation.
                    FileStream fileStream = new FileStream("trains.txt", FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    StreamReader sr = new StreamReader(fileStream);
                    // Only the first MAX_TRAINS lines are read, and exactly that many lines are
                    // written back.
                    string[] data = new string[trains.Length]; // Once per train
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = sr.ReadLine();
                        if (data[i] != null)
                        {
                            if (data[i] != string.Empty)
                            {
                                // Get the data and parse the lines
                                string[] splitLine = data[i].Split(new char[] {','});
                                int index = Convert.ToInt32(splitLine[0]);

                                if (index == train.ID())
                                {
                                    data[i] = train.GetInfoLine();
                                    trainFound = true;
                                }
                            }
                        }

                    }
                    // If we havent found it in the file, then it is new and hasnt ever been written. Need to find it in the current trains array and write.
                    // Only run if it wasnt found before
                    if (!trainFound)
                    {
                        for (int i = 0; i < trains.Length; i++)
                        {
                            if (trains[i] != null)  // prevent null pointers
                            {
                                if (trains[i].ID() == train.ID())
                                {
                                    data[i] = train.GetInfoLine();
                                    trainFound = true;
                                }
                            }
                        }
                    }
                    fileStream.SetLength(0);

                    StreamWriter sw = new StreamWriter(fileStream);
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Overwrite everyline based upon the trains[] in memory
                        sw.WriteLine(data[i]);
                    }
                    sw.Close();
                    sr.Close();
                    fileStream.Close();

                    lockObtained = true;
                }
                catch (IOException)
                {
                    continue; // Retry locking the file, hopefully it will obtain the lock this time
                }
            }
            return trainFound;
        }
        private bool writeDeletedTrain(int index)
        {
            // This all depends upon communication with the files, so lock the thread until done.
            // Lock obtained when file is opened successfully and only then
            bool lockObtained = false;
            bool trainFound = false;
            while (!lockObtained)
            {
                try
                {
                    // Open the file in read/write mode, excluding other processes read/write operation.
                    FileStream fileStream = new FileStream("trains.txt", FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    StreamReader sr = new StreamReader(fileStream);
                    string[] data = new string[trains.Length]; // Once per train
                    for (int i = 0; i < data.Length; i++)
                    {
                        data[i] = sr.ReadLine();
                        if (data[i] != null)
                        {
                            if (data[i] != string.Empty)
                            {
                                // Get the data and parse the lines
                                string[] splitLine = data[i].Split(new char[] {','});
                                int tempIndex = Convert.ToInt32(splitLine[0]);

                                if (tempIndex == index)
                                {
                                    // The line is blanked rather than removed, so the trains on
                                    // later lines keep their positions.
                                    data[i] = string.Empty;
                                    trainFound = true;
                                }
                            }
                        }

                    }
                    fileStream.SetLength(0);

                    StreamWriter sw = new StreamWriter(fileStream);
                    for (int i = 0; i < data.Length; i++)
                    {
                        // Overwrite everyline based upon the trains[] in memory
                        sw.WriteLine(data[i]);
                    }
                    sw.Close();
                    sr.Close();
                    fileStream.Close();

                    lockObtained = true;
                }
                catch (IOException)
                {
                    continue; // Retry locking the file, hopefully it will obtain the lock this time
                }
            }
            return trainFound;
        }
    }
}
