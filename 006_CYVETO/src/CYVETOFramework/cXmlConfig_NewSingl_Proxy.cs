/*
 * Wraps the methods of XMLConfig.cXmlConfig_NewSingl that take DataTables, Hashtables and DBGuid
 * IDs. Every static method reads AvTrace.OnlyOneProxy at call time. When it is true, the method
 * passes the target type, the method name and an object array of its arguments to
 * CallProcedure.Invoke and casts the result. When it is false, the method creates a new
 * cXmlConfig_NewSingl and calls the same method directly. Several names are overloaded, and on the
 * Invoke route only the count and runtime types of the array elements separate them.
 */
using System.Data;
using System.Collections;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework
{
	public class cXmlConfig_NewSingl_Proxy
	{
		public static DataTable VratNastaveniUzivatele(DBGuid sId, DBGuid cUzivatel_id)
		{
			if(AvTrace.OnlyOneProxy) {
				// sId comes first here and in most methods, but the three methods returning
				// NH_Bool_DataTable_String_Int_ExceptionCollection put it second to last. Each
				// array must therefore follow its own signature rather than a shared pattern.
				return (DataTable)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "VratNastaveniUzivatele", new object[]{sId, cUzivatel_id}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.VratNastaveniUzivatele(sId, cUzivatel_id);
			}
		}

		public static DataTable VratNastaveniDefaultUzivatele(DBGuid sId)
		{
			if(AvTrace.OnlyOneProxy) {
				return (DataTable)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "VratNastaveniDefaultUzivatele", new object[]{sId}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.VratNastaveniDefaultUzivatele(sId);
			}
		}

		public static void UlozNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni)
		{
			if(AvTrace.OnlyOneProxy) {
				// This is the two-argument UlozNastaveniUzivatele; the three-argument overload
				// below sends vlozene and zmenene separately under the same name.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "UlozNastaveniUzivatele", new object[]{sId, dtNastaveni});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.UlozNastaveniUzivatele(sId, dtNastaveni);
			}
		}

		public static void UlozNastaveniUzivatele(DBGuid sId, DataTable vlozene, DataTable zmenene)
		{
			if(AvTrace.OnlyOneProxy) {
				// vlozene precedes zmenene in the array, as in the parameters; both are
				// DataTables, so swapping them would still compile.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "UlozNastaveniUzivatele", new object[]{sId, vlozene, zmenene});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.UlozNastaveniUzivatele(sId, vlozene, zmenene);
			}
		}

		public static DataTable VratSeznamNastaveni(DBGuid sId, string cUzivatel_id, string FullNodePath)
		{
			if(AvTrace.OnlyOneProxy) {
				// cUzivatel_id is a string here, unlike the DBGuid taken by
				// VratNastaveniUzivatele, and it is passed through without conversion.
				return (DataTable)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "VratSeznamNastaveni", new object[]{sId, cUzivatel_id, FullNodePath}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.VratSeznamNastaveni(sId, cUzivatel_id, FullNodePath);
			}
		}

		public static DBGuid VratIDZaznamu(DBGuid sId, string cUzivatel_id, string pcname, string kod)
		{
			if(AvTrace.OnlyOneProxy) {
				// The array order is sId, cUzivatel_id, pcname, kod; the last three are all
				// strings, so the compiler does not check their order.
				return (DBGuid)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "VratIDZaznamu", new object[]{sId, cUzivatel_id, pcname, kod}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.VratIDZaznamu(sId, cUzivatel_id, pcname, kod);
			}
		}

		public static void SmazNastaveni(DBGuid sId, DataTable deleted)
		{
			if(AvTrace.OnlyOneProxy) {
				// This overload takes a DataTable, and the one below takes a DBGuid in the same
				// position. On the Invoke route, only the runtime type of the second array element
				// tells the two apart, and a null there carries no type.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, deleted});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.SmazNastaveni(sId, deleted);
			}
		}

		public static void SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id)
		{
			if(AvTrace.OnlyOneProxy) {
				// This call has the same name and argument count as the DataTable overload above;
				// here the second element is the boxed cUzivatel_id.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, cUzivatel_id});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.SmazNastaveni(sId, cUzivatel_id);
			}
		}

		public static DataTable SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id, string kod)
		{
			if(AvTrace.OnlyOneProxy) {
				// Of the three SmazNastaveni overloads, only this one returns a value: a DataTable
				// cast from the result.
				return (DataTable)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "SmazNastaveni", new object[]{sId, cUzivatel_id, kod}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.SmazNastaveni(sId, cUzivatel_id, kod);
			}
		}

		public static bool MaUzivatelNastaveni(DBGuid sId, DBGuid cUzivatel_id)
		{
			if(AvTrace.OnlyOneProxy) {
				// The bool cast unboxes the result, so the target must return a boxed bool.
				return (bool)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "MaUzivatelNastaveni", new object[]{sId, cUzivatel_id}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.MaUzivatelNastaveni(sId, cUzivatel_id);
			}
		}

		public static void NahradNastavUzivateleNastavJinehoUziv(DBGuid sId, DBGuid cUzivatel_id_zdroj, DBGuid cUzivatel_id_cil)
		{
			if(AvTrace.OnlyOneProxy) {
				// The source and target user IDs are both DBGuid, so only this code keeps zdroj
				// before cil in the array.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "NahradNastavUzivateleNastavJinehoUziv", new object[]{sId, cUzivatel_id_zdroj, cUzivatel_id_cil});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.NahradNastavUzivateleNastavJinehoUziv(sId, cUzivatel_id_zdroj, cUzivatel_id_cil);
			}
		}

		public static void NahradNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni, DBGuid cUzivatel_id)
		{
			if(AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "NahradNastaveniUzivatele", new object[]{sId, dtNastaveni, cUzivatel_id});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.NahradNastaveniUzivatele(sId, dtNastaveni, cUzivatel_id);
			}
		}

		public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniUzivateleUzivatelum(DBGuid cUzivatel_id_zdroj, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
		{
			if(AvTrace.OnlyOneProxy) {
				// ciloviUzivatele is a Hashtable handed over as is; exCollection travels as the
				// last array element, and the combined result type is cast from the returned
				// object.
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "NastaveniUzivateleUzivatelum", new object[]{cUzivatel_id_zdroj, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.NastaveniUzivateleUzivatelum(cUzivatel_id_zdroj, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}

		public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniZeSouboruUzivatelum(DataTable dtNastaveni, bool jdeOZmeny, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
		{
			if(AvTrace.OnlyOneProxy) {
				// This shares the trailing arguments of NastaveniUzivateleUzivatelum, from
				// ciloviUzivatele to exCollection, but it starts with dtNastaveni and the
				// jdeOZmeny flag instead of a source user ID.
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "NastaveniZeSouboruUzivatelum", new object[]{dtNastaveni, jdeOZmeny, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.NastaveniZeSouboruUzivatelum(dtNastaveni, jdeOZmeny, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}

		public static NH_Bool_DataTable_String_Int_ExceptionCollection ProvedKonkretniNastaveniUzivatelum(Hashtable nastaveniUser, Hashtable nastaveniUserMachine, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
		{
			if(AvTrace.OnlyOneProxy) {
				// Two Hashtables, nastaveniUser and nastaveniUserMachine, lead the array in that
				// order; because they share a type, the compiler would not catch a swap.
				return (NH_Bool_DataTable_String_Int_ExceptionCollection)(CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "ProvedKonkretniNastaveniUzivatelum", new object[]{nastaveniUser, nastaveniUserMachine, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection}));
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				return cXmlConfig_NewSingl.ProvedKonkretniNastaveniUzivatelum(nastaveniUser, nastaveniUserMachine, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, sId, exCollection);
			}
		}

		public static void PrevedStaryConfigDoDB(DBGuid sId)
		{
			if(AvTrace.OnlyOneProxy) {
				// Only sId is sent, and nothing is returned.
				CallProcedure.Invoke(typeof(XMLConfig.cXmlConfig_NewSingl), "PrevedStaryConfigDoDB", new object[]{sId});
			} else{
				XMLConfig.cXmlConfig_NewSingl cXmlConfig_NewSingl = new XMLConfig.cXmlConfig_NewSingl();
				cXmlConfig_NewSingl.PrevedStaryConfigDoDB(sId);
			}
		}

		/// <summary>
		/// This is a public parameterless constructor; every other member is static, so an instance
		/// carries no state and is not needed to call them.
		/// </summary>
		public cXmlConfig_NewSingl_Proxy()
		{
		}
	}
}
