/*
 * Message-box exception whose string constructor passes the caller's message unchanged, with a
 * protected constructor for deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class NeprihlasenoException: CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException
	{
		public NeprihlasenoException()
		{
		}
		public NeprihlasenoException(string amessage): base(amessage)
		{
		}

		protected NeprihlasenoException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
