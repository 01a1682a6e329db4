using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Platnost nadrizeneho zaznamu exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when trying to update or insert a record
	/// and checking restriction requires existence of parent record.
	///</remarks>
	[Serializable()]
	public class PlatnostNadrizenehoZaznamuException : Exception
	{
		private string parametr;
		/// <summary>
		/// Chybejici nadrizeny zaznam
		/// </summary>
		private string nadrizenyZaznam;
		/// <summary>
		/// Zaznam ktery se snazime upravit/zalozit
		/// </summary>
		private string kteryZaznam;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PlatnostNadrizenehoZaznamuException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public PlatnostNadrizenehoZaznamuException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected PlatnostNadrizenehoZaznamuException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
			// These keys must match those written in GetObjectData, or deserialization fails.
			parametr = info.GetString("parametr");
			kteryZaznam = info.GetString("kteryZaznam");
			nadrizenyZaznam = info.GetString("nadrizenyZaznam");
		}

		/// <summary>
		/// Carries the three record fields across serialization. Each name must match a GetString
		/// call in the serialization constructor.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("parametr", this.parametr);
			info.AddValue("kteryZaznam", this.kteryZaznam);
			info.AddValue("nadrizenyZaznam", this.nadrizenyZaznam);
		}

		public string Parametr
		{
			get { return this.parametr; }
			set { this.parametr = value; }
		}

		public string NadrizenyZaznam
		{
			get { return this.nadrizenyZaznam; }
			set { this.nadrizenyZaznam = value; }
		}

		public string KteryZaznam
		{
			get { return this.kteryZaznam; }
			set { this.kteryZaznam = value; }
		}
	}
}
