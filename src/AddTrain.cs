/*
 * Collects a new train's address, starting location and orientation in a dialog. The caller reads
 * TrainAddress, TrainLocation and TrainOrientation only after ShowDialog returns OK, and both text
 * boxes share the onKeyPress digit filter.
 */
using System;
using System.Windows.Forms;

namespace CCRServer
{
    /// <summary>
    /// Form to manage train addition
    /// </summary>
    public partial class AddTrain : Form
    {
        public int TrainAddress { get; set; }
        public int TrainLocation { get; set; }
        public int TrainOrientation { get; set; }

        public AddTrain()
        {
            InitializeComponent();
        }

        private void onCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void onConfirmClick(object sender, EventArgs e)
        {
            // Pasted text gets past the key filter, so anything that is not a number in the int
            // range is refused like an empty field.
            int address, location;
            if(int.TryParse(tbAddress.Text, out address) && int.TryParse(tbLocation.Text, out location))
            {
                TrainAddress = address;
                TrainLocation = location;
                // The designer checks Left at start, so the orientation is always GLOBALS.LEFT or
                // GLOBALS.RIGHT.
                if (rbLeft.Checked)
                {
                    TrainOrientation = GLOBALS.LEFT;
                }
                else TrainOrientation = GLOBALS.RIGHT;

                // OK tells the caller the three properties are filled; after Cancel they keep
                // their default of 0.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please provide all information to add a train.", "Error");
            }
        }

        private void onKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass so digits can be erased; every other key,
            // '-' included, is dropped, so typed numbers are never negative.
            if(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
