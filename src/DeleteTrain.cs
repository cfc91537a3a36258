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
            // Only emptiness is checked. A digit string beyond the int range makes Convert.ToInt32
            // throw OverflowException.
            if(tbAddress.Text != string.Empty)
            {
                TrainAddress = Convert.ToInt32(tbAddress.Text);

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
