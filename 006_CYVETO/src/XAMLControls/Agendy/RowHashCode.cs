using System;
using System.Data;

namespace CYVETO.XAMLControls.Agendy
{
	/// <summary>
	/// Vrací text popisující řádek (např. do hlášení o řádku, který se nepodařilo smazat).
	/// </summary>
	public delegate string RowHashCode(object sender, DataRow row);
}
