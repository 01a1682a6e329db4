/*
 * Message-box exception carrying the caller's message unchanged, with parameterless and
 * deserialization constructors as well.
 */
using System;
using System.Runtime.Serialization;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class StrediskoException: CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException
	{
		public StrediskoException()
		{
		}
		public StrediskoException(string amessage): base(amessage)
		{
		}

		protected StrediskoException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
