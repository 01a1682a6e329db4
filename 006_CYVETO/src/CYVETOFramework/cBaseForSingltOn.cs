using System;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Base pro singlotony na celą aplikaci čass server +local
	/// </summary>
	public abstract class cBaseForSingltOn : MarshalByRefObject
	{
		/// <summary>
		/// Derives from MarshalByRefObject so .NET Remoting passes a reference to the one instance
		/// instead of a copy.
		/// </summary>
		public cBaseForSingltOn()
		{
		}
	}
}
