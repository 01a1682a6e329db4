/*
 * Gives callers one static entry point per server-side operation, and each entry decides at call
 * time how the operation runs. When AvTrace.OnlyOneProxy is true, the call goes to
 * CallProcedure.Invoke with the target type, the method name as a string and the arguments packed
 * by position into an object array, and the returned object is cast back to the declared type.
 * Otherwise a new instance of the target class is created and the same method is called on it
 * directly. The proxies keep no state, and no call needs an earlier one first. The sealed binder
 * at the end turns a serialized assembly and type name into a Type, putting the assembly name
 * through CallProcedure.UpravitAssembly when it equals the executing assembly's full name.
 */
using System;
using System.Security.AccessControl;
using System.Collections;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Runtime.Remoting;
using CYVETO.CYVETOFramework.ServerClasses;
using System.Reflection;
using static CYVETO.Prizpusobeni.CYVETOAplication; 
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Net.Sockets;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Proxies for report definitions, each with the same two-way dispatch: the Invoke path
	/// identifies the target only by type, method name string and positional arguments, while the
	/// local path lets the compiler pick the overload.
	/// </summary>
	public class cDefiniceSestavySingl_Proxy 
	{
		public static CYVETO.Sestavy.DefiniceSestavy VratDefiniciSestavyZID(string id, DBGuid sId)
		{
			// The flag is read on every call and not cached here, so a change to
			// AvTrace.OnlyOneProxy switches later calls between Invoke and the direct call.
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.Sestavy.DefiniceSestavy) CallProcedure.Invoke( typeof(CYVETO.Sestavy.cDefiniceSestavySingl), "VratDefiniciSestavyZID", new object[]{id, sId});
			else
			{
				// A fresh cDefiniceSestavySingl is built for each call, so nothing stored in an
				// instance field carries over to the next call.
				CYVETO.Sestavy.cDefiniceSestavySingl obj = new CYVETO.Sestavy.cDefiniceSestavySingl();
				return obj.VratDefiniciSestavyZID(id, sId);
			}
		}

		/// <summary>
		/// Sends the same method name as the two-argument overload, so on the Invoke path only the
		/// array of four elements instead of two tells them apart.
		/// </summary>
		public static CYVETO.Sestavy.DefiniceSestavy VratDefiniciSestavyZID(string id, DBGuid sId, DBGuid user_id, string machineName)
		{
			// Invoke returns object, so the cast here throws InvalidCastException if the result is
			// not a DefiniceSestavy, while null passes through the cast unchanged.
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.Sestavy.DefiniceSestavy) CallProcedure.Invoke( typeof(CYVETO.Sestavy.cDefiniceSestavySingl), "VratDefiniciSestavyZID", new object[]{id, sId, user_id, machineName});
			else
			{
				CYVETO.Sestavy.cDefiniceSestavySingl obj = new CYVETO.Sestavy.cDefiniceSestavySingl();
				return obj.VratDefiniciSestavyZID(id, sId, user_id,  machineName);	
			}
		}

		/// <summary>
		/// Returns whatever the target or Invoke hands back and never copies it into the definice
		/// argument, so callers should keep the returned definition rather than rely on the one
		/// they passed in.
		/// </summary>
		public static CYVETO.Sestavy.DefiniceSestavy LoadDefiniciSestavyZIDProc(CYVETO.Sestavy.DefiniceSestavy definice, string IDProc)
		{
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.Sestavy.DefiniceSestavy) CallProcedure.Invoke( typeof(CYVETO.Sestavy.cDefiniceSestavySingl), "LoadDefiniciSestavyZIDProc", new object[]{definice, IDProc});
			else
			{
				CYVETO.Sestavy.cDefiniceSestavySingl obj = new CYVETO.Sestavy.cDefiniceSestavySingl();
				return obj.LoadDefiniciSestavyZIDProc(definice, IDProc);
			}
		}

		/// <summary>
		/// Same shape as LoadDefiniciSestavyZIDProc but with a different method name, so the two
		/// cannot be confused on the Invoke path even though their argument arrays look alike.
		/// </summary>
		public static CYVETO.Sestavy.DefiniceSestavy LoadDefiniciSestavyZID(CYVETO.Sestavy.DefiniceSestavy definice, string id)
		{
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.Sestavy.DefiniceSestavy) CallProcedure.Invoke( typeof(CYVETO.Sestavy.cDefiniceSestavySingl), "LoadDefiniciSestavyZID", new object[]{definice, id});
			else
			{
				CYVETO.Sestavy.cDefiniceSestavySingl obj = new CYVETO.Sestavy.cDefiniceSestavySingl();
				return obj.LoadDefiniciSestavyZID(definice, id);
			}
		}

		/// <summary>
		/// The result is cast to an interface, so any returned object that implements IDoplnSestavu
		/// is accepted, and null is passed back as is.
		/// </summary>
		public static CYVETO.Sestavy.IDoplnSestavu VratObjektIDoplnSestavu(CYVETO.Sestavy.DefiniceSestavy definice)
		{		
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.Sestavy.IDoplnSestavu) CallProcedure.Invoke( typeof(CYVETO.Sestavy.cDefiniceSestavySingl), "VratObjektIDoplnSestavu", new object[]{definice});
			else
			{
				CYVETO.Sestavy.cDefiniceSestavySingl obj = new CYVETO.Sestavy.cDefiniceSestavySingl();
				return obj.VratObjektIDoplnSestavu(definice);
			}
		}
	}

	public class cStrediskaVyberSingl_Proxy 
	{
		/// <summary>
		/// Void operation: any value Invoke returns is discarded, so a failure reaches the caller
		/// only as an exception.
		/// </summary>
		public static void SaveSelectedStred(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok) 
		{
			// The DataTable goes into the array as a reference; on the local path the target gets
			// the caller's own table, so any change it makes to the table is visible to the
			// caller.
			if (AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cStrediskaVyberSingl), "SaveSelectedStred", new object[]{sId, tmpDataTable, sestava, ok});
			else
			{
				cStrediskaVyberSingl obj = new cStrediskaVyberSingl();
				obj.SaveSelectedStred(sId, tmpDataTable, sestava, ok);
			}
			return;
		}
	}

	/// <summary>
	/// Progress objects keyed by a Guid; the proxy passes prenos_id through without checking it, so
	/// Guid.Empty reaches the target unchanged.
	/// </summary>
	public class ServerProgressSingl_Proxy 
	{
		public static CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id)
		{
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.CYVETOFramework.Interfaces.IProgress)CallProcedure.Invoke( typeof(ServerProgressSingl), "ZalozServerProgress", new object[]{prenos_id});
			else
			{
				ServerProgressSingl obj = new ServerProgressSingl();
				return obj.ZalozServerProgress(prenos_id);
			}
		}

        /// <summary>
        /// Shares the method name with the one-argument overload; the two-element array, with the
        /// existing progress second, is what tells them apart on the Invoke path.
        /// </summary>
        public static CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {
            // A null progress is still placed in the array, so the array keeps two elements, but
            // that element carries no type information.
            if (AvTrace.OnlyOneProxy)
                return (CYVETO.CYVETOFramework.Interfaces.IProgress)CallProcedure.Invoke(typeof(ServerProgressSingl), "ZalozServerProgress", new object[] { prenos_id, progress });
            else
            {
                ServerProgressSingl obj = new ServerProgressSingl();
                return obj.ZalozServerProgress(prenos_id, progress);
            }
        }

        /// <summary>
        /// Only the prenos_id travels; on the local path the new ServerProgressSingl has no
        /// instance data from any earlier ZalozServerProgress call.
        /// </summary>
        public static CYVETO.CYVETOFramework.Interfaces.IProgress VratServerProgress(System.Guid prenos_id)
		{
			if (AvTrace.OnlyOneProxy)
				return (CYVETO.CYVETOFramework.Interfaces.IProgress)CallProcedure.Invoke( typeof(ServerProgressSingl), "VratServerProgress", new object[]{prenos_id});
			else
			{
				ServerProgressSingl obj = new ServerProgressSingl();
				return obj.VratServerProgress(prenos_id);
			}
		}

		/// <summary>
		/// Nothing is returned and the result of Invoke is ignored.
		/// </summary>
		public static void VyhodServerProgress(System.Guid prenos_id)
		{
			if (AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(ServerProgressSingl), "VyhodServerProgress", new object[]{prenos_id});
			else
			{
				ServerProgressSingl obj = new ServerProgressSingl();
				obj.VyhodServerProgress(prenos_id);
			}
		}
	}

	/// <summary>
	/// Builds its result as a string; typRozhrani is an enum value and is boxed when it is placed
	/// in the object array.
	/// </summary>
	public class AgendyXMLFile_Proxy 
	{
		public static string SeznamAgend(string appIdentifier, DBGuid sId, CYVETOTypRozhrani typRozhrani)
		{
			if (AvTrace.OnlyOneProxy)
				return (string) CallProcedure.Invoke( typeof(AgendyXMLFile), "SeznamAgend", new object[]{appIdentifier, sId, typRozhrani});
			else
			{
				AgendyXMLFile obj = new  AgendyXMLFile();
				return obj.SeznamAgend(appIdentifier, sId, typRozhrani);
			}
		}
	}

	/// <summary>
	/// A byte array goes out and a byte array comes back; the proxy neither copies nor inspects
	/// either one, so on the local path the target works on the caller's own array.
	/// </summary>
	public class cPingPongSingl_Proxy 
	{
		public static byte[] AJedem(byte[] prenasenePoleBytu)
		{
			// A null result from Invoke casts to a null byte[] without error.
			if (AvTrace.OnlyOneProxy)
				return (byte[]) CallProcedure.Invoke( typeof(CYVETO.Servis.cPingPongSingl), "AJedem", new object[]{prenasenePoleBytu});
			else
			{
				CYVETO.Servis.cPingPongSingl obj = new CYVETO.Servis.cPingPongSingl();
				return obj.AJedem(prenasenePoleBytu);	
			}
		}
	
	}

	/// <summary>
	/// Proxies for server-side test routines that return their outcome as a string or a DataTable.
	/// </summary>
	public class cTestProcesoruSingl_Proxy 
	{
		/// <summary>
		/// pocetOpakovaniSQL is an int and is boxed into the array; the proxy does not check its
		/// range, so zero or negative counts go to the target unchanged.
		/// </summary>
		public static string provedNarocnouAkci(int pocetOpakovaniSQL)
		{
			if (AvTrace.OnlyOneProxy)
				return (string) CallProcedure.Invoke( typeof(CYVETO.Servis.cTestProcesoruSingl), "provedNarocnouAkci", new object[]{pocetOpakovaniSQL});
			else
			{
				CYVETO.Servis.cTestProcesoruSingl obj = new CYVETO.Servis.cTestProcesoruSingl();
				return obj.provedNarocnouAkci(pocetOpakovaniSQL);	
			}
		}

		public static string provedCyvetoFibonacci()
		{
			// A parameterless method still gets an argument array, built empty with new object[0]
			// rather than passed as null.
			if (AvTrace.OnlyOneProxy)
				return (string) CallProcedure.Invoke( typeof(CYVETO.Servis.cTestProcesoruSingl), "provedCyvetoFibonacci", new object[0]);
			else
			{
				CYVETO.Servis.cTestProcesoruSingl obj = new CYVETO.Servis.cTestProcesoruSingl();
				return obj.provedCyvetoFibonacci();	
			}
		}

		public static string provedCyvetoPrimes()
		{
			if (AvTrace.OnlyOneProxy)
				return (string) CallProcedure.Invoke( typeof(CYVETO.Servis.cTestProcesoruSingl), "provedCyvetoPrimes", new object[0]);
			else
			{
				CYVETO.Servis.cTestProcesoruSingl obj = new CYVETO.Servis.cTestProcesoruSingl();
				return obj.provedCyvetoPrimes();	
			}
		}
	
		/// <summary>
		/// The two counts are boxed in the order SQL first, then SS; the Invoke path matches by
		/// position, so swapping them would silently swap their meaning.
		/// </summary>
		public static System.Data.DataTable TestSpojeniDoDatabaze(DBGuid sId, int pocetOpakovaniSQL, int pocetOpakovaniSS)
		{
			if (AvTrace.OnlyOneProxy)
				return (System.Data.DataTable) CallProcedure.Invoke( typeof(CYVETO.Servis.cTestProcesoruSingl), "TestSpojeniDoDatabaze", new object[]{sId, pocetOpakovaniSQL, pocetOpakovaniSS});
			else
			{
				CYVETO.Servis.cTestProcesoruSingl obj = new CYVETO.Servis.cTestProcesoruSingl();
				return obj.TestSpojeniDoDatabaze(sId, pocetOpakovaniSQL, pocetOpakovaniSS);	
			}
		}
	}

	public class CallProcedureStateServer_Proxy 
	{
		
	}

	/// <summary>
	/// Proxies for DBF file reading and writing; the Encoding and the field description list are
	/// passed by reference, without copying.
	/// </summary>
	public class DBF_worker_Proxy
	{
        public static System.Data.DataTable VratTabulkuZDBF(string _fileName, bool vzitKodovaniZHlavicky, System.Text.Encoding _kodovani, bool nacistISmazaneZaznamy)
        {
            // The Encoding object goes into the array as it is; a null _kodovani is still sent as
            // an array element.
            if (AvTrace.OnlyOneProxy)
                return (System.Data.DataTable)CallProcedure.Invoke(typeof(DBF_worker), "VratTabulkuZDBF", new object[] { _fileName, vzitKodovaniZHlavicky, _kodovani, nacistISmazaneZaznamy });
            else
            {
                DBF_worker obj = new DBF_worker();
                return obj.VratTabulkuZDBF(_fileName, vzitKodovaniZHlavicky, _kodovani, nacistISmazaneZaznamy);
            }
        }

        /// <summary>
        /// Void: the file is written by the target, and the proxy reports nothing back apart from
        /// an exception.
        /// </summary>
        public static void VytvorSoubor(System.Data.DataTable _dt_import, string _nazev, string _adresar, List<FieldDescription> _list_FieldDescription, System.Text.Encoding _kodovani)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(DBF_worker), "VytvorSoubor", new object[] { _dt_import, _nazev, _adresar, _list_FieldDescription, _kodovani });
            else
            {
                DBF_worker obj = new DBF_worker();
                obj.VytvorSoubor(_dt_import, _nazev, _adresar, _list_FieldDescription, _kodovani);
            }
        }
	}

	/// <summary>
	/// Proxies for the records kept per objektID; no value returned by PridejZaznam is stored here,
	/// so the caller has to keep whatever it needs for a later OdeberZaznam.
	/// </summary>
	public class cServerSoubehSingl_Proxy
	{
		public static string PridejZaznam(string objektID, string loginName)
		{
			// The string cast lets a null result through unchanged.
			if(AvTrace.OnlyOneProxy)
				return (string) CallProcedure.Invoke( typeof(cServerSoubehSingl), "PridejZaznam", new object[]{objektID, loginName});
			else
			{
				cServerSoubehSingl obj = new cServerSoubehSingl();
				return obj.PridejZaznam(objektID, loginName);
			}
		}

		public static void OdeberZaznam(string uid)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cServerSoubehSingl), "OdeberZaznam", new object[]{uid});
			else
			{
				cServerSoubehSingl obj = new cServerSoubehSingl();
				obj.OdeberZaznam(uid);
			}
		}

		/// <summary>
		/// Returns the DataTable from the target as it is; an empty table and null both pass
		/// through the cast.
		/// </summary>
		public static System.Data.DataTable SeznamSoubehu(string objektID)
		{
			if(AvTrace.OnlyOneProxy)
				return (System.Data.DataTable) CallProcedure.Invoke( typeof(cServerSoubehSingl), "SeznamSoubehu", new object[]{objektID});
			else
			{
				cServerSoubehSingl obj = new cServerSoubehSingl();
				return obj.SeznamSoubehu(objektID);
			}
		}
	}

	public class cSynchronizaceDatZdrojSingl_Proxy
	{
		/// <summary>
		/// One DBGuid argument and no result; any outcome of the export and import is seen by the
		/// caller only as an exception.
		/// </summary>
		public static void ExportImport(DBGuid sId)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(CYVETO.Sys.SynchroDat.cSynchronizaceDatZdrojSingl), "ExportImport", new object[]{sId});
			else
			{
				CYVETO.Sys.SynchroDat.cSynchronizaceDatZdrojSingl  obj = new CYVETO.Sys.SynchroDat.cSynchronizaceDatZdrojSingl();
				obj.ExportImport(sId);
			}
		}
	}

    /// <summary>
    /// Proxies for per-user message handling; the local path builds a new cMsgHandler on every
    /// call, so registration and message state shared between these calls cannot rest on instance
    /// fields.
    /// </summary>
    public class cMsgHandler_Proxy
    {
        public static bool JeZpravaNonStatic(string cUzivatel_id)
        {
            // Unboxing to bool: if Invoke returns null, this cast throws NullReferenceException,
            // and if it returns a non-bool value, it throws InvalidCastException.
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler), "JeZpravaNonStatic", new object[] { cUzivatel_id });
            else
            {
                CYVETO.Servis.cMsgHandler obj = new CYVETO.Servis.cMsgHandler();
                return obj.JeZpravaNonStatic(cUzivatel_id);
            }
        }

        /// <summary>
        /// The user id is a plain string and is passed on without checks, so an empty or null id
        /// reaches the target unchanged.
        /// </summary>
        public static void OdregistrujNonStatic(string cUzivatel_id)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler), "OdregistrujNonStatic", new object[] { cUzivatel_id });
            else
            {
                CYVETO.Servis.cMsgHandler obj = new CYVETO.Servis.cMsgHandler();
                obj.OdregistrujNonStatic(cUzivatel_id);
            }
        }

        public static void PridejNovouZpravuNonStatic(string cUzivatel_id)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler), "PridejNovouZpravuNonStatic", new object[] { cUzivatel_id });
            else
            {
                CYVETO.Servis.cMsgHandler obj = new CYVETO.Servis.cMsgHandler();
                obj.PridejNovouZpravuNonStatic(cUzivatel_id);
            }
        }
    }

    /// <summary>
    /// Proxies for fiscal year operations; the cUcetniRok objects passed in and returned are whole
    /// objects, not ids.
    /// </summary>
    public class cUcetniRokSingl_Proxy
    {
        public static string KopirovatAgendu(string novyRok, bool kopirovatUcetniOsnovu, DataTable tabulkaSAkcema, string ciselnikUcetniRokKey, string cUzivatel_id, string poznamka, DBGuid sId)
        {
            // The array order must match the target's parameter order, because the Invoke path has
            // only positions and no names; here sId comes last, unlike most other proxies, where
            // it is the first or second argument.
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cUcetniRokSingl), "KopirovatAgendu", new object[] { novyRok, kopirovatUcetniOsnovu, tabulkaSAkcema, ciselnikUcetniRokKey, cUzivatel_id, poznamka, sId });
            else
            {
                cUcetniRokSingl obj = new cUcetniRokSingl();
                return obj.KopirovatAgendu(novyRok, kopirovatUcetniOsnovu, tabulkaSAkcema, ciselnikUcetniRokKey, cUzivatel_id, poznamka, sId);
            }
        }

        /// <summary>
        /// The year comes back as the return value; callers should use that object rather than
        /// expect the rok they passed in to change.
        /// </summary>
        public static cUcetniRok PrepnoutNa(cUcetniRok rok, string NewUcRok_id)
        {
            if (AvTrace.OnlyOneProxy)
                return (cUcetniRok)CallProcedure.Invoke(typeof(cUcetniRokSingl), "PrepnoutNa", new object[] { rok, NewUcRok_id });
            else
            {
                cUcetniRokSingl obj = new cUcetniRokSingl();
                return obj.PrepnoutNa(rok, NewUcRok_id);
            }
        }

        /// <summary>
        /// ulozitRok is boxed into the array alongside rok; the proxy itself never saves anything.
        /// </summary>
        public static cUcetniRok SchvalitUzaverku(cUcetniRok rok, bool ulozitRok)
        {
            if (AvTrace.OnlyOneProxy)
                return (cUcetniRok)CallProcedure.Invoke(typeof(cUcetniRokSingl), "SchvalitUzaverku", new object[] { rok, ulozitRok });
            else
            {
                cUcetniRokSingl obj = new cUcetniRokSingl();
                return obj.SchvalitUzaverku(rok, ulozitRok);
            }
        }
    }

    /// <summary>
    /// Proxies for reading and storing parameters, with many overloads under the two names
    /// UlozHodnotu and DejHodnotu.
    /// </summary>
    public class cParametrySingl_Proxy
    {
        /// <summary>
        /// Overloads that differ only by a leading bool share a name with the others, so on the
        /// Invoke path they are told apart by array length and element types alone.
        /// </summary>
        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { klic, sId, novaHodnota });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(klic, sId, novaHodnota);
            }

            return;
        }

        /// <summary>
        /// Example: this overload and UlozHodnotu(klic, sId, novaHodnota, idStrediska) both send
        /// four elements under the same name; the only difference is whether the first element is a
        /// bool or a string.
        /// </summary>
        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { crypt, klic, sId, novaHodnota });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(crypt, klic, sId, novaHodnota);
            }

            return;
        }

        /// <summary>
        /// A null idStrediska still occupies its array slot, but a null element carries no type, so
        /// the array alone shows only that four values were sent.
        /// </summary>
        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { klic, sId, novaHodnota, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(klic, sId, novaHodnota, idStrediska);
            }

            return;
        }

        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { crypt, klic, sId, novaHodnota, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska);
            }

            return;
        }

        /// <summary>
        /// Adds ulozDoDefault as a trailing bool, so the array grows to five elements; the crypt
        /// form below grows it to six.
        /// </summary>
        public static void UlozHodnotu(string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { klic, sId, novaHodnota, idStrediska, ulozDoDefault });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(klic, sId, novaHodnota, idStrediska, ulozDoDefault);
            }

            return;
        }

        public static void UlozHodnotu(bool crypt, string klic, DBGuid sId, string novaHodnota, string idStrediska, bool ulozDoDefault)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(cParametrySingl), "UlozHodnotu", new object[] { crypt, klic, sId, novaHodnota, idStrediska, ulozDoDefault });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                obj.UlozHodnotu(crypt, klic, sId, novaHodnota, idStrediska, ulozDoDefault);
            }

            return;
        }

        /// <summary>
        /// Reads a value as a string, and the string cast lets null through; none of these
        /// overloads supplies a default of its own.
        /// </summary>
        public static string DejHodnotu(string klic, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { klic, sId });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(klic, sId);
            }
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { decrypt, klic, sId });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(decrypt, klic, sId);
            }
        }

        /// <summary>
        /// Example: DejHodnotu(klic, sId, true) and DejHodnotu(true, klic, sId) both send three
        /// elements; the bool is third in one and first in the other, which is how the Invoke path
        /// can tell them apart.
        /// </summary>
        public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { klic, sId, dejDefault });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(klic, sId, dejDefault);
            }
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { decrypt, klic, sId, dejDefault });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(decrypt, klic, sId, dejDefault);
            }
        }

        /// <summary>
        /// Three elements again, but the third is a string idStrediska rather than a bool, which
        /// separates it from the dejDefault overload above.
        /// </summary>
        public static string DejHodnotu(string klic, DBGuid sId, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { klic, sId, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(klic, sId, idStrediska);
            }
        }

        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { decrypt, klic, sId, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(decrypt, klic, sId, idStrediska);
            }
        }

        /// <summary>
        /// The five-argument form puts decrypt first and idStrediska last; leaving out decrypt
        /// gives the four-argument form below, with the other three values in the same relative
        /// order.
        /// </summary>
        public static string DejHodnotu(bool decrypt, string klic, DBGuid sId, bool dejDefault, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { decrypt, klic, sId, dejDefault, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(decrypt, klic, sId, dejDefault, idStrediska);
            }
        }

        public static string DejHodnotu(string klic, DBGuid sId, bool dejDefault, string idStrediska)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cParametrySingl), "DejHodnotu", new object[] { klic, sId, dejDefault, idStrediska });
            else
            {
                cParametrySingl obj = new cParametrySingl();
                return obj.DejHodnotu(klic, sId, dejDefault, idStrediska);
            }
        }
    }

    /// <summary>
    /// A single proxy that returns the collection from the target as it is; an empty collection and
    /// null both pass through the cast.
    /// </summary>
    public class SmallHistoricObjectSingl_Proxy
    {
        public static SmallHistoricItemCollection LoadHistory(SmallHistoricObject objekt)
        {
            if (AvTrace.OnlyOneProxy)
                return (SmallHistoricItemCollection)CallProcedure.Invoke(typeof(SmallHistoricObjectSingl), "LoadHistory", new object[] { objekt });
            else
            {
                SmallHistoricObjectSingl obj = new SmallHistoricObjectSingl();
                return obj.LoadHistory(objekt);
            }
        }
    }

    /// <summary>
    /// Proxies for access logging per session id; on the local path each call builds a new
    /// cAccessLog, so StartLogging, GetLog and StopLogging share only state that cAccessLog keeps
    /// outside its instances.
    /// </summary>
    public class cAccessLog_Proxy
    {
        public static bool Logging(string sessionid)
        {
            // Unboxing to bool throws if Invoke returns null, so this call needs a real bool back.
            if (AvTrace.OnlyOneProxy)
                return (bool)CallProcedure.Invoke(typeof(Security.cAccessLog), "Logging", new object[] { sessionid });
            else
            {
                Security.cAccessLog obj = new Security.cAccessLog();
                return obj.Logging(sessionid);
            }
        }

        /// <summary>
        /// Returns the ArrayList reference from the target or from Invoke without copying it.
        /// </summary>
        public static System.Collections.ArrayList GetLog(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
                return (System.Collections.ArrayList)CallProcedure.Invoke(typeof(Security.cAccessLog), "GetLog", new object[] { sessionid });
            else
            {
                Security.cAccessLog obj = new Security.cAccessLog();
                return obj.GetLog(sessionid);
            }
        }

        public static void ClearLog(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(Security.cAccessLog), "ClearLog", new object[] { sessionid });
            else
            {
                Security.cAccessLog obj = new Security.cAccessLog();
                obj.ClearLog(sessionid);
            }
        }
        
        public static void StartLogging(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(Security.cAccessLog), "StartLogging", new object[] { sessionid });
            else
            {
                Security.cAccessLog obj = new Security.cAccessLog();
                obj.StartLogging(sessionid);
            }
        }

        public static void StopLogging(string sessionid)
        {
            if (AvTrace.OnlyOneProxy)
                CallProcedure.Invoke(typeof(Security.cAccessLog), "StopLogging", new object[] { sessionid });
            else
            {
                Security.cAccessLog obj = new Security.cAccessLog();
                obj.StopLogging(sessionid);
            }
        }
    }

	/// <summary>
	/// Proxies for file and directory operations on the side that runs the target; file names and
	/// paths are passed on without any checking here.
	/// </summary>
	public class cReadServerFile_Proxy
	{
		public static void DeleteFromDisk(string sFileName, string sPath)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "DeleteFromDisk", new object[]{sFileName, sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.DeleteFromDisk(sFileName, sPath);
			}
		}

		/// <summary>
		/// Takes one full file name, unlike DeleteFromDisk, which takes the name and path
		/// separately.
		/// </summary>
		public static void DeleteFromDiskFullFileName(string sFullFileName)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "DeleteFromDiskFullFileName", new object[]{sFullFileName});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.DeleteFromDiskFullFileName(sFullFileName);
			}
		}

		/// <summary>
		/// Uses a relative path, sRelPath, and always states createDirectory explicitly; it is a
		/// separate method name, not an overload of SaveToDisk.
		/// </summary>
		public static void SaveToDiskToNemazat(string sFileName, string sRelPath, byte[] buffer, bool createDirectory)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "SaveToDiskToNemazat", new object[]{sFileName, sRelPath, buffer, createDirectory});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.SaveToDiskToNemazat(sFileName, sRelPath, buffer, createDirectory);
			}
		}

		/// <summary>
		/// The three-argument overload leaves createDirectory out entirely, so the target's own
		/// three-parameter method decides what happens when the directory is missing.
		/// </summary>
		public static void SaveToDisk(string sFileName, string sPath, byte[] buffer)
		{
			// The buffer is placed in the array as a reference; on the local path the target
			// writes from the caller's own array, which is not copied.
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "SaveToDisk", new object[]{sFileName, sPath, buffer});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.SaveToDisk(sFileName, sPath, buffer);
			}
		}

		public static void SaveToDisk(string sFileName, string sPath, byte[] buffer, bool createDirectory)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "SaveToDisk", new object[]{sFileName, sPath, buffer, createDirectory});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.SaveToDisk(sFileName, sPath, buffer, createDirectory);
			}
		}

		public static byte[] ReadFile(string sFileName, string sPath)
		{
			if(AvTrace.OnlyOneProxy)
				return (byte[]) CallProcedure.Invoke( typeof(cReadServerFile), "ReadFile", new object[]{sFileName, sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				return obj.ReadFile(sFileName, sPath);
			}
		}

		/// <summary>
		/// The hash sits between the name and the path, so the array order here differs from the
		/// two-argument ReadFile; mixing up the order would send the path where the hash is
		/// expected.
		/// </summary>
		public static byte[] ReadFile(string sFileName, byte[] tmpHash, string sPath)
		{
			if(AvTrace.OnlyOneProxy)
				return (byte[]) CallProcedure.Invoke( typeof(cReadServerFile), "ReadFile", new object[]{sFileName, tmpHash, sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				return obj.ReadFile(sFileName, tmpHash, sPath);
			}
		}
    
        /// <summary>
        /// Takes only a name and returns a string built by the target; no path is passed.
        /// </summary>
        public static string FullNameDTD(string Name)
        {
            if (AvTrace.OnlyOneProxy)
                return (string)CallProcedure.Invoke(typeof(cReadServerFile), "FullNameDTD", new object[] { Name });
            else
            {
                cReadServerFile obj = new cReadServerFile();
                return obj.FullNameDTD(Name);
            }
        }
		/// <summary>
		/// The parameter is named for a report file, but it is passed on like any other file name
		/// together with its path.
		/// </summary>
		public static bool FileExists(string sRptName, string sPath)
		{
			// A bool result is unboxed here, so a null from Invoke throws NullReferenceException.
			if(AvTrace.OnlyOneProxy)
				return (bool) CallProcedure.Invoke( typeof(cReadServerFile), "FileExists", new object[]{sRptName, sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				return obj.FileExists(sRptName, sPath);
			}
		}

		public static bool DirectoryExists(string sPath)
		{
			if(AvTrace.OnlyOneProxy)
				return (bool) CallProcedure.Invoke( typeof(cReadServerFile), "DirectoryExists", new object[]{sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				return obj.DirectoryExists(sPath);
			}
		}

		/// <summary>
		/// Void: whether the directory already existed is not reported back.
		/// </summary>
		public static void DirectoryCreate(string sPath)
		{
			if(AvTrace.OnlyOneProxy)
				CallProcedure.Invoke( typeof(cReadServerFile), "DirectoryCreate", new object[]{sPath});
			else
			{
				cReadServerFile obj = new cReadServerFile();
				obj.DirectoryCreate(sPath);
			}
		}
	}

	/// <summary>
	/// Internal, because no access modifier is given. Subclasses SerializationBinder so that the
	/// assembly name from a serialized stream can be changed before the type is looked up.
	/// </summary>
	sealed class Version1ToVersion2DeserializationBinder : SerializationBinder
	{				
		public override Type BindToType( string assemblyName, string typeName )
		{
			Type typeToDeserialize = null;
			// FullName includes the assembly's name, version, culture and public key token, and
			// all of them take part in the comparison below.
			string asmName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

			// Ordinary string equality on the whole full name: a stream name that differs in any
			// part, such as the version or culture, fails this test and is used unchanged.
			if (assemblyName == asmName)
				assemblyName = CallProcedure.UpravitAssembly(assemblyName);

			// Builds an assembly-qualified name such as "TypeName, AssemblyFullName"; this
			// Type.GetType overload returns null instead of throwing when the type cannot be
			// found, so BindToType can return null.
			typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

			return typeToDeserialize;
		}
	}

}
