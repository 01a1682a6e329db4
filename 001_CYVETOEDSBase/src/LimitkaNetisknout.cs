/*
 * Message-box exception whose string constructor puts the class name text before the argument and
 * a period after it.
 */
using System;
using System.Runtime.Serialization;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class LimitkaNetisknout: CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException
	{
		public LimitkaNetisknout()
		{
		}
		public LimitkaNetisknout(string amessage): base("LimitkaNetisknout " + amessage + ".")
		{
		}

		protected LimitkaNetisknout(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
