/*
 * Message-box exception for a refused approval; both public constructors start from the same fixed
 * sentence.
 */
using System;
using System.Runtime.Serialization;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class NejdeSchvalitException: OnlyMessageBoxException
	{
		public NejdeSchvalitException(): base("Není zadán štáb. Nelze schválit.")
		{
		}
		/// <summary>
		/// The argument is appended right after the fixed sentence, then a period.
		/// </summary>
		public NejdeSchvalitException(string amessage): base("Není zadán štáb. Nelze schválit." + amessage + ".")
		{
		}

		protected NejdeSchvalitException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
