using System;
using System.Collections;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek filtru, který umí sestavit část podmínky where.
	/// </summary>
	public interface IWhereAbleControl
	{
		/// <summary>
		/// Identifikátor prvku (sloupce) ve filtru.
		/// </summary>
		string UID {get;set;}

		/// <summary>
		/// Vrátí výraz where (cesky = čitelný popis pro uživatele).
		/// </summary>
		string VratVyrazWhere(bool cesky);

		/// <summary>
		/// Nastaví prvek podle uloženého výrazu.
		/// </summary>
		void RozeberVyraz(string vyraz);

		/// <summary>
		/// Vymaže zadanou hodnotu.
		/// </summary>
		void Smaz();

		/// <summary>
		/// Název parametru, do kterého se výraz přidá místo do where.
		/// </summary>
		string DalsiWhere {get;set;}

		/// <summary>
		/// Zda prvek předává hodnotu jako další parametr (PridejAddParams).
		/// </summary>
		bool ModAddParams {get;set;}

		/// <summary>
		/// Přidá své parametry do addp a vrátí popis podmínky.
		/// </summary>
		string PridejAddParams(ref Hashtable addp, bool cesky);

		/// <summary>
		/// Zda se mají nabízet všechny výrazy (operátory).
		/// </summary>
		bool VsechnyVyrazy {get;set;}

		int TopProSimple {get;set;}
		int TabIndexProSimple {get;set;}
		int TopProDetail {get;set;}
		int TabIndexProDetail {get;set;}

		/// <summary>
		/// Vyvolá se po změně hodnoty.
		/// </summary>
		event EventHandler AfterValueChange;
	}
}
