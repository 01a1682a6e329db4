using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

// Rozhrani ciselniku
namespace CYVETO.CYVETOFramework {
  /// <summary>
  /// Aplikacni vrstva cache systemovych cislu verzi.
  /// </summary>
  public class CiselnikCacheCislaVerziServer : cBaseForSingltOn {
    #region ClassVariable
    private static CiselnikCacheCislaVerziServer instance;
    private DataView seznamObjektu;
    #endregion

    #region Konstruktor
    private CiselnikCacheCislaVerziServer() {
      vytvorSeznamObjektu();
    }
    #endregion

    #region Instance
    /// <summary>
    /// Instance teto tridy
    /// </summary>
    public static CiselnikCacheCislaVerziServer Instance {
      get {
        if (instance == null) {
          lock (typeof(CiselnikCacheCislaVerziServer)) {
            if (instance == null) {
              instance = new CiselnikCacheCislaVerziServer();
            }
          }
        }
        return instance;
      }
    }
    #endregion

    #region VeřejnéMetody
    /// <summary>
    /// Vrati pocet zaznamu v tabulce s verzemi. 
    /// Pokud je null seznamObjektu tak vrati 0.
    /// </summary>
    /// <returns>Vrati pocet zaznamu v tabulce s verzemi.</returns>
    public int VratPocetZaznamuVTabulce() {
      int pocetZaznamu = 0;

      if (Instance.seznamObjektu != null) {
        pocetZaznamu = Instance.seznamObjektu.Count;
      }
      return pocetZaznamu;
    }

    /// <summary>
    /// Zmeni verzi objektu.
    /// </summary>
    /// <param name="objektID">ID objektu.</param>
    public void ZmenVerzi(string objektID) {
      zmenVerzi(objektID);
    }

    /// <summary>
    /// Zmeni vsechny verze systemovych ciselniku.
    /// </summary>
    public void ZmenVsechnyVerze() {
      zmenVsechnyVerze();
    }

    /// <summary>
    /// Zmeni vsechny verze systemovych ciselniku.
    /// </summary>
    private void zmenVsechnyVerze() {
      lock (seznamObjektu) {
        foreach (DataRowView drw in seznamObjektu) {
          drw["verze"] = (int)drw["verze"] + 1;
        }
      }
    } 

    /// <summary>
    /// Vrati verzi objektu v cache.
    /// </summary>
    /// <param name="objektID">ID objektu.</param>
    /// <returns>Verze objektu.</returns>
    public int VratVerzi(string objektID) {
      return vratVerzi(objektID);
    }

    /// <summary>
    /// Vrati seznam objektu a aktualni verzi jejich definice pokud se posledni kontrolni soucet lisi.
    /// </summary>
    /// <param name="posledniKontrolniSoucet">Posledni kontrolni soucet kousku verzi.</param>
    /// <returns>Seznam obsahujici jen nove objekty, u kterych se zmenil historie a jejich verze.</returns>
    public DataTable GetSeznamObjektu(int posledniKontrolniSoucet) {
      DataTable seznam = null;
      int kontrolniSoucet = 0;

      lock (seznamObjektu) {
        foreach (DataRowView drw in seznamObjektu) {
          kontrolniSoucet += (int)drw["verze"];
        }

        if (posledniKontrolniSoucet != kontrolniSoucet) {
          seznam = seznamObjektu.Table.Copy();
        }
      }

      return seznam;
    }
    #endregion

    #region PrivateMetody
    /// <summary>
    /// Vytvori seznam objektu, pokud jeste neni vytvoren.
    /// </summary>
    private void vytvorSeznamObjektu() {
      if (seznamObjektu == null) {
        lock (this) {
          if (seznamObjektu == null) {
            DataTable seznamObjektuTbl = new DataTable();
            seznamObjektuTbl.Columns.Add("objektID");
            seznamObjektuTbl.Columns.Add("verze", typeof(int));

            seznamObjektu = new DataView(seznamObjektuTbl);
            seznamObjektu.Sort = "objektID";
          }
        }
      }
    }

    /// <summary>
    /// Zmeni verzi objektu.
    /// </summary>
    /// <param name="objektID">ID objektu.</param>
    public void zmenVerzi(string objektID) {
      int index;
      DataRow dataRow;

      lock (seznamObjektu) {
        index = seznamObjektu.Find(objektID);

        if (index == -1) {
          dataRow = seznamObjektu.Table.NewRow();
          dataRow["objektID"] = objektID;
          dataRow["verze"] = 1;
          seznamObjektu.Table.Rows.Add(dataRow);
        } else {
          seznamObjektu[index]["verze"] = Convert.ToInt32(seznamObjektu[index]["verze"]) + 1;
        }

        // bez AcceptChanges se nezmeni kontrolni soucet verzi
        seznamObjektu.Table.AcceptChanges();
      }
    }

    /// <summary>
    /// Vrati verzi objektu v cache.
    /// </summary>
    /// <param name="objektID">ID objektu.</param>
    /// <returns>Verze objektu.</returns>
    public int vratVerzi(string objektID) {
      int verze = 1;
      int index;

      lock (seznamObjektu) {
        index = seznamObjektu.Find(objektID);

        if (index == -1) {
          zmenVerzi(objektID);
        } else {
          verze = Convert.ToInt32(seznamObjektu[index]["verze"]);
        }
      }

      return verze;
    } 
    #endregion
  }
}
