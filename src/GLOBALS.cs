/*
 * Shared constants for the server: layout indices, speeds, track label templates, pixel sizes for
 * the track grid, and the integer codes that showNotification switches on.
 */
namespace CCRServer
{
    class GLOBALS
    {
        // iteration, array variables, compare statements
        public const int LEFT = 0;
        public const int RIGHT = 1;
        public const int TOP = 0;
        public const int BOTTOM = 1;

        // Train variables
        public const int DEFAULT_SPEED = 5;
        public const int STOPPED_SPEED = 0;

        // Finding next tracks

        public const int HALTED = 0;
        public const int DEAD_END = 1;
        public const int MOVING = 2;

        // Track Labels
        public const string FREE = "";
        /// <summary>
        /// updateForm replaces each "x" with a train's address, so address 3 gives "3 AT".
        /// </summary>
        public const string AT = "x AT";
        public const string OWNS = "x OWNS";

        public const int tbWidth = 40;
        public const int tbHeight = 20;
        public const int lblWidth = 55;
        public const int lblHeight = 20;
        /// <summary>
        /// setupForm stacks tracks in columns of eight, each column lblWidth + tbWidth + xOffset =
        /// 115 pixels wide, so track 9 starts at x = 5 + 115 = 120.
        /// </summary>
        public const int xOffset = 2 * 10;
        public const int yOffset = 10;
        public const int xBuffer = 5;
        public const int yBuffer = 15;

        // File update status
        public const int STOPPED = 0;

        // Warning Message
        public const int FAILED_TRAIN_ADD_ADDRESS = 1;
        public const int FAILED_TRAIN_ADD_LOCATION_INVALID = 2;
        public const int FAILED_TRAIN_ADD_LOCATION_TAKEN = 3;
        public const int FAILED_TRAIN_DELETE_OCCUPIED = 4;
        public const int FAILED_TRAIN_DELETE_INVALID = 5;
        /// <summary>
        /// showNotification ends the whole process after showing this message.
        /// </summary>
        public const int FAILED_PORT = 6;

        // Train variables
        public const int MAX_TRAINS = 5;
    }
}
