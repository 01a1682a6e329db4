using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for cServerSoubeh.
	/// Mačá informace o tom co su na serveru otevřeno uzivaly
	/// </summary>
	internal class cServerSoubeh : cBaseForSingltOn
	{
		private static cServerSoubeh instance;
		private System.Data.DataView seznamObjektu;

		#region singleton rutiny
		/// <summary>
		/// The constructor is private, so the only instance is the one built through Instance.
		/// </summary>
		private cServerSoubeh()
		{
			this.vytvorSeznamObjektu();
		}

		public static cServerSoubeh Instance 
		{
			get 
			{
				// Double-checked locking: the second null test stops two threads that both passed
				// the first test from each creating an instance.
				if (instance == null)
				{
					lock (typeof(cServerSoubeh)) 
					{
                        if (instance == null)
                        {
                            instance = new cServerSoubeh();
                        }
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Tahle metoda zajiství bezendnou životnost objektu
		/// </summary>
		/// <returns>null</returns>
		public override object InitializeLifetimeService() 
		{
			// Returning null gives the remoting object an unlimited lease, so the list is not
			// dropped while clients still use it.
			return null; 
		}
		#endregion

		/// <summary>
		/// vytvori seznam otevřeni
		/// </summary>
		private void vytvorSeznamObjektu()
		{
			if (this.seznamObjektu == null) 
			{
				lock (this) 
				{
					if (this.seznamObjektu == null) 
					{
						System.Data.DataTable tb = new System.Data.DataTable();
						tb.Columns.Add("uid");
						tb.Columns.Add("objektID");
						tb.Columns.Add("loginName");
						tb.Columns.Add("vlozeno",typeof(System.DateTime));
						this.seznamObjektu = new System.Data.DataView(tb);
						// The sort on uid is required by FindRows in OdeberZaznam, which searches
						// on the sort key.
						this.seznamObjektu.Sort = "uid";
					
					}
				}
			}
		}

		public string PridejZaznam(string objektID,string loginName) 
		{
			string uid = null;
			// All reads and writes lock on the view, because a DataTable is not safe for
			// concurrent changes.
			lock (this.seznamObjektu) 
			{
				System.Data.DataRow row = this.seznamObjektu.Table.NewRow();
				row["uid"] = System.Guid.NewGuid().ToString();
				row["objektID"] = objektID;
				row["loginName"] = loginName;
				row["vlozeno"] = Enviroment.ServerInfo.Now;
				uid = row["uid"].ToString();
				this.seznamObjektu.Table.Rows.Add(row);
			}
			return uid;
		}

		public void OdeberZaznam(string uid) 
		{
			lock (this.seznamObjektu) 
			{
				System.Data.DataRowView[] rowView = this.seznamObjektu.FindRows(uid);
				// A row is removed only when exactly one row matches the uid. An unknown uid is
				// ignored.
				if (rowView.Length == 1) 
				{
					this.seznamObjektu.Table.Rows.Remove(rowView[0].Row);
				}
			}
		}

		public System.Data.DataTable SeznamSoubehu(string objektID) 
		{
			System.Data.DataTable tb = null;
			lock (this.seznamObjektu) 
			{
				// Entries older than one hour are purged before every query, so records never
				// removed by OdeberZaznam eventually expire.
				this.procistiTabulku(); //radsi vyrazim starý věci -nejsem dominantni owner
				System.Data.DataRow [] row = this.seznamObjektu.Table.Select(string.Format(" objektID='{0}' ",objektID));
				if (row.Length > 0) 
				{  //vytvorim kopi řádku a zaroven nechci aby by s tím začali každý random zacionávat - aha jde jen o řadky a ne o asociovaná data
					// Returns a detached copy of the matching rows, or null when nothing matches,
					// so callers cannot change the shared list.
					tb = this.seznamObjektu.Table.Clone();
					foreach (System.Data.DataRow  drow in row)  
					{
						tb.ImportRow(drow);
					}
				}
				
		
			}
			return tb;

		}


		/// <summary>
		/// při každé "odpovědi" v tabulce tam promažu věcí co si ntepamatují
		/// </summary>
		private void procistiTabulku()
		{
			// Example: at 10:30 server time, every entry inserted before 09:30 is removed.
			DateTime cas = Enviroment.ServerInfo.Now.AddHours(-1);
			System.Data.DataRow[] rows = this.seznamObjektu.Table.Select(string.Format(" vlozeno<'{0}' ",cas));
			if (rows != null) 
			{
				foreach(System.Data.DataRow row in rows) 
				{
					this.seznamObjektu.Table.Rows.Remove(row);
				}
			}
		}
	}
}
