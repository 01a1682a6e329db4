/*
 * A static, process-wide cache of session settings. Most values are fetched from the server on
 * first read and kept in private static fields, where 0, null or empty means not loaded yet. The
 * three budget-node values are stored in the user config as one delimited string through
 * SaveOptionToXML and LoadOptionFromXML, and their getters fall back to that load. ZmenaDB clears
 * the cached years after a database change. NavrhyPovolenyReset makes the proposal flag and the
 * lock settings load again.
 */
using System;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for caMain
	/// </summary>
	public class caMain
	{
		private caMain()
		{
		}

		static private cDataFormu dataFormu = null;
		/// <summary>
		/// Both accessors throw unless the application runs as a form, so even reading the value
		/// fails in any other mode.
		/// </summary>
		static public cDataFormu DataFormu
		{
			set 
			{
				if (!(CYVETO.Prizpusobeni.CYVETOAplication.Instance.BezimJakoFormular()))
					throw new Exception("Pouze na formuláři je možné přiřadit DataFormu");
					// Despite its indentation, this line runs whenever the check above did not
					// throw.
					dataFormu = value;
			}
			get 
			{
				if (!(CYVETO.Prizpusobeni.CYVETOAplication.Instance.BezimJakoFormular()))
					throw new Exception("Pouze na formuláři je možné přiřadit DataFormu");
				return dataFormu;
			}
		}

		static private string defaultMena_ID = null;
		static public string DefaultMena_ID 
		{
			get 
			{
				// Fetched once per process; an empty result is not kept and is fetched again on
				// the next read.
				if (string.IsNullOrEmpty(defaultMena_ID))
				{
					// This passes the session id converted with ToGuid, while DefaultStat_ID
					// passes the DBGuid itself.
					defaultMena_ID = cIsprofinMain_Proxy.vratDefaultMena(Session.Current.ID.ToGuid()).ToString();
				}
				return defaultMena_ID;
			}
		}

		static private string defaultStat_ID = null;
		static public string DefaultStat_ID 
		{
			get 
			{
				if (string.IsNullOrEmpty(defaultStat_ID))
				{
					defaultStat_ID = cIsprofinMain_Proxy.vratDefaultStat(Session.Current.ID).ToString();
				}
				return defaultStat_ID;
			}
		}


		#region UzelRozpoctu

		static private DBGuid uzelRozpoctucStredisko_ID = null;
		static public DBGuid UzelRozpoctucStredisko_ID 
		{
			get
			{
				// LoadOptionFromXML fills all three budget-node values at once. If nothing is
				// stored, the value stays unset and the load repeats on every read.
				if (uzelRozpoctucStredisko_ID.IsNull)
					LoadOptionFromXML();
				return caMain.uzelRozpoctucStredisko_ID;
			}
			set
			{
				uzelRozpoctucStredisko_ID = value;
			}
		}	

		static private DBGuid uzelRozpoctuVlastnikcStredisko_ID = null;
		static public DBGuid UzelRozpoctuVlastnikcStredisko_ID 
		{
			get
			{
				// Falls back to the session's CStredisko_id and keeps it; this value is not part
				// of the saved config string.
				if (uzelRozpoctuVlastnikcStredisko_ID.IsNull)
					uzelRozpoctuVlastnikcStredisko_ID = Session.Current.CStredisko_id;
				return caMain.uzelRozpoctuVlastnikcStredisko_ID;
			}
			set
			{
				uzelRozpoctuVlastnikcStredisko_ID = value;
			}
		}	


		static private DBGuid uzelRozpoctucSystemovyRok_ID = null;
		static public DBGuid UzelRozpoctucSystemovyRok_ID 
		{
			get
			{
				if (uzelRozpoctucSystemovyRok_ID.IsNull)
					LoadOptionFromXML();
				return caMain.uzelRozpoctucSystemovyRok_ID;
			}
			set
			{
				uzelRozpoctucSystemovyRok_ID = value;
			}
		}	


		static private int uzelRozpoctucSystemovyRok = 0;
		static public int UzelRozpoctucSystemovyRok 
		{
			get
			{
				// 0 means not loaded, so a stored year of 0 triggers a reload on every read.
				if (uzelRozpoctucSystemovyRok == 0)
					LoadOptionFromXML();
				return caMain.uzelRozpoctucSystemovyRok;
			}
			set
			{
				uzelRozpoctucSystemovyRok = value;
			}
		}	

		/// <summary>
		/// Config key root; the values live under mainNode + "\\Body".
		/// </summary>
		static private string mainNode = "EDSUzelRozpoctuNastaveni";

		static public void SaveOptionToXML()
		{
			PoleProSetProperty property = new PoleProSetProperty();
			string savedValue = "";
			string delim = "~|~";
			// The order has to match the indexes in LoadOptionFromXML: 0 is the CStredisko id, 1
			// the year and 2 the year id. For example, "X~|~2014~|~Y~|~"; the trailing delimiter
			// leaves an empty fourth part that the load ignores.
			savedValue += UzelRozpoctucStredisko_ID.ToString() + delim;
			savedValue += UzelRozpoctucSystemovyRok.ToString() + delim;
			savedValue += UzelRozpoctucSystemovyRok_ID.ToString() + delim;
			CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(mainNode + "\\Body", savedValue, true, false);
		}

		static public void LoadOptionFromXML()
		{
			string nactenaHodnota = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(mainNode + "\\Body", null);
			if (nactenaHodnota != null) 
			{
				// The three-character delimiter is turned into char 17 so that a single-character
				// Split can be used.
				nactenaHodnota = nactenaHodnota.Replace("~|~", Convert.ToChar(17).ToString());
				String[] values = nactenaHodnota.Split(Convert.ToChar(17));
				UzelRozpoctucStredisko_ID = values[0];
				// A year that is not numeric throws FormatException, and a string with fewer than
				// three parts throws IndexOutOfRangeException.
				UzelRozpoctucSystemovyRok = Convert.ToInt32(values[1]);
				UzelRozpoctucSystemovyRok_ID = values[2];
			}
		}

		#endregion

		/// <summary>
		/// Aktuální verze dovového souboru externě datradi.xml, modul EDS - musí se kontrolavat proti souboru ve složce dataEDS.zip\\data\\datradi.xml a ten soubor má nastavenou verzi DatovyRadekEDS.VerzeAkt
		/// </summary>
		public static string VerzeDatovehoSouboru = "1.0.1.8";   // 8.5.2014:	1.0.1.8   2.9.2013: 1.0.1.7  4.6.2013: 1.0.1.5  3.5.2012: 1.0.1.4		2.5.2012: 1.0.1.3		22.12.2011: 1.0.1.2	5.12.2011: 1.0.1.1
		/// <summary>
		/// speciální hodnota - tato hodnota DDId na klientu nesmí mít, protože prví synchro by se netáhlo jako komprimovaný soubor, ale udělala by se tabulka DDId
		/// </summary>
		public static string PrvniSynchro = "prvniSynchro";   

		/// <summary>
		/// Clears the cached years so the next read of Rok or RokLimitky asks the server again;
		/// DefaultMena_ID, DefaultStat_ID and kapitolaRok keep their cached values.
		/// </summary>
		public static void ZmenaDB()
		{
			rok = 0;
			rokLimitky = 0;
			cIsprofinMain.ZmenaDB();
		}

		static private int rok = 0;
		static public int Rok 
		{ 
			get
			{
				if (rok == 0)
				{
					// Without a session id the year stays 0, so the next read tries again.
					if (((Session.Current.ID) != null))
						rok = cIsprofinMain.VratRok(Session.Current.ID);
					else
						rok = 0;
				}
				return rok;
			}
			set
			{
				// The year can be set only when running without a database; otherwise setting it
				// throws.
				if(!CYVETO.Sys.AvTrace.BezimBezDatabaze)
				{
					throw new Exception("nejde nastavit Rok");
				}
				else 
				{
					rok = value;
				}
			}
		}

		static private int rokLimitky = 0;
		static public int RokLimitky
		{
			get
			{
				if (rokLimitky == 0)
				{
					if (((Session.Current.ID) != null))
						rokLimitky = cIsprofinMain.VratRokLimitky(Session.Current.ID);
					else
						rokLimitky = 0;
				}
				return rokLimitky;
			}
		}

		static private DBGuid kodyKa_ID = null;
		static private int kapitolaRok = 0;
		static public int KapitolaRok(DBGuid kodyKa_id)
		{
			// Reloads when nothing is cached or when the passed id's text differs from the text of
			// kodyKa_ID.
			if (kapitolaRok == 0 || kodyKa_id.ToString().CompareTo(kodyKa_ID.ToString()) != 0)
			{
				if (((Session.Current.ID) != null))
					kapitolaRok = cIsprofinMain.VratRok(Session.Current.ID, kodyKa_id);
				else
					kapitolaRok = 0;
			}
			return kapitolaRok;
		}

		//využívá se pro automatické and navrhy povoleny
		static private bool nastavenoNavrhyPovoleny = false;
		static private bool navrhyPovoleny = false;
		static public bool NavrhyPovoleny
		{
			get
			{
				// Loads the proposal flag and both lock settings together. The flag is set to true
				// before the three fetches, so if one of them throws, later reads return the
				// fields as they stood.
				if (!nastavenoNavrhyPovoleny)
				{
					NavrhyPovolenyReset();
					nastavenoNavrhyPovoleny = true;
					navrhyPovoleny = cIsprofinMain.NavrhyPovoleny(Session.Current.ID);
					zamknoutSchvalenaAkceUctem = cIsprofinMain.ZamknoutSchvalenaAkceUctem(Session.Current.ID);
					zamknoutSchvalenaAkceUctem_ID = cIsprofinMain.ZamknoutSchvalenaAkceUctem_ID(Session.Current.ID);
				}
				return navrhyPovoleny;
			}
		}


		/// <summary>
		/// Clears only the local flag and the cIsprofinMain state; the fields keep their values
		/// until the next read of NavrhyPovoleny or of a lock property loads them again.
		/// </summary>
		public static void NavrhyPovolenyReset()
		{
			nastavenoNavrhyPovoleny = false;
			cIsprofinMain.NavrhyPovolenyReset(Session.Current.ID);
		}

		static private string zamknoutSchvalenaAkceUctem = null;
		static public string ZamknoutSchvalenaAkceUctem 
		{
			get 
			{
				if (!nastavenoNavrhyPovoleny)
				{
					// NavrhyPovoleny is read only for its side effect of filling this field.
					bool a = NavrhyPovoleny;
				}
				return caMain.zamknoutSchvalenaAkceUctem;
			}
		}

		static private string zamknoutSchvalenaAkceUctem_ID = null;
		static public string ZamknoutSchvalenaAkceUctem_ID 
		{
			get 
			{
				if (!nastavenoNavrhyPovoleny)
				{
					bool a = NavrhyPovoleny;
				}
				return caMain.zamknoutSchvalenaAkceUctem_ID;
			}
		}

		public static string KontolaNarodnihoProstredi()
		{
			string vystup = "";
			// Returns an empty string when the current culture uses a comma as the decimal
			// separator; otherwise it returns a message line ending in CRLF.
			if (System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString() != ",")
				vystup += "Oddělovačem desetinných míst musí být desetinná čárka\r\n";
			return vystup;
		}


	}
}
