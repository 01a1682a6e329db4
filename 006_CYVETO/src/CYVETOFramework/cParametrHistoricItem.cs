using System;

namespace CYVETO.CYVETOFramework
{
  /// <summary>
  /// Záznam historie změn parametru (cParametr); ukládá se do obecné tabulky historie.
  /// </summary>
  [Serializable]
  public class cParametrHistoricItem : SmallHistoricItem
  {
    public cParametrHistoricItem(DBGuid sId, string sQLObjectName)
      : base(sId, sQLObjectName)
    {
    }
  }
}
