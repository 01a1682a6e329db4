/*
 * Adds no behaviour to its generated base; it only carries the MDANameAttribute name and passes
 * construction to the base.
 */
using System.Windows;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyZavaznostZavaznyParametr")] 
	public class CiselnikRSPKodyZavaznostZavaznyParametr : CiselnikRSPKodyZavaznostZavaznyParametrGen 
	{
		public CiselnikRSPKodyZavaznostZavaznyParametr() : base()
		{
		}
	}
}
