namespace CYVETO.WinControls.Utils.InvokeDelegates
{
	/// <summary>
	/// Delegáty pro volání metod přes AvInvoke (z jiného vlákna).
	/// </summary>
	public delegate void EmptyDelegate();

	public delegate void ObjectDelegate(object sender);

	public delegate void String2Delegate(string text1, string text2);

	public delegate void String3Delegate(string text1, string text2, string text3);
}
