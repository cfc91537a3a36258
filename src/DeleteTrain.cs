using System;
using System.Windows.Forms;

namespace CCRServer
{
    /// <summary>
    /// Form to manage train deletion
    /// </summary>
    public partial class DeleteTrain : Form
    {
        public int TrainAddress { get; set; }

        public DeleteTrain()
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
            int address;
            if(int.TryParse(tbAddress.Text, out address))
            {
                TrainAddress = address;

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please enter an address to delete a train.", "Error");
            }
        }

        /// <summary>
        /// Digits and control keys such as Backspace pass, and every other key is dropped.
        /// </summary>
        private void onKeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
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
