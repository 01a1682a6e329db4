using System.Collections;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Popis sloupce, jehož hodnoty nabízí výběr výčtu (operátor "in") ve filtru.
	/// </summary>
	public class cDefiniceEnum
	{
		private string popisColumn;
		private string sqlColumnSyntax;
		private string columnAlias;
		private string procName;
		private object anyObject;
		private Hashtable hash;

		public cDefiniceEnum()
		{
		}

		/// <summary>
		/// Popisek sloupce (nadpis výběru).
		/// </summary>
		public string PopisColumn
		{
			get { return popisColumn; }
			set { popisColumn = value; }
		}

		/// <summary>
		/// Sloupec v SQL.
		/// </summary>
		public string SqlColumnSyntax
		{
			get { return sqlColumnSyntax; }
			set { sqlColumnSyntax = value; }
		}

		/// <summary>
		/// Název sloupce v seznamu.
		/// </summary>
		public string ColumnAlias
		{
			get { return columnAlias; }
			set { columnAlias = value; }
		}

		/// <summary>
		/// Procedura (SQLObjectName) seznamu, ze kterého se hodnoty čtou.
		/// </summary>
		public string ProcName
		{
			get { return procName; }
			set { procName = value; }
		}

		/// <summary>
		/// Jiný zdroj hodnot, když filtr nemá seznam.
		/// </summary>
		public object AnyObject
		{
			get { return anyObject; }
			set { anyObject = value; }
		}

		/// <summary>
		/// Parametry seznamu.
		/// </summary>
		public Hashtable Hash
		{
			get { return hash; }
			set { hash = value; }
		}
	}
}
