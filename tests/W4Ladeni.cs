using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using Xunit;
using Xunit.Abstractions;

namespace CYVETO.Tests
{
	[Collection("Databaze")]
	public class W4Ladeni
	{
		private readonly DBGuid sId; private readonly ITestOutputHelper o;
		PrihlasenaSession s; public W4Ladeni(PrihlasenaSession s, ITestOutputHelper o) { sId = s.SessionId; this.o = o; this.s = s; }
		[Fact]
		public void Ladeni()
		{
			object[] a = new object[] { Guid.NewGuid().ToString("N").Substring(0, 13), 0 };
			string id = (string)typeof(EdsServerTests).GetMethod("ulozNovyProjekt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(new EdsServerTests(s), a);
			cProjekt p = new cProjekt(sId);
			p.ClientLoad(id);
			p.ZamklUzivatel_ID = (DBGuid)Guid.NewGuid().ToString();
			p.ClientSave();
			p = new cProjekt(sId);
			p.ServerLoadZaklad(id);
			p.Nazev = (DBString)(p.Nazev.ToString() + " zmena");
			o.WriteLine("ser " + p.SerializovanyDataSet);
			SmallHistoricItemCollection h = SmallHistoricObjectUtils.CreateHistory(p);
			o.WriteLine("items " + (h.Items == null ? "null" : h.Items.Length.ToString()) + " auto " + p.AutoSaveHistory);
			try { cProjektSingle_Proxy.UlozData(sId, id, p, null, null, null, 0, 0, 0, 0, null, null, null, null, null, false); o.WriteLine("ulozeno"); }
			catch (Exception e) { o.WriteLine("chyba " + e); }
			Assert.True(false);
		}
	}
}
