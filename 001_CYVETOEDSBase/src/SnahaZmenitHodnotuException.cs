/*
 * Message-box exception whose string constructor passes the caller's message to the base
 * unchanged, plus a deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class SnahaZmenitHodnotuException : CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException
	{
		public SnahaZmenitHodnotuException()
		{
		}
		public SnahaZmenitHodnotuException(string amessage): base(amessage)
		{
		}

		protected SnahaZmenitHodnotuException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
