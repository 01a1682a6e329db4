/*
 * Serializable exception with the three usual constructors: no arguments, a message, and the
 * protected one that rebuilds the instance during deserialization.
 */
using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Chyba při vytváření kontingenčního sestavu.
	/// </summary>
	[Serializable()]
	public class EmptyReport : Exception
	{
		public EmptyReport()
		{
		}

		public EmptyReport(string message) : base (message)
		{
		}

		protected EmptyReport(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}
	}
}
