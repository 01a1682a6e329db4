namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Results returned by IMessageBox, independent of the Windows Forms types.
	/// </summary>
	public enum CYVETODialogResult
	{
		/// <summary>
		/// The return value is Abort (usually sent from a button labeled
		/// Abort).
		/// </summary>
		Abort,
		
		/// <summary>
		/// The return value is Cancel (usually sent from a button
		/// labeled Cancel).
		/// </summary>
		Cancel,
		
		/// <summary>
		/// The return value is Ignore (usually sent from a button
		/// labeled Ignore).
		/// </summary>
		Ignore,
		
		/// <summary>
		/// The return value is No (usually sent from a button labeled
		/// No).
		/// </summary>
		No,
		
		/// <summary>
		/// Nothing is returned
		/// </summary>
		None,
		
		/// <summary>
		/// The return value is OK (usually sent from a button
		/// labeled OK).
		/// </summary>
		OK,
		
		/// <summary>
		/// The return value is Retry (usually sent from a button
		/// labeled Retry).
		/// </summary>
		Retry,
		
		/// <summary>
		/// The return value is Yes (usually sent from a button
		/// labeled Yes).
		/// </summary>
		Yes,

		/// <summary>
		/// The dialog was closed without a choice.
		/// </summary>
		Canceled
	}

	/// <summary>
	/// Icon choice for IMessageBox.Show; Stop has no described symbol.
	/// </summary>
	public enum CYVETOMessageBoxIcon 
	{
		/// <summary>
		/// Error - It displays circle with a white X in the center.
		/// </summary>
		Error,
		
		/// <summary>
		/// Exclamation - It displays triangle with an exclamation
		/// point in the center. This value indicates that the message is a
		/// warning.
		/// </summary>
		Exclamation,
		
		/// <summary>
		/// Information - It displays a round balloon containing a
		/// lowercase italicized i in the center. This value indicates that the
		/// message is for informational purposes only. 
		/// </summary>
		Information,
		
		/// <summary>
		/// None - The message does not contain a symbol.
		/// No sound is played with this value.
		/// </summary>
		None,
		
		/// <summary>
		/// Question - It displays a balloon with a question
		/// mark in the center. This symbol is no longer recommended
		/// because it does not clearly represent a specific type of message,
		/// and because the phrasing of a message as a question could apply to
		/// any message type. In addition, users can confuse this type of
		/// question mark symbol with Help information. Therefore, do not
		/// use this question mark symbol in your message boxes.
		/// </summary>
		Question,
		
		/// <summary>
		/// Warning - It displays triangle with an exclamation
		/// point in the center. This value indicates that the message is a
		/// warning.
		/// </summary>
		Warning,

		///<summary>
		///The message is a warning
		///</summary>
		Stop
		
	}

	/// <summary>
	/// Button sets offered by IMessageBox.Show.
	/// </summary>
	public enum CYVETOMessageBoxButtons 
	{

		/// <summary>
		/// AbortRetryIgnore - It displays Abort, Retry and Ignore
		/// buttons.
		/// </summary>
		AbortRetryIgnore,
		
		/// <summary>
		/// OK - It displays OK button only.
		/// </summary>
		OK,
		
		/// <summary>
		/// OKCancel - It displays OK and Cancel buttons.
		/// </summary>
		OKCancel,
		
		/// <summary>
		/// RetryCancel - It displays Retry and Cancel buttons.
		/// </summary>
		RetryCancel,
		
		/// <summary>
		/// YesNo - It displays Yes and No buttons.
		/// </summary>
		YesNo,
		
		/// <summary>
		/// YesNoCancel - It displays Yes, No, and Cancel buttons.
		/// </summary>
		YesNoCancel
	}

	/// <summary>
	/// Message box abstraction so the library can show dialogs without depending on a particular
	/// form.
	/// </summary>
	public interface IMessageBox
	{	
	
		CYVETODialogResult Show( string text );

		CYVETODialogResult Show( string text, string caption );

		CYVETODialogResult Show( string text, string caption, 
			CYVETOMessageBoxButtons buttons );

		CYVETODialogResult Show( string text, string caption, 
			CYVETOMessageBoxButtons buttons, CYVETOMessageBoxIcon icon );
	}
}
