/*
 * Abstract base for collections whose items sit in the public arstring array and are walked with
 * foreach. LoadDataset fetches one table through cBaseDataCommunication.VratTabulkuZSQL and passes
 * the Where text as the "where" parameter. The object serves as its own enumerator, so every
 * enumeration shares the single cursor field.
 */
using CYVETO.CYVETOFramework;
using System.Collections;
using System;
namespace CYVETO.LanbeVan.SpisovaSluzba
{
   [Serializable]
   public abstract class cAVCollection : SmallBaseObject, IEnumerator
   {
      private string where;
      public Object[] arstring;
      /// <summary>
      /// Cursor into arstring; -1 means before the first item.
      /// </summary>
      private int i = -1;

      
      #region SmallBaseObject
      public cAVCollection(CYVETOFramework.DBGuid sId)
         : base(sId)
      { }
      #endregion

      public override string SQLObjectName
      {
         get { return ""; }
      }

      public string Where
      {
         get { return where; }
         set { where = value; }
      }

      #region BaseObject Members

      public override Hashtable GetAdditionalParams()
      {
         return new Hashtable() { { "where", where } };
      }

      public override void ServerLoad(string Guid)
      {
      }
      
      protected override Sys.Data.DataSetMain LoadDataset(string uid)
      {
         return new Sys.Data.DataSetMain() { Tables = { CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, SQLObjectName, SessionId, null, this.GetAdditionalParams()) } };

      }

      #endregion

      #region IEnumerable Members

      /// <summary>
      /// foreach binds to this public method by pattern; resetting the cursor here lets each new
      /// loop start from the first item.
      /// </summary>
      public IEnumerator GetEnumerator()
      {
         i = -1;
         return this;
      }

      #endregion

      #region IEnumerator Members

      public bool MoveNext()
      {
         i++;
         // With three items, MoveNext returns true for i = 0, 1 and 2 and false at 3; arstring
         // must be set first.
         if (i >= arstring.Length) return false;
         else return true;
      }

      public override void Reset()
      {
         i = -1;
      }

      public object Current
      {
         get { return arstring[i]; }
      }

      #endregion
   }
}
