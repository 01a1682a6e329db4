/*
 * Exception shown as a message box when an action is locked; the string constructor puts its
 * argument into a fixed sentence.
 */
using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Data;


namespace CYVETO.EDS.Base
{
	[Serializable]
	public class AkceZamcenaException: OnlyMessageBoxException
	{
		public AkceZamcenaException()
		{
		}
		/// <summary>
		/// The argument, for example the locking user's login, goes between the fixed text and a
		/// closing period.
		/// </summary>
		public AkceZamcenaException(string amessage): base("Akce je zamčená uživatelem " + amessage + ".")
		{
		}

		protected AkceZamcenaException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
