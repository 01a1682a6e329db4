/*
 * Message-box exception whose string constructor appends the argument and a period to a fixed
 * sentence about assigning an action to a proposal.
 */
using System;
using System.Runtime.Serialization;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class PridatDoNavrhuException: CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException
	{
		public PridatDoNavrhuException()
		{
		}
		public PridatDoNavrhuException(string amessage): base("Editovat akci je možné až po přiřazení akce k návrhu." + amessage + ".")
		{
		}

		protected PridatDoNavrhuException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
