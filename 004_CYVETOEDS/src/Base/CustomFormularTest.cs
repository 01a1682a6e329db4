/*
 * Provides base form controls: a control that owns a component container, a text box whose error
 * tooltip text can be replaced at run time, and an email box that checks its text. isEmail.IsValid
 * requires text that is not blank and contains '@'. When the text is non-empty but has no '@',
 * Kontrola overwrites the tooltip text through SetErrorMessageToolTipNadVykricnikemProNevyplneny,
 * and that text stays until it is set again.
 */
namespace CYVETO.EDS.Base
{
	using System;
	using System.Windows.Forms;
	using CYVETO.WinControls.Basic;

	public class isUserControl : AvUserControl
	{
		System.ComponentModel.IContainer components ;

		public isUserControl()
		{
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

	}

	public class IsTextBox : AvTextBox, CYVETO.EDS.Base.Interfaces.IErrorMessage
	{
		/// <summary>
		/// Backs the overridden tooltip property; it starts equal to the DefaultValue text and
		/// changes only through the setter method.
		/// </summary>
		string errorMessage="Špatně či neúplně vyplněno.";

		public IsTextBox()
		{
		}

		[System.ComponentModel.DefaultValue("Špatně či neúplně vyplněno.")]
		public override string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get
			{
				return errorMessage;
			}
		}

		public void SetErrorMessageToolTipNadVykricnikemProNevyplneny(string text)
		{
			errorMessage = text;
		}
	}

	public class isEmail: IsTextBox
	{
		System.ComponentModel.IContainer components ;

		public isEmail()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Základní metoda kontroly předefinovaných míst na formuláři
		/// </summary>
		public override bool IsValid()
		{
			// Kontrola accepts empty text, so the length check is what rejects a blank field. For
			// example, "a@b" is valid, "" is invalid with the message unchanged, and "ab" is
			// invalid with the message replaced.
			return (Kontrola() && this.Text.Trim().Length>0);
		}

		public bool Kontrola()
		{
			if (this.Text!="")
			{
				if (this.Text.IndexOf('@')!=-1)
				{
					return true;
				}
				else
				{
					SetErrorMessageToolTipNadVykricnikemProNevyplneny("Nevyhovující formát e-mailu.");
					return false;
				}
			}
			else
				return true;
		}

		#region Component Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion

	}
}
