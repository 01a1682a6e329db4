// Stand-in for the client of the ELO document-management server (DMS): one document (file
// content) of a DMS record.
using System;
using System.IO;

namespace CYVETO.DMS
{
	/// <summary>
	/// Dokument v záznamu DMS.
	/// </summary>
	[Serializable]
	public class EloDocument
	{
		/// <summary>
		/// Dokument v zadaném záznamu (přidá se do jeho dokumentů)
		/// </summary>
		public EloDocument(BaseDocContainer container)
		{
			container.Documents.Add(this);
		}

		/// <summary>
		/// Název souboru dokumentu
		/// </summary>
		public string FileName { get; private set; }

		/// <summary>
		/// Obsah dokumentu
		/// </summary>
		public byte[] Content { get; private set; }

		/// <summary>
		/// Načte obsah dokumentu ze souboru.
		/// </summary>
		public void InputDocFile(string path)
		{
			FileName = Path.GetFileName(path);
			Content = File.ReadAllBytes(path);
		}
	}
}
