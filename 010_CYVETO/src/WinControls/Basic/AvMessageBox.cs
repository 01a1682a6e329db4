/*
 * Shows message boxes through MessageBox.Show, but skips them for robot user types and when the
 * web interface flag is set, returning a fixed result instead. Before a box is shown, working
 * windows are hidden through CekaciOkno and restored afterwards. A top-most splash screen is
 * lowered while the box is open.
 */
using System.Collections;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Basic;

public class AvMessageBox
{
    public static DialogResult Show(string text)
    {
        return Show(text, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static DialogResult Show(string text, string caption)
    {
        return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons,
      MessageBoxIcon icon)
    {
        DialogResult returnValue = DialogResult.OK;

        // Only OK-only boxes under AutomaticRobot or ManualRobot are skipped here, returning
        // DialogResult.OK. Every other case goes on.
        if (buttons != MessageBoxButtons.OK
          || (AvTrace.UserType != AvTrace.UserTypeEnum.AutomaticRobot
          && AvTrace.UserType != AvTrace.UserTypeEnum.ManualRobot))
        {
            // When the web interface flag is set, nothing is displayed and the result stays
            // DialogResult.OK.
            if (!HlavniTrida.Instance.BezimSWebovymRozhranim)
            {

                // An automatic robot that reaches this point always has buttons other than OK. For
                // example, a YesNo box returns DialogResult.OK without anything being shown.
                if (buttons != MessageBoxButtons.OK
                  && AvTrace.UserType == AvTrace.UserTypeEnum.AutomaticRobot)
                {
                    returnValue = DialogResult.OK;
                }
                else if (buttons != MessageBoxButtons.YesNo
                  && AvTrace.UserType == AvTrace.UserTypeEnum.AutomaticRobot)
                {
                    returnValue = DialogResult.Yes;
                }
                else if (buttons != MessageBoxButtons.YesNoCancel
                  && AvTrace.UserType == AvTrace.UserTypeEnum.AutomaticRobot)
                {
                    returnValue = DialogResult.Yes;
                }
                else
                {
                    // The splash screen's TopMost is saved and cleared before the box appears,
                    // then put back once the box closes.
                    bool levaNAHoree = true;
                    if (SplashScreen.IsShowed)
                    {
                        levaNAHoree = SplashScreen.Thisform.TopMost;
                        SplashScreen.Thisform.TopMost = false;
                    }

                    // The Hashtable from HideAllWorkingWindow has to be handed back to
                    // ShowAllWorkingWindow so that those windows reappear.
                    Hashtable zavreneFormy = CekaciOkno.HideAllWorkingWindow();
                    returnValue = MessageBox.Show(text, caption, buttons, icon);
                    CekaciOkno.ShowAllWorkingWindow(zavreneFormy);

                    if (SplashScreen.IsShowed)
                    {
                        SplashScreen.Thisform.TopMost = levaNAHoree;
                    }
                }
            }
        }
        return returnValue;
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons,
      MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
    {
        DialogResult returnValue = DialogResult.OK;

        // This overload uses the same robot gate but has no web interface check and leaves the
        // splash screen alone.
        if (buttons != MessageBoxButtons.OK
          || (AvTrace.UserType != AvTrace.UserTypeEnum.AutomaticRobot
          && AvTrace.UserType != AvTrace.UserTypeEnum.ManualRobot))
        {
            Hashtable zavreneFormy = CekaciOkno.HideAllWorkingWindow();
            returnValue = MessageBox.Show(text, caption, buttons, icon, defaultButton);
            CekaciOkno.ShowAllWorkingWindow(zavreneFormy);
        }
        return returnValue;
    }

}
