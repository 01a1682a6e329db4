// Stand-in for the client of the ELO document-management server (DMS): a record (container) in
// the archive that holds the documents checked in for one entity. The real server cannot be had;
// containers live in the process-wide EloArchiv.
using System;
using System.Collections.Generic;

namespace CYVETO.DMS
{
	/// <summary>
	/// Záznam v DMS s dokumenty.
	/// </summary>
	[Serializable]
	public class BaseDocContainer
	{
		private List<EloDocument> documents = new List<EloDocument>();

		/// <summary>
		/// ID záznamu v DMS (přidělí archiv při prvním uložení)
		/// </summary>
		public string DmsID { get; set; }

		/// <summary>
		/// Typ dokumentu (zkratka typu záznamu)
		/// </summary>
		public string DocumentType { get; set; }

		/// <summary>
		/// Příznak smazání záznamu v DMS
		/// </summary>
		public bool IsDeleted { get; set; }

		/// <summary>
		/// Dokumenty záznamu
		/// </summary>
		public List<EloDocument> Documents
		{
			get { return documents; }
		}

		/// <summary>
		/// Zkratka typu záznamu jako typ dokumentu DMS: velká písmena bez mezer.
		/// </summary>
		public static string AbbrevAsDocumentType(string typ)
		{
			return (typ ?? "").Replace(" ", "").ToUpperInvariant();
		}
	}

	/// <summary>
	/// Záznam hlavního dokumentu entity.
	/// </summary>
	[Serializable]
	public class PrimaryDocContainer : BaseDocContainer
	{
	}

	/// <summary>
	/// Záznam dokumentů písemnosti.
	/// </summary>
	[Serializable]
	public class PisemnostDocContainer : PrimaryDocContainer
	{
		/// <summary>
		/// Záznam pro zadanou písemnost
		/// </summary>
		public PisemnostDocContainer(object pisemnost)
		{
			DocumentType = "PISEMNOST";
		}
	}
}
