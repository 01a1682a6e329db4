using System;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Serverové prostředí výstrojního skladu: mezipaměť rozpracovaných zbytkových meziskladových
	/// objednávek zaměstnanců, která se při odhlášení ze skladu maže.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class VsBusEnvironmentSingl : cBaseForSingl
	{
		/// <summary>
		/// Mezipaměť zbytkových meziskladových objednávek (klíč - objednávka).
		/// </summary>
		internal static Hashtable UkladatZbytkoveMeziSkladZamObjednavky = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Konstruktor
		/// </summary>
		public VsBusEnvironmentSingl()
		{
		}

		/// <summary>
		/// Vyprázdní mezipaměť zbytkových meziskladových objednávek.
		/// </summary>
		[MethodSingl]
		public void ClearCacheUkladatZbytkoveMeziSkladZamObjednavky()
		{
			UkladatZbytkoveMeziSkladZamObjednavky.Clear();
		}
	}
}
