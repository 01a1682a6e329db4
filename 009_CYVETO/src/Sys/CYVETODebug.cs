using System;
using System.Windows.Forms;
using CYVETO.Data;

namespace CYVETO.Sys 
{
    public class CYVETODebug
    {
        /// <summary>
        /// Form and text box are static and shared by every caller, so all log lines go to one
        /// window that lives for the rest of the process.
        /// </summary>
        static Form frmDebug;
        static TextBox txtDebug;

        static void initializeWindow()
        {
            // Builds the window only on the first call; later calls keep the existing form and its
            // text.
            if (frmDebug == null)
            {
                frmDebug = new Form();
                frmDebug.TopMost = true;
                frmDebug.Width = 700;
                frmDebug.Text = "CYVETO Debug window";
                frmDebug.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                frmDebug.MaximizeBox = true;
                frmDebug.MinimizeBox = true;
                // Closing is routed to a handler that hides the form instead of letting it be
                // disposed, so the static references stay usable.
                frmDebug.Closing += new System.ComponentModel.CancelEventHandler(frmDebug_Closing);

                txtDebug = new TextBox();
                txtDebug.Dock = DockStyle.Fill ;
                txtDebug.WordWrap = false;
                txtDebug.Multiline = true;
                // Raised to Int32.MaxValue so the growing log is not cut off at the text box's
                // default length limit.
                txtDebug.MaxLength = Int32.MaxValue;
                txtDebug.KeyDown += new KeyEventHandler(txtDebug_KeyDown); 
                txtDebug.ReadOnly = true;
                frmDebug.Controls.Add(txtDebug); 
            }
        }


        private static void txtDebug_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete is the only key handled; answering Yes hides the window and empties the
                // log, and the next WriteLine shows it again.
                if (e.KeyCode == Keys.Delete)
                {
                    if (DialogResult.Yes == MessageBox.Show("Vymazat a zavřít?", "CYVETO Debug window", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        frmDebug.Hide();
                        txtDebug.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CYVETO Debug window: " + ex.Message, "CYVETO Debug window");
            }
        }


        private static void frmDebug_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                frmDebug.Hide();
                // Cancelling the close keeps the form alive; a disposed form could not be shown
                // again by WriteLine.
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("CYVETO Debug window: " + ex.Message, "CYVETO Debug window");
            }
        }


        public static void WriteLine(string text)
        {
            // Defaults devOnly to true, so lines written this way appear only for developer users.
            WriteLine(text, true);
        }

        public static void WriteLine(string text, bool devOnly)
        {
            try
            {
                if (AvTrace.jsemNaKlientu)
                {
                    // With devOnly false, any user type sees the line, provided
                    // AvTrace.jsemNaKlientu is true.
                    if (!devOnly || AvTrace.UserType == eUserType.UserDeveloper)
                    {
                        initializeWindow();
                        DateTime t = DateTime.Now;
                        // Each entry is stamped with the long time plus milliseconds; the
                        // milliseconds are not zero-padded, so 5 ms prints as ".5".
                        txtDebug.Text = txtDebug.Text + t.ToLongTimeString() + "." + t.Millisecond.ToString() + ":   " + text + "\r\n";
                        // Shown after every write, so a hidden window reappears with the new line.
                        frmDebug.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CYVETO Debug window: " + ex.Message, "CYVETO Debug window");
            }
        }


        public static void Clear()
        {
            try
            {
                // Does nothing until the window exists, so the initializeWindow call here never
                // creates one.
                if (frmDebug != null && AvTrace.jsemNaKlientu && AvTrace.UserType == eUserType.UserDeveloper)
                {
                    initializeWindow();
                    txtDebug.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CYVETO Debug window: " + ex.Message, "CYVETO Debug window");
            }
        }
    }
}
