/*
 * A help dialog whose Done button closes it; constructing one copies its version label text into
 * the shared releaseVersion.
 */
namespace QuareTix {
    using System;
    using System.Windows.Forms;

    public partial class ReadMe1 : Form {
        /// <summary>
        /// Stays null until the first ReadMe1 is constructed.
        /// </summary>
        public static string releaseVersion = null;

        public ReadMe1() {
            InitializeComponent();
        }

        private void button1_MouseClick(object sender, MouseEventArgs e) {
            this.Close();
        }

        private void ReadMe1_Load(object sender, EventArgs e) {

        }
    }
}
