using System;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// A business object (006 cParametry, a SmallHistoricObject) through the framework's
	/// data path on PostgreSQL in local mode: load, save (insert, update), list with @where, soft and
	/// hard delete, transactions and history.
	/// </summary>
	[Collection("Databaze")]
	public class DataLayerTests
	{
		private readonly DBGuid sId;

		public DataLayerTests(PrihlasenaSession session)
		{
			sId = session.SessionId;
		}

		private static cParametry novyParametr(DBGuid sId, string klic, string hodnota)
		{
			cParametry p = new cParametry(sId);
			p.Klic = (DBString)klic;
			p.Hodnota = (DBString)hodnota;
			p.Typ = (DBString)"S";
			p.Systemovy = (DBBool)false;
			return p;
		}

		private DataTable seznam(string klic)
		{
			// the list path with SQL Server's [bracketed] names, as the code writes its filters
			return CYVETODataCommunication.GetDataTableFromDataStore("cParametry", sId, "[klic] = '" + klic + "'", (CYVETODataCommunication.CYVETODataProviderParameters)null);
		}

		[Fact]
		public void Parametr_UlozeniNacteniSeznamAMazani()
		{
			string klic = "test/" + Guid.NewGuid();
			string id = novyParametr(sId, klic, "1").ClientSave();
			Assert.False(string.IsNullOrEmpty(id));

			cParametry p = new cParametry(sId);
			p.ClientLoad(id);
			Assert.Equal(klic, p.Klic.ToString());
			Assert.Equal("1", p.Hodnota.ToString());

			p.Hodnota = (DBString)"2";
			Assert.Equal(id, p.ClientSave());
			DataTable dt = seznam(klic);
			Assert.Equal(1, dt.Rows.Count);
			Assert.Equal("2", dt.Rows[0]["hodnota"].ToString());
			Assert.Equal(1, CYVETODataCommunication.GetResultRowCountFromDataStore("cParametry", sId, "[klic] = '" + klic + "' and [deleted] = 0", null));

			// soft delete: the row stays, marked deleted
			p.ClientDelete();
			Assert.Equal(0, CYVETODataCommunication.GetResultRowCountFromDataStore("cParametry", sId, "[klic] = '" + klic + "' and [deleted] = 0", null));
			Assert.Equal(1, seznam(klic).Rows.Count);

			// hard delete of the loaded object (as the agenda menu does): the row goes, its content is
			// kept in cDeletedRecords
			p.ClientHardDelete(id);
			Assert.Equal(0, seznam(klic).Rows.Count);
			DataTable smazane = CYVETODataCommunication.GetDataTableFromDataStore("cDeletedRecords", sId,
				"sqlObjectName = 'cParametry' and columnsString like '%" + klic + "%'", (CYVETODataCommunication.CYVETODataProviderParameters)null);
			Assert.Equal(1, smazane.Rows.Count);
		}

		[Fact]
		public void Historie_ZalozeniAZmenaSeZapisou()
		{
			string klic = "test/" + Guid.NewGuid();
			cParametry p = novyParametr(sId, klic, "a");
			string id = p.ClientSave();
			p = new cParametry(sId);
			p.ClientLoad(id);
			// two changes: the items go together through dsp_cHistoryGeneralFill_insert
			p.Hodnota = (DBString)"b";
			p.Typ = (DBString)"N";
			p.ClientSave();

			SmallHistoricItem[] historie = SmallHistoricObjectSingl_Proxy.LoadHistory(p).Items;
			Assert.Equal(3, historie.Length);
			SmallHistoricItem zalozeni = Array.Find(historie, i => i.Property.StartsWith("Nový záznam"));
			Assert.Equal(1, zalozeni.PoradoveCisloZmeny);
			SmallHistoricItem hodnota = Array.Find(historie, i => i.Property == "Hodnota");
			Assert.Equal("a", hodnota.StaraHodnota.ToString());
			Assert.Equal("b", hodnota.NovaHodnota.ToString());
			Assert.Equal(2, hodnota.PoradoveCisloZmeny);
			Assert.Equal(2, Array.Find(historie, i => i.Property == "Typ").PoradoveCisloZmeny);
		}

		/// <summary>
		/// A report's sort (frmReports' parameter order, " order by ...") reaches the generic
		/// select over a table or view (SE01's vSestavaUzivatele) after its conditions, not the row count.
		/// </summary>
		[Fact]
		public void ObecnySelect_TridiPodleOrder()
		{
			Func<string, string> loginy = order =>
			{
				CYVETODataCommunication.CYVETODataProviderParameters pars = new CYVETODataCommunication.CYVETODataProviderParameters("order", order);
				List<string> vysledek = new List<string>();
				foreach (DataRow r in CYVETODataCommunication.GetDataSetFromDataStore("vSestavaUzivatele", sId, null, "1=1", pars).Tables[0].Rows)
					vysledek.Add(r["login"].ToString());
				Assert.Equal(vysledek.Count, CYVETODataCommunication.GetResultRowCountFromDataStore("vSestavaUzivatele", sId, "1=1", pars));
				return string.Join("|", vysledek);
			};
			Assert.Equal(PrihlasenaSession.sql("select string_agg(login, '|' order by login desc) from dbo.vSestavaUzivatele"), loginy(" order by login desc"));
			Assert.Equal(PrihlasenaSession.sql("select string_agg(login, '|' order by login) from dbo.vSestavaUzivatele"), loginy(" order by [login]"));
		}

		[Fact]
		public void Transakce_RollbackNenechaRadek()
		{
			string klic = "test/" + Guid.NewGuid();
			cParametry p = novyParametr(sId, klic, "x");
			p.BeginTransaction();
			string id = p.ClientSave();
			p.RollbackTransaction();
			Assert.False(string.IsNullOrEmpty(id));
			Assert.Equal(0, seznam(klic).Rows.Count);
			Assert.Equal(0, CYVETODataCommunication.GetResultRowCountFromDataStore("cHistoryGeneral", sId, id, null,
				new CYVETODataCommunication.CYVETODataProviderParameters("object", "cParametry")));
		}
	}
}
