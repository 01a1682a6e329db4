/*
 * Describes a custom data source for a filter field as a set of independent settings (data view,
 * key, display and detail columns, data set and public names, allowed and preselected operators, a
 * value to prefill) that other code reads through ISourceProFiltry. VyplneneHodnoty is a separate
 * store of filled-in filter values keyed by a uid string.
 */
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Interfaces
{
	/// <summary>A class that represents a custom source for data in a filter</summary>
	public class OISourceProFiltry : ISourceProFiltry
	{
		private DataView dataProCiselnik;
		private bool multiselect, useTempTable, newWindow;
		private string keyField, displayField, detailField;
		/// <summary>
		/// Arrays are stored and returned as the same reference the caller set, so changing an
		/// element after assignment is visible through the property.
		/// </summary>
		private string[] dataSetNames, publicNames;
		private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;
		private string guidProXML;

        /// <summary>
        /// Allowed operators, the operator to preselect and the value to prefill are kept only as
        /// given; nothing here checks that the preselected operator is among the allowed ones.
        /// </summary>
        private string[] povoleneOperatory;
        private string prednastavitOperator;
        private string hodnotaKPredvyplneni;

		///<summary></summary>
		public DataView DataProCiselnik
		{
			get{return dataProCiselnik;}
			set{dataProCiselnik = value;}
		}
		///<summary></summary>
		public bool Multiselect
		{
			get{return multiselect;}
			set{multiselect = value;}
		}
		///<summary></summary>
		public bool UseTempTable
		{
			get{return useTempTable;}
			set{useTempTable = value;}
		}
		///<summary></summary>
		public bool NewWindow
		{
			get{return newWindow;}
			set{newWindow = value;}
		}
		///<summary></summary>
		public string KeyField
		{
			get{return keyField;}
			set{keyField = value;}
		}
		///<summary></summary>
		public string DisplayField
		{
			get{return displayField;}
			set{displayField = value;}
		}
		///<summary></summary>
		public string DetailField
		{
			get{return detailField;}
			set{detailField = value;}
		}
		///<summary></summary>
		public string[] DataSetNames
		{
			get{return dataSetNames;}
			set{dataSetNames = value;}
		}
		///<summary></summary>
		public string[] PublicNames
		{
			get{return publicNames;}
			set{publicNames = value;}
		}
		///<summary></summary>
		public CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
		{
			get{return definiceSestavy;}
			set{definiceSestavy = value;}
		}

		///<summary></summary>
		public string GuidProXML
		{
			get{return guidProXML;}
			set{guidProXML = value;}
		}

        ///<summary></summary>
        public VyplneneHodnoty ObjektVyplneneHodnoty
        {
            get { return null; }
            set { }
        }

        public string[] PovoleneOperatory
        {
            get { return povoleneOperatory; }
            set { povoleneOperatory = value; }
        }

        public string PrednastavitOperator
        {
            get { return  prednastavitOperator; }
            set { prednastavitOperator = value; }
        }


        public string HodnotaKPredvyplneni
        {
            get { return hodnotaKPredvyplneni; }
            set { hodnotaKPredvyplneni = value; }
        }

        ///<summary></summary>
        public void ZpracujZmenuPriZadani()
        {
        }
	}

    public class VyplneneHodnoty
    {
        /// <summary>
        /// Non-generic Hashtable keyed by uid with untyped object values; a null uid makes Add or
        /// the indexer throw ArgumentNullException.
        /// </summary>
        private System.Collections.Hashtable hodnotyFiltru;

        public VyplneneHodnoty()
        {
            hodnotyFiltru = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Removing an existing uid first makes a repeated uid replace the old value instead of
        /// making Hashtable.Add throw ArgumentException.
        /// </summary>
        public void PridejHodnotuFiltru(string uid, object hodnota)
        {
            if (hodnotyFiltru.ContainsKey(uid))
            {
                hodnotyFiltru.Remove(uid);
            }
            hodnotyFiltru.Add(uid, hodnota);
        }

        public object this[string key]
        {
            get
            {
                // A uid that was never added yields null rather than an exception.
                return hodnotyFiltru[key];
            }
            set
            {
                // Adds the key or overwrites it, the same end result as PridejHodnotuFiltru.
                hodnotyFiltru[key] = value;
            }
        }
    }

}
