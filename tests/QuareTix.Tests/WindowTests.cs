/*
 * Opens the help dialog from Form1 and closes it again, checking its text and release label along
 * the way.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QuareTix;
using Xunit;

public class WindowTests
{
    /// <summary>Raises a button's click event as a user's click does.</summary>
    static void Click(Control button, string handler, EventArgs e)
    {
        // OnClick and OnMouseClick are protected on Control, so they are raised through reflection
        // as a real click would raise them.
        typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { e });
    }

    [Fact]
    public void HowThisToolWorksOpensReadMeWithItsTextAndDoneClosesIt()
    {
        string text = null, release = null;
        using (Form1 form = new Form1())
        using (Timer timer = new Timer { Interval = 100 })
        {
            // ShowDialog blocks the test thread, but its modal loop still pumps messages, so this
            // tick is where the open ReadMe1 is found and read.
            timer.Tick += (sender, e) =>
            {
                ReadMe1 readMe = Application.OpenForms.OfType<ReadMe1>().FirstOrDefault();
                if (readMe == null) return;
                timer.Stop();
                text = readMe.HowItWorks.Text;
                release = readMe.Controls["VersionLabel1"].Text;
                // Done is clicked through OnMouseClick, which closes the dialog and lets the
                // HowItWorksButton click return.
                Click(readMe.Controls["Done"], "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            };
            timer.Start();
            form.Show();
            Click(form.Controls["HowItWorksButton"], "OnClick", EventArgs.Empty);   //returns once the dialog is closed
        }
        Assert.Contains("Press Convert", text);
        Assert.Equal("Release:R03.00.00", release);
        Assert.Empty(Application.OpenForms.OfType<ReadMe1>());
    }
}
