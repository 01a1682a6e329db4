using System;
using System.Collections;
using System.Collections.Generic;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Definice filtru seznamu: sloupce, ktere lze filtrovat (nazvy v datasetu, popisky, typy,
	/// nazvy pro SQL a pro filtr) a aktualni vyraz filtru. Plni ji AvFilterTabPage.NaplnDefiniciFiltru
	/// ze seznamu s cudly, cte ji frmFilterProGrid.
	/// </summary>
	public class cDefiniceFiltru
	{
		#region Identifikace
		private string uid;
		/// <summary>
		/// Identifikator seznamu, ke kteremu filtr patri (klic ulozenych vyberu).
		/// </summary>
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		private string nazev;
		/// <summary>
		/// Nazev vyberu.
		/// </summary>
		public string Nazev
		{
			get { return nazev; }
			set { nazev = value; }
		}

		private object baseSeznam;
		/// <summary>
		/// Seznam s cudly, pro ktery je filtr.
		/// </summary>
		public object BaseSeznam
		{
			get { return baseSeznam; }
			set { baseSeznam = value; }
		}
		#endregion

		#region Sloupce
		private string[] columnNames;
		/// <summary>
		/// Nazvy sloupcu v datasetu.
		/// </summary>
		public string[] ColumnNames
		{
			get { return columnNames; }
			set { columnNames = value; }
		}

		private string[] names;
		/// <summary>
		/// Popisky sloupcu (ve stejnem poradi jako ColumnNames).
		/// </summary>
		public string[] Names
		{
			get { return names; }
			set { names = value; }
		}

		private string[] types;
		/// <summary>
		/// Typy sloupcu pro filtr ("null" = bez zvlastniho typu).
		/// </summary>
		public string[] Types
		{
			get { return types; }
			set { types = value; }
		}

		private Type[] realTypes;
		/// <summary>
		/// Skutecne typy sloupcu.
		/// </summary>
		public Type[] RealTypes
		{
			get { return realTypes; }
			set { realTypes = value; }
		}

		private string[] sqlColumnNames;
		/// <summary>
		/// Nazvy sloupcu pro SQL.
		/// </summary>
		public string[] SQLColumnNames
		{
			get { return sqlColumnNames; }
			set { sqlColumnNames = value; }
		}

		private string[] filterColumnNames;
		/// <summary>
		/// Nazvy sloupcu, jak se pisou do vyrazu filtru.
		/// </summary>
		public string[] FilterColumnNames
		{
			get { return filterColumnNames; }
			set { filterColumnNames = value; }
		}

		private Dictionary<string, Type> typesForFilterTypeMapping;
		/// <summary>
		/// Sloupec -> typ pro prevod hodnot filtru.
		/// </summary>
		public Dictionary<string, Type> TypesForFilterTypeMapping
		{
			get { return typesForFilterTypeMapping; }
			set { typesForFilterTypeMapping = value; }
		}

		private Dictionary<string, object> objectsForFilterTypeMapping;
		/// <summary>
		/// Sloupec -> objekt pro prevod hodnot filtru.
		/// </summary>
		public Dictionary<string, object> ObjectsForFilterTypeMapping
		{
			get { return objectsForFilterTypeMapping; }
			set { objectsForFilterTypeMapping = value; }
		}
		#endregion

		#region Podseznamy
		private ArrayList seznamySCudlyDefOnly;
		/// <summary>
		/// Definice filtru podseznamu.
		/// </summary>
		public ArrayList SeznamySCudlyDefOnly
		{
			get { return seznamySCudlyDefOnly; }
			set { seznamySCudlyDefOnly = value; }
		}

		private ArrayList seznamySCudlyObject;
		/// <summary>
		/// Podseznamy (objekty seznamu).
		/// </summary>
		public ArrayList SeznamySCudlyObject
		{
			get { return seznamySCudlyObject; }
			set { seznamySCudlyObject = value; }
		}
		#endregion

		#region Vyraz
		private string vyraz;
		/// <summary>
		/// Vyraz filtru (SQL where).
		/// </summary>
		public string Vyraz
		{
			get { return vyraz; }
			set { vyraz = value; }
		}

		private string logicOperator;
		/// <summary>
		/// Logicky operator mezi podminkami (" and " / " or ").
		/// </summary>
		public string LogicOperator
		{
			get { return logicOperator; }
			set { logicOperator = value; }
		}

		private bool vyber;
		/// <summary>
		/// Jde o vyber dat (pri prilis velkem nebo prazdnem vysledku se uzivatel pta).
		/// </summary>
		public bool Vyber
		{
			get { return vyber; }
			set { vyber = value; }
		}

		private bool readFromSQLServer;
		/// <summary>
		/// Ulozene vybery se ctou ze serveru.
		/// </summary>
		public bool ReadFromSQLServer
		{
			get { return readFromSQLServer; }
			set { readFromSQLServer = value; }
		}

		private Hashtable additionalParms;
		/// <summary>
		/// Dalsi parametry procedury seznamu.
		/// </summary>
		public Hashtable AdditionalParms
		{
			get { return additionalParms; }
			set { additionalParms = value; }
		}
		#endregion
	}
}
