using System;
using System.Collections;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Sbírá typy sloupců pro filtr seznamu (sloupec, typ pro filtr, skutečný typ).
	/// </summary>
	public class cFiltrTypeMapping
	{
		private ArrayList sloupce = new ArrayList();
		private ArrayList typy = new ArrayList();
		private ArrayList realneTypy = new ArrayList();

		/// <summary>
		/// Opakovaně vložený sloupec přepíše předchozí záznam.
		/// </summary>
		public void Add(string sloupec, string typ, Type realType)
		{
			int i = sloupce.IndexOf(sloupec);
			if (i >= 0)
			{
				typy[i] = typ;
				realneTypy[i] = realType;
				return;
			}
			sloupce.Add(sloupec);
			typy.Add(typ);
			realneTypy.Add(realType);
		}

		/// <summary>
		/// Vrací vložené záznamy; jsou-li zadány sloupce datasetu, jen ty, které v něm jsou.
		/// </summary>
		public void GetItems(ref string[] dataSetNames, out string[] nazevSloupecku, out string[] typ, out Type[] realTypy)
		{
			ArrayList s = new ArrayList();
			ArrayList t = new ArrayList();
			ArrayList r = new ArrayList();
			for (int i = 0; i < sloupce.Count; i++)
			{
				if (dataSetNames == null || Array.IndexOf(dataSetNames, sloupce[i]) >= 0)
				{
					s.Add(sloupce[i]);
					t.Add(typy[i]);
					r.Add(realneTypy[i]);
				}
			}
			nazevSloupecku = (string[])s.ToArray(typeof(string));
			typ = (string[])t.ToArray(typeof(string));
			realTypy = (Type[])r.ToArray(typeof(Type));
		}
	}
}
