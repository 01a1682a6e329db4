using System;


namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>
	/// Summary description for IProgressForm.
	/// </summary>
	public interface IProgressForm : IProgress
	{
		/// <summary>
		/// Display control added on top of IProgress for forms.
		/// </summary>
		void ShowMe();
		void HideMe();
		void CloseMe();
	}
}
