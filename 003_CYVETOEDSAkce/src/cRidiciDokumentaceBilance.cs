// ukryje deprecated varovani pro ne-depracted API, napr.: public Int64 Value	{ get; set; }
#pragma warning disable 0618
using System;
using System.Data;
using NHibernate;
using NHibernate.Criterion;
using System.Data.Common;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.Sys.Framework;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.EDS.Ciselniky_proxy;
namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// generovaná třída - nemodifikovat!
	/// _eRidiciDokumentaceBilance
	/// </summary>
	[System.SerializableAttribute()]
	public class cRidiciDokumentaceBilance : cIsprofinCommunication
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cRidiciDokumentaceBilance(DBGuid sId) : base(sId)
		{
		}
		/// <summary>
		/// Maps one row of the SQL object _eRidiciDokumentaceBilance onto typed fields, and
		/// SQLObjectName returns that name. ServerLoad copies the first row that LoadDataset
		/// returns for a Guid into the private fields. ServerSave copies those fields into the
		/// empty row that FillEmpty gives and passes it to SaveDataSet. ServerHardDelete leaves the
		/// deletion to the base class. Both ServerSave and ServerHardDelete end by calling
		/// ZmenVerzi with the name _eKodyRaLimityDD. The public properties wrap each field in
		/// IsAccessRead/IsAccessWrite checks keyed by its column name, while the three server
		/// methods use the fields directly and skip those checks.
		/// </summary>
		public override string SQLObjectName
		{
			get
			{
				return "_eRidiciDokumentaceBilance";
			}
		}
		/// <summary>
		/// Reads only Tables[0].Rows[0] of what LoadDataset returns. The call therefore needs at
		/// least one table holding at least one row, or the indexer throws before any field is set.
		/// Any further rows are ignored.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Each column is turned into text with ToString() and assigned to a DB-typed field, so
			// the conversion from string is left to DBString, DBInt, DBDecimal and DBGuid. A
			// database NULL arrives as DBNull, whose ToString() gives an empty string.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			// These assignments go to the private fields, not the properties, so IsAccessWrite is
			// not consulted while loading and every column is filled whatever the caller's rights
			// are.
			kodRadku = ds.Tables[0].Rows[0]["kodRadku"].ToString();
			nazevRadku = ds.Tables[0].Rows[0]["nazevRadku"].ToString();
			// rok is the only DBInt field, so the text of this column must be something DBInt can
			// take from a string.
			rok = ds.Tables[0].Rows[0]["rok"].ToString();
			castkaPredR_1 = ds.Tables[0].Rows[0]["castkaPredR_1"].ToString();
			castkaPredR_1Skutecne = ds.Tables[0].Rows[0]["castkaPredR_1Skutecne"].ToString();
			castkaPredR_1Vyhovuje = ds.Tables[0].Rows[0]["castkaPredR_1Vyhovuje"].ToString();
			castkaR_1 = ds.Tables[0].Rows[0]["castkaR_1"].ToString();
			castkaR_1Skutecne = ds.Tables[0].Rows[0]["castkaR_1Skutecne"].ToString();
			castkaR_1Vyhovuje = ds.Tables[0].Rows[0]["castkaR_1Vyhovuje"].ToString();
			castkaR = ds.Tables[0].Rows[0]["castkaR"].ToString();
			castkaSkutecnostR = ds.Tables[0].Rows[0]["castkaSkutecnostR"].ToString();
			castkaRSkutecne = ds.Tables[0].Rows[0]["castkaRSkutecne"].ToString();
			castkaRVyhovuje = ds.Tables[0].Rows[0]["castkaRVyhovuje"].ToString();
			castkaR1 = ds.Tables[0].Rows[0]["castkaR1"].ToString();
			castkaR1Skutecne = ds.Tables[0].Rows[0]["castkaR1Skutecne"].ToString();
			castkaR1Vyhovuje = ds.Tables[0].Rows[0]["castkaR1Vyhovuje"].ToString();
			castkaR2 = ds.Tables[0].Rows[0]["castkaR2"].ToString();
			castkaR3 = ds.Tables[0].Rows[0]["castkaR3"].ToString();
			castkaPoR3 = ds.Tables[0].Rows[0]["castkaPoR3"].ToString();
			castkaR4 = ds.Tables[0].Rows[0]["castkaR4"].ToString();
			castkaR5 = ds.Tables[0].Rows[0]["castkaR5"].ToString();
			castkaPoR5 = ds.Tables[0].Rows[0]["castkaPoR5"].ToString();
			castkaPoR1 = ds.Tables[0].Rows[0]["castkaPoR1"].ToString();
			castkaPoR1Skutecne = ds.Tables[0].Rows[0]["castkaPoR1Skutecne"].ToString();
			castkaPoR1Vyhovuje = ds.Tables[0].Rows[0]["castkaPoR1Vyhovuje"].ToString();
			// The string keys here must match the database column names exactly. The same literals
			// appear in ServerSave and in the matching property's access checks, so a renamed
			// column has to be changed in all three places.
			castkaCelkem = ds.Tables[0].Rows[0]["castkaCelkem"].ToString();
			castkaCelkemSkutecne = ds.Tables[0].Rows[0]["castkaCelkemSkutecne"].ToString();
			castkaCelkemVyhovuje = ds.Tables[0].Rows[0]["castkaCelkemVyhovuje"].ToString();
			zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
			minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
			maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
			rpd = ds.Tables[0].Rows[0]["rpd"].ToString();
			ucelovyZnak = ds.Tables[0].Rows[0]["ucelovyZnak"].ToString();
			spolufinancovani = ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
			mena = ds.Tables[0].Rows[0]["mena"].ToString();
			kurz = ds.Tables[0].Rows[0]["kurz"].ToString();
			zobrazeniVKc = ds.Tables[0].Rows[0]["zobrazeniVKc"].ToString();
			// The three _id columns go into DBGuid fields and are written back unchanged by
			// ServerSave unless a setter has replaced them in between.
			eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
			eKodyRadku_id = ds.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
			eBilance_id = ds.Tables[0].Rows[0]["eBilance_id"].ToString();
		}
		/// <summary>
		/// Starts from FillEmpty rather than from the dataset read in ServerLoad, so the row handed
		/// to SaveDataSet holds only the values copied below. ID is not among them.
		/// </summary>
		public override void ServerSave()
		{
			// Each column takes the field's Value directly, not through the property getter, so
			// what is saved does not depend on IsAccessRead for the current caller.
			DataSetMain ds = FillEmpty();
			// The code relies on FillEmpty providing a first table with a first row. That row is
			// the one SaveDataSet receives after the copying.
			DataRow dr = ds.Tables[0].Rows[0];
			dr["kodRadku"] = kodRadku.Value;
			dr["nazevRadku"] = nazevRadku.Value;
			dr["rok"] = rok.Value;
			dr["castkaPredR_1"] = castkaPredR_1.Value;
			dr["castkaPredR_1Skutecne"] = castkaPredR_1Skutecne.Value;
			dr["castkaPredR_1Vyhovuje"] = castkaPredR_1Vyhovuje.Value;
			dr["castkaR_1"] = castkaR_1.Value;
			dr["castkaR_1Skutecne"] = castkaR_1Skutecne.Value;
			dr["castkaR_1Vyhovuje"] = castkaR_1Vyhovuje.Value;
			dr["castkaR"] = castkaR.Value;
			dr["castkaSkutecnostR"] = castkaSkutecnostR.Value;
			dr["castkaRSkutecne"] = castkaRSkutecne.Value;
			dr["castkaRVyhovuje"] = castkaRVyhovuje.Value;
			dr["castkaR1"] = castkaR1.Value;
			dr["castkaR1Skutecne"] = castkaR1Skutecne.Value;
			dr["castkaR1Vyhovuje"] = castkaR1Vyhovuje.Value;
			dr["castkaR2"] = castkaR2.Value;
			dr["castkaR3"] = castkaR3.Value;
			dr["castkaPoR3"] = castkaPoR3.Value;
			dr["castkaR4"] = castkaR4.Value;
			dr["castkaR5"] = castkaR5.Value;
			dr["castkaPoR5"] = castkaPoR5.Value;
			dr["castkaPoR1"] = castkaPoR1.Value;
			dr["castkaPoR1Skutecne"] = castkaPoR1Skutecne.Value;
			dr["castkaPoR1Vyhovuje"] = castkaPoR1Vyhovuje.Value;
			dr["castkaCelkem"] = castkaCelkem.Value;
			dr["castkaCelkemSkutecne"] = castkaCelkemSkutecne.Value;
			dr["castkaCelkemVyhovuje"] = castkaCelkemVyhovuje.Value;
			dr["zavaznost"] = zavaznost.Value;
			dr["minHodnota"] = minHodnota.Value;
			dr["maxHodnota"] = maxHodnota.Value;
			dr["rpd"] = rpd.Value;
			dr["ucelovyZnak"] = ucelovyZnak.Value;
			dr["spolufinancovani"] = spolufinancovani.Value;
			dr["mena"] = mena.Value;
			dr["kurz"] = kurz.Value;
			dr["zobrazeniVKc"] = zobrazeniVKc.Value;
			dr["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
			dr["eKodyRadku_id"] = eKodyRadku_id.Value;
			dr["eBilance_id"] = eBilance_id.Value;
			// SaveDataSet runs before ZmenVerzi, so if saving throws, the ZmenVerzi call below is
			// not reached.
			SaveDataSet(ds);
			// Calls ZmenVerzi with _eKodyRaLimityDD, the same name used after ServerHardDelete.
			// Any further write path added for this record would need the same call to behave like
			// these two.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		public override void ServerHardDelete(string guid)
		{
			// The guid is passed through unchanged, and the deletion itself is done entirely by
			// the base class. The only addition here is the ZmenVerzi call afterwards.
			base.ServerHardDelete(guid);
			// Reached only if base.ServerHardDelete returns without throwing.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		/// <summary>
		/// [kodRadku]
		/// </summary>
		public DBString KodRadku
		{
			get
			{
				// Returns the field only when IsAccessRead allows the kodRadku column. Otherwise
				// it returns DBString.AccessDeny in place of the data, so a denied read yields a
				// value rather than an exception.
				if (IsAccessRead("kodRadku")) return kodRadku;
				else return DBString.AccessDeny;
			}
			set
			{
				// Without write access the field keeps its old value and nothing is reported. The
				// else return has no further effect, so a caller can tell a refused write only by
				// reading the value back.
				if (IsAccessWrite("kodRadku")) kodRadku = value;
				else return ;
			}
		}
		/// <summary>
		/// Backing field read and written directly by ServerLoad and ServerSave. The property name
		/// differs from it only by the capital first letter.
		/// </summary>
		private DBString kodRadku;
		/// <summary>
		/// [nazevRadku]
		/// </summary>
		public DBString NazevRadku
		{
			get
			{
				if (IsAccessRead("nazevRadku")) return nazevRadku;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("nazevRadku")) nazevRadku = value;
				else return ;
			}
		}
		private DBString nazevRadku;
		/// <summary>
		/// [rok]
		/// </summary>
		public DBInt Rok
		{
			get
			{
				// The same read gate as the string columns, but the denied value is
				// DBInt.AccessDeny, since rok is the one integer column.
				if (IsAccessRead("rok")) return rok;
				else return DBInt.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("rok")) rok = value;
				else return ;
			}
		}
		private DBInt rok;
		/// <summary>
		/// [castkaPredR_1]
		/// </summary>
		public DBDecimal CastkaPredR_1
		{
			get
			{
				// Decimal columns give DBDecimal.AccessDeny on a denied read. Each property checks
				// its own column name, so rights apply column by column, and one amount can be
				// readable while another is not.
				if (IsAccessRead("castkaPredR_1")) return castkaPredR_1;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPredR_1")) castkaPredR_1 = value;
				else return ;
			}
		}
		private DBDecimal castkaPredR_1;
		/// <summary>
		/// [castkaPredR_1Skutecne]
		/// </summary>
		public DBDecimal CastkaPredR_1Skutecne
		{
			get
			{
				if (IsAccessRead("castkaPredR_1Skutecne")) return castkaPredR_1Skutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPredR_1Skutecne")) castkaPredR_1Skutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaPredR_1Skutecne;
		/// <summary>
		/// [castkaPredR_1Vyhovuje]
		/// </summary>
		public DBString CastkaPredR_1Vyhovuje
		{
			get
			{
				// The Vyhovuje columns are held as DBString, unlike the DBDecimal amounts they sit
				// beside.
				if (IsAccessRead("castkaPredR_1Vyhovuje")) return castkaPredR_1Vyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPredR_1Vyhovuje")) castkaPredR_1Vyhovuje = value;
				else return ;
			}
		}
		private DBString castkaPredR_1Vyhovuje;
		/// <summary>
		/// [castkaR_1]
		/// </summary>
		public DBDecimal CastkaR_1
		{
			get
			{
				// CastkaR_1 follows the same pattern; the string passed to IsAccessRead is the
				// field name, not the property name.
				if (IsAccessRead("castkaR_1")) return castkaR_1;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR_1")) castkaR_1 = value;
				else return ;
			}
		}
		private DBDecimal castkaR_1;
		/// <summary>
		/// [castkaR_1Skutecne]
		/// </summary>
		public DBDecimal CastkaR_1Skutecne
		{
			get
			{
				if (IsAccessRead("castkaR_1Skutecne")) return castkaR_1Skutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR_1Skutecne")) castkaR_1Skutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaR_1Skutecne;
		/// <summary>
		/// [castkaR_1Vyhovuje]
		/// </summary>
		public DBString CastkaR_1Vyhovuje
		{
			get
			{
				if (IsAccessRead("castkaR_1Vyhovuje")) return castkaR_1Vyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR_1Vyhovuje")) castkaR_1Vyhovuje = value;
				else return ;
			}
		}
		private DBString castkaR_1Vyhovuje;
		/// <summary>
		/// [castkaR]
		/// </summary>
		public DBDecimal CastkaR
		{
			get
			{
				if (IsAccessRead("castkaR")) return castkaR;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR")) castkaR = value;
				else return ;
			}
		}
		private DBDecimal castkaR;
		/// <summary>
		/// [castkaSkutecnostR]
		/// </summary>
		public DBDecimal CastkaSkutecnostR
		{
			get
			{
				if (IsAccessRead("castkaSkutecnostR")) return castkaSkutecnostR;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaSkutecnostR")) castkaSkutecnostR = value;
				else return ;
			}
		}
		/// <summary>
		/// castkaSkutecnostR has no Vyhovuje companion of its own; castkaR is paired with
		/// castkaRSkutecne and castkaRVyhovuje instead.
		/// </summary>
		private DBDecimal castkaSkutecnostR;
		/// <summary>
		/// [castkaRSkutecne]
		/// </summary>
		public DBDecimal CastkaRSkutecne
		{
			get
			{
				if (IsAccessRead("castkaRSkutecne")) return castkaRSkutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaRSkutecne")) castkaRSkutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaRSkutecne;
		/// <summary>
		/// [castkaRVyhovuje]
		/// </summary>
		public DBString CastkaRVyhovuje
		{
			get
			{
				if (IsAccessRead("castkaRVyhovuje")) return castkaRVyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaRVyhovuje")) castkaRVyhovuje = value;
				else return ;
			}
		}
		/// <summary>
		/// castkaRVyhovuje, like every other field here, starts unassigned until ServerLoad or a
		/// permitted setter gives it a value.
		/// </summary>
		private DBString castkaRVyhovuje;
		/// <summary>
		/// [castkaR1]
		/// </summary>
		public DBDecimal CastkaR1
		{
			get
			{
				if (IsAccessRead("castkaR1")) return castkaR1;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR1")) castkaR1 = value;
				else return ;
			}
		}
		private DBDecimal castkaR1;
		/// <summary>
		/// [castkaR1Skutecne]
		/// </summary>
		public DBDecimal CastkaR1Skutecne
		{
			get
			{
				if (IsAccessRead("castkaR1Skutecne")) return castkaR1Skutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR1Skutecne")) castkaR1Skutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaR1Skutecne;
		/// <summary>
		/// [castkaR1Vyhovuje]
		/// </summary>
		public DBString CastkaR1Vyhovuje
		{
			get
			{
				if (IsAccessRead("castkaR1Vyhovuje")) return castkaR1Vyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR1Vyhovuje")) castkaR1Vyhovuje = value;
				else return ;
			}
		}
		/// <summary>
		/// Only the PredR_1, R_1, R, R1, PoR1 and Celkem groups have both Skutecne and Vyhovuje
		/// fields.
		/// </summary>
		private DBString castkaR1Vyhovuje;
		/// <summary>
		/// [castkaR2]
		/// </summary>
		public DBDecimal CastkaR2
		{
			get
			{
				if (IsAccessRead("castkaR2")) return castkaR2;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR2")) castkaR2 = value;
				else return ;
			}
		}
		/// <summary>
		/// castkaR2, castkaR3, castkaR4, castkaR5, castkaPoR3 and castkaPoR5 stand alone, with no
		/// Skutecne or Vyhovuje companions.
		/// </summary>
		private DBDecimal castkaR2;
		/// <summary>
		/// [castkaR3]
		/// </summary>
		public DBDecimal CastkaR3
		{
			get
			{
				if (IsAccessRead("castkaR3")) return castkaR3;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR3")) castkaR3 = value;
				else return ;
			}
		}
		private DBDecimal castkaR3;
		/// <summary>
		/// [castkaR4]
		/// </summary>
		public DBDecimal CastkaR4
		{
			get
			{
				if (IsAccessRead("castkaR4")) return castkaR4;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR4")) castkaR4 = value;
				else return ;
			}
		}
		private DBDecimal castkaR4;
		/// <summary>
		/// [castkaR5]
		/// </summary>
		public DBDecimal CastkaR5
		{
			get
			{
				if (IsAccessRead("castkaR5")) return castkaR5;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaR5")) castkaR5 = value;
				else return ;
			}
		}
		private DBDecimal castkaR5;
		/// <summary>
		/// [castkaPoR5]
		/// </summary>
		public DBDecimal CastkaPoR5
		{
			get
			{
				if (IsAccessRead("castkaPoR5")) return castkaPoR5;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPoR5")) castkaPoR5 = value;
				else return ;
			}
		}
		/// <summary>
		/// Declared before castkaPoR3, while ServerLoad and ServerSave handle castkaPoR3 first.
		/// Declaration order affects neither method.
		/// </summary>
		private DBDecimal castkaPoR5;
		/// <summary>
		/// [castkaPoR3]
		/// </summary>
		public DBDecimal CastkaPoR3
		{
			get
			{
				if (IsAccessRead("castkaPoR3")) return castkaPoR3;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPoR3")) castkaPoR3 = value;
				else return ;
			}
		}
		private DBDecimal castkaPoR3;
		/// <summary>
		/// [castkaPoR1]
		/// </summary>
		public DBDecimal CastkaPoR1
		{
			get
			{
				if (IsAccessRead("castkaPoR1")) return castkaPoR1;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPoR1")) castkaPoR1 = value;
				else return ;
			}
		}
		private DBDecimal castkaPoR1;
		/// <summary>
		/// [castkaPoR1Skutecne]
		/// </summary>
		public DBDecimal CastkaPoR1Skutecne
		{
			get
			{
				if (IsAccessRead("castkaPoR1Skutecne")) return castkaPoR1Skutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPoR1Skutecne")) castkaPoR1Skutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaPoR1Skutecne;
		/// <summary>
		/// [castkaPoR1Vyhovuje]
		/// </summary>
		public DBString CastkaPoR1Vyhovuje
		{
			get
			{
				if (IsAccessRead("castkaPoR1Vyhovuje")) return castkaPoR1Vyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaPoR1Vyhovuje")) castkaPoR1Vyhovuje = value;
				else return ;
			}
		}
		private DBString castkaPoR1Vyhovuje;
		/// <summary>
		/// [castkaCelkem]
		/// </summary>
		public DBDecimal CastkaCelkem
		{
			get
			{
				// castkaCelkem is loaded and saved as a stored column. Nothing in this class adds
				// up the other amounts to produce or check it.
				if (IsAccessRead("castkaCelkem")) return castkaCelkem;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaCelkem")) castkaCelkem = value;
				else return ;
			}
		}
		private DBDecimal castkaCelkem;
		/// <summary>
		/// [castkaCelkemSkutecne]
		/// </summary>
		public DBDecimal CastkaCelkemSkutecne
		{
			get
			{
				if (IsAccessRead("castkaCelkemSkutecne")) return castkaCelkemSkutecne;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaCelkemSkutecne")) castkaCelkemSkutecne = value;
				else return ;
			}
		}
		private DBDecimal castkaCelkemSkutecne;
		/// <summary>
		/// [castkaCelkemVyhovuje]
		/// </summary>
		public DBString CastkaCelkemVyhovuje
		{
			get
			{
				if (IsAccessRead("castkaCelkemVyhovuje")) return castkaCelkemVyhovuje;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("castkaCelkemVyhovuje")) castkaCelkemVyhovuje = value;
				else return ;
			}
		}
		private DBString castkaCelkemVyhovuje;
		/// <summary>
		/// [zavaznost]
		/// </summary>
		public DBString Zavaznost
		{
			get
			{
				// zavaznost is gated on its own column name, like the rest, and is stored as text.
				if (IsAccessRead("zavaznost")) return zavaznost;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zavaznost")) zavaznost = value;
				else return ;
			}
		}
		private DBString zavaznost;
		/// <summary>
		/// [minHodnota]
		/// </summary>
		public DBDecimal MinHodnota
		{
			get
			{
				if (IsAccessRead("minHodnota")) return minHodnota;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("minHodnota")) minHodnota = value;
				else return ;
			}
		}
		/// <summary>
		/// Stored and saved as given. Nothing in this class compares minHodnota with maxHodnota or
		/// with any of the amounts.
		/// </summary>
		private DBDecimal minHodnota;
		/// <summary>
		/// [maxHodnota]
		/// </summary>
		public DBDecimal MaxHodnota
		{
			get
			{
				if (IsAccessRead("maxHodnota")) return maxHodnota;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("maxHodnota")) maxHodnota = value;
				else return ;
			}
		}
		private DBDecimal maxHodnota;
		/// <summary>
		/// [rpd] (Rozpočet schodkový/přebytkový)
		/// </summary>
		public DBString Rpd
		{
			get
			{
				// rpd is a DBString, so a denied read returns DBString.AccessDeny, not an empty
				// string.
				if (IsAccessRead("rpd")) return rpd;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("rpd")) rpd = value;
				else return ;
			}
		}
		private DBString rpd;
		/// <summary>
		/// [ucelovyZnak] (Účelový znak)
		/// </summary>
		public DBString UcelovyZnak
		{
			get
			{
				if (IsAccessRead("ucelovyZnak")) return ucelovyZnak;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucelovyZnak")) ucelovyZnak = value;
				else return ;
			}
		}
		private DBString ucelovyZnak;
		/// <summary>
		/// [spolufinancovani]
		/// </summary>
		public DBString Spolufinancovani
		{
			get
			{
				if (IsAccessRead("spolufinancovani")) return spolufinancovani;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("spolufinancovani")) spolufinancovani = value;
				else return ;
			}
		}
		private DBString spolufinancovani;
		/// <summary>
		/// [mena] (Měna)
		/// </summary>
		public DBString Mena
		{
			get
			{
				if (IsAccessRead("mena")) return mena;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("mena")) mena = value;
				else return ;
			}
		}
		private DBString mena;
		/// <summary>
		/// [kurz]
		/// </summary>
		public DBDecimal Kurz
		{
			get
			{
				if (IsAccessRead("kurz")) return kurz;
				else return DBDecimal.AccessDeny;
			}
			set
			{
				// Setting kurz changes only this field. No amount in the class is recalculated
				// from it, including when zobrazeniVKc is set.
				if (IsAccessWrite("kurz")) kurz = value;
				else return ;
			}
		}
		private DBDecimal kurz;
		/// <summary>
		/// [zobrazeniVKc] (Zobrazení v Kč)
		/// </summary>
		public DBString ZobrazeniVKc
		{
			get
			{
				if (IsAccessRead("zobrazeniVKc")) return zobrazeniVKc;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zobrazeniVKc")) zobrazeniVKc = value;
				else return ;
			}
		}
		private DBString zobrazeniVKc;
		/// <summary>
		/// [eRidiciDokumentace_id]
		/// </summary>
		public DBGuid ERidiciDokumentace_id
		{
			get
			{
				// A denied read returns DBGuid.AccessDeny, so code that follows this id to the
				// related record must treat that value as refused rather than as a real key.
				if (IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value;
				else return ;
			}
		}
		private DBGuid eRidiciDokumentace_id;
		/// <summary>
		/// [eKodyRadku_id]
		/// </summary>
		public DBGuid EKodyRadku_id
		{
			get
			{
				if (IsAccessRead("eKodyRadku_id")) return eKodyRadku_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				// A refused write to eKodyRadku_id is silently dropped, and a later ServerSave
				// stores whatever the field held before.
				if (IsAccessWrite("eKodyRadku_id")) eKodyRadku_id = value;
				else return ;
			}
		}
		private DBGuid eKodyRadku_id;
		/// <summary>
		/// [eBilance_id]
		/// </summary>
		public DBGuid EBilance_id
		{
			get
			{
				if (IsAccessRead("eBilance_id")) return eBilance_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				// Same silent refusal as the other setters. ServerSave writes the field itself, so
				// only values that got past IsAccessWrite or came from ServerLoad reach the
				// database.
				if (IsAccessWrite("eBilance_id")) eBilance_id = value;
				else return ;
			}
		}
		/// <summary>
		/// Last backing field. ServerLoad fills and ServerSave writes the full set of columns, and
		/// every one has a matching property.
		/// </summary>
		private DBGuid eBilance_id;
	}
}
#pragma warning restore 0618
