/*
 * ParametryProAgendu holds an id, a where text and extra parameters as a Hashtable, and Marge
 * merges two Hashtables into a new one.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.Sys;


using CYVETO.CYVETOFramework.CYVETODataCommunicationTypes;
namespace CYVETO.CYVETOFramework
{
	public class ParametryProAgendu
	{
		private string id;
		private string where;
		private Hashtable additionalParms;

		public ParametryProAgendu()
		{
		}

		public string ID 
		{
			get {return id;} 
			set {id = value;} 
		}
		public string Where 
		{
			get {return where;} 
			set {where = value;} 
		}

		public System.Collections.Hashtable AdditionalParms 
		{
			get {return additionalParms;} 
			set {additionalParms = value;} 
		}

		/// <summary>
		/// Works on a shallow clone of dest, so dest is unchanged, and values from source win.
		/// Source {a:1} merged into dest {a:0, b:2} gives {a:1, b:2}. Every source key must be a
		/// string, or the foreach cast throws.
		/// </summary>
		public static Hashtable Marge(Hashtable source, Hashtable dest)
		{
			Hashtable tRet = (Hashtable) dest.Clone();

			foreach (string k in source.Keys)
			{
				if (tRet.Contains(k))
				{
					tRet[k]=source[k];
				}
				else
				{
					tRet.Add(k, source[k]);
				}
			}
			
			return tRet;
		}

	}
}
