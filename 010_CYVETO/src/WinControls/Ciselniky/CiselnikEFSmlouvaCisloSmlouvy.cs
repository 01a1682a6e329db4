/*
 * Adds two optional equality filters, on dodavatel and kodProjektu, on top of the base row filter.
 * Changing either one clears Key and, when a data view exists and the new value is not null,
 * applies VratRowFilter to it again.
 */
using System;
using System.Windows;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
	[CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikEFSmlouvaCisloSmlouvy")] 
	public class CiselnikEFSmlouvaCisloSmlouvy : CiselnikEFSmlouvaCisloSmlouvyGen 
	{
		public CiselnikEFSmlouvaCisloSmlouvy()
		{
		}

		string dodavatel="", kodProjektu="";

		[System.ComponentModel.DefaultValue("")]
		public string FiltrDodavatel
		{
			set
			{
				// Only a changed value clears Key and refilters. A null is stored but not pushed
				// to the view.
				if(value!=dodavatel)
				{
					dodavatel=value; 
					this.Key="";
					if(dodavatel!=null && this.CurrentDataView!=null)
						this.CurrentDataView.RowFilter=this.VratRowFilter();
				}
			}
		}
		
		[System.ComponentModel.DefaultValue("")]
		public string FiltrKodProjektu
		{
			set
			{
				if(value!=kodProjektu)
				{
					kodProjektu=value; 
					this.Key="";
					if(kodProjektu!=null && this.CurrentDataView!=null)
						this.CurrentDataView.RowFilter=this.VratRowFilter();
				}
			}
		}

		/// <summary>
		/// Joins the base filter and each non-empty filter with and, doubling single quotes.
		/// Example: with an empty base and kodProjektu A'B, the result is " kodProjektu='A''B' ".
		/// </summary>
		public override string VratRowFilter()
		{
			string rf=base.VratRowFilter();
			if(!string.IsNullOrEmpty(kodProjektu))
			{
				if(rf!=null && rf.Length>0 ) rf+= " and ";
				rf+=string.Format(" kodProjektu='{0}' ",kodProjektu.Replace("'","''"));
			}
			if(!string.IsNullOrEmpty(dodavatel))
			{
				if(rf!=null && rf.Length>0 ) rf+= " and ";
				rf+=string.Format(" dodavatel='{0}' ",dodavatel.Replace("'","''"));
			}
			return rf;
		}
	}
}
