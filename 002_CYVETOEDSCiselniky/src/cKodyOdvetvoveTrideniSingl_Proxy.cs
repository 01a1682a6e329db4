using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Metody pro manipulaci se systémovou klasifikací odvětvových dopravních služeb.
	/// </summary>
	public class cKodyOdvetvoveTrideniSingl_Proxy
	{

		/// <summary>
		/// Uloží odvětvové třidění s automatickým převodem kódu a úrovně podle vazby nadřízenosti.
		/// </summary>
		/// <param name="cKodyOdvetvoveTrideni">Objekt odvětvového třídení</param>
		/// <param name="kod">Kód objektu</param>
		/// <param name="platnostOd">Platnost objektu od.</param>
		/// <param name="platnostDo">Platnost objektu do.</param>
		/// <returns></returns>
		public static string UlozOdvetvoveTrideni(cKodyOdvetvoveTrideni cKodyOdvetvoveTrideni, DBString kod, DBDateTime platnostOd, DBDateTime platnostDo)
		{
			// With OnlyOneProxy set, the call is routed through CallProcedure, matched by method
			// name, so the name strings must stay in line with the method names of
			// cKodyOdvetvoveTrideniSingl.
			if(AvTrace.OnlyOneProxy) return (string)CallProcedure.Invoke(typeof(cKodyOdvetvoveTrideniSingl), "UlozOdvetvoveTrideni", new object[]{cKodyOdvetvoveTrideni, kod, platnostOd, platnostDo});
			// Otherwise the same logic runs in-process on a new instance.
			cKodyOdvetvoveTrideniSingl kodyOdvetvoveTrideniSingl = new cKodyOdvetvoveTrideniSingl();
			return kodyOdvetvoveTrideniSingl.UlozOdvetvoveTrideni(cKodyOdvetvoveTrideni, kod, platnostOd, platnostDo);
		}

		/// <summary>
		/// The string arguments are passed on unchanged; their meaning is set by
		/// cKodyOdvetvoveTrideniSingl.Copy.
		/// </summary>
		public static void Copy(DBGuid sId, string typObjektu, string rokOld, string rokNew)
		{
			if(AvTrace.OnlyOneProxy) { CallProcedure.Invoke(typeof(cKodyOdvetvoveTrideniSingl), "Copy", new object[]{sId, typObjektu, rokOld, rokNew}); return; }
			cKodyOdvetvoveTrideniSingl kodyOdvetvoveTrideniSingl = new cKodyOdvetvoveTrideniSingl();
			kodyOdvetvoveTrideniSingl.Copy(sId, typObjektu, rokOld, rokNew);
		}
	}
}
