/*
 * Shows a message box only to developers. The two shorter overloads supply default text or a null
 * caption to the three-argument overload. That overload shows a box only when AvTrace.UserType
 * marks a developer, and does nothing otherwise.
 */
namespace System 
{
	using System.Windows.Forms;
	using CYVETO.Sys;

	/// <summary>
	/// aplikace jen pro vyvojare
	/// </summary>
	public class OnlyDevelopers
	{
		public static void MessageBoxShow()
		{
			MessageBoxShow("A je to!", null);
		}

		public static void MessageBoxShow(object text)
		{
			MessageBoxShow(text, null);
		}

		public static void MessageBoxShow(object text, object caption)
		{
			try
			{				
				if (AvTrace.UserType == AvTrace.UserTypeEnum.OnlyForDevloper)
				{
					String addCaption = "";
					// The caption is appended after ": " only when it is non-empty.
					if (caption != null && caption.ToString() != null && caption.ToString() != "")
					{
						addCaption = ": " + caption.ToString();						
					}

					// A marker text is shown when text is null.
					string textForShow = ">>> object je null <<<";
					if (text != null)
					{
						textForShow = text.ToString();					
					}

					System.Windows.Forms.MessageBox.Show(
						textForShow, 
						"OnlyDevMsg" + addCaption, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Asterisk);
				}						
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
