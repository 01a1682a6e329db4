using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Exceptions;




namespace CYVETO.CYVETOFramework.Excel
{
	/// <summary>
	/// Rows are keyed by zero-based index and may be sparse; a missing row or cell reads as an
	/// empty cell instead of throwing.
	/// </summary>
	[Serializable]
    public class CYVETOCellCollection
	{




		public Dictionary<int, CYVETORow> Rows
		{
			set { rows = (Dictionary<int, CYVETORow>)value; }
			get { return this.rows; }
		}

		private Dictionary<int, CYVETORow> rows = new Dictionary<int, CYVETORow>();
        






		public CYVETOCellCollection()
		{ 

		}


    /// <summary>
    /// Vrací počet řádků v kolekci
    /// </summary>
    /// <returns></returns>
    public int RowCount
    {
      get
      {
        // Counts up to the highest key, not the number of entries: rows keyed 0 and 5 give 6. The
        // result depends on what MaxDictionaryKey returns for an empty dictionary.
        return CYVETOExcelTool.MaxDictionaryKey(Rows.GetEnumerator())+1;
      }
		}





		/// <summary>
    /// Vrací počet sloupců v kolekci,
    /// předpokládá, že počet sloupců v kolekci je všude stejný
    /// </summary>
		/// <returns></returns>
    public int ColumnCount
    {
      get
      {
        if(Rows.Count>0)
          return CYVETOExcelTool.MaxColumnInCellcollection(this);
        else
          return 0;
      }
		}





		/// <summary>
    /// Vrací nejnižší index vnejakém řádku v kolekci
    /// </summary>
		/// <returns></returns>
    public int MinRowIndex
    {
      get
      {
        // Reads the lowest existing row key, so it need not be 0 after rows were removed or only
        // high rows were set.
        return CYVETOExcelTool.MinDictionaryKey(Rows.GetEnumerator());
      }
    }





    /// <summary>
    /// Vrací nejnižší index v nějakém sloupci v kolekci,
    /// předpokládá, že nejnižší index sloupce v tabulce je stejný pro všechny řádky
    /// </summary>
    /// <returns></returns>
    public int MinColumnIndex
    {
      get
      {
        if(Rows.Count>0)
          return CYVETOExcelTool.MinDictionaryKey(((CYVETORow)(Rows[MinRowIndex])).Cells.GetEnumerator());
        else
          return 0;
      }
		}





		/// <summary>
    /// Vrací část kolekce určenou stringem ve tvaru, např. "A1:B5".
		/// </summary>
		public CYVETOCellCollection this[string cell1, string cell2]
    {
      get
      {
        //zjistím souřadnice cell1 a cell2
				int radek1=CYVETOExcelTool.GetRowFromExcelPosition(cell1);
				// Excel positions are one-based; the -1 in the loops below turns them into the
				// zero-based keys used by Rows.
				int sloupec1=CYVETOExcelTool.NumberColumnFromExcelPosition(cell1);
				int radek2=CYVETOExcelTool.GetRowFromExcelPosition(cell2);
				int sloupec2=CYVETOExcelTool.NumberColumnFromExcelPosition(cell2);

				//zjistím kolik je mezi nimi řádků a sloupců
				int pocetRadku=Math.Abs(radek2-radek1);
				// The absolute difference plus the inclusive loop bound gives the span: "A1:B5"
				// yields 5 rows by 2 columns.
				int pocetSloupcu=Math.Abs(sloupec2-sloupec1);

        CYVETOCellCollection result = new CYVETOCellCollection();
        
        //v cyklu vytvořím novou kolekci s hodnotami ze self
        for(int i=0;i<=pocetRadku;i++)
        {
          // The loops start at cell1, so if cell2 is above or left of cell1 the range runs past
          // cell1 instead of back to cell2.
          CYVETORow radek=new CYVETORow();
          for(int j=0;j<=pocetSloupcu;j++)
          {
            // Reading goes through this[int,int], so gaps come back as new empty cells and the
            // source gains no new rows.
            radek.Cells.Add(j, this[(radek1-1+i),(sloupec1-1+j)]);
          }
          // The result is re-based to start at 0,0 whatever the source position was.
          result.Rows.Add(i, radek);
        }
      
        //vrátím vysledek
        return result;
      }
      set
      {
        //zjistím souřadnice cell1 a cell2
				int radek1=CYVETOExcelTool.GetRowFromExcelPosition(cell1);
				int sloupec1=CYVETOExcelTool.NumberColumnFromExcelPosition(cell1);
				int radek2=CYVETOExcelTool.GetRowFromExcelPosition(cell2);
				int sloupec2=CYVETOExcelTool.NumberColumnFromExcelPosition(cell2);

				//zjistím kolik je mezi nimi řádků a sloupců
				int pocetRadku=Math.Abs(radek2-radek1);
				int pocetSloupcu=Math.Abs(sloupec2-sloupec1);

        //v cyklu nastavím hodnoty do self
        for(int i=0;i<=pocetRadku;i++)
        {
          for(int j=0;j<=pocetSloupcu;j++)
          {
            // The value collection must hold the same 0,0-based shape; value[i,j] returns an empty
            // cell where it has none.
            this[(radek1-1+i),(sloupec1-1+j)]=value[i,j];
          }
        }
      }
    }

    /// <summary>
    /// vrací objekt CYVETORow pokud index existuje nebo vytvoří novy pro zadany nonexistujici
    /// </summary>
    /// <param name="row">cislo radku</param>
    /// <returns></returns>
		public CYVETORow GetRow(int row)
		{
        if (!Rows.ContainsKey(row))
        {
          // Creates and stores the row on first access, so even read access through this[int]
          // grows Rows and raises RowCount.
          Rows[row] = new CYVETORow();
        }

        return Rows[row];
        
    }

    
    /// <summary>
    /// Vraci radek v kolekci
    /// </summary>
    public CYVETORow this[int row]
    {
      get
      {
        return GetRow(row);
      }
    }

    /// <summary>
    /// Pro nastavování hodnot buněk excelovým zápisem
    /// </summary>
    public CYVETOCell this[string cell]
    {
      set
      {
      //pro převod  vypočítám index pro kolekci ze stringu, kde je uložena pozice v excelovské sadě A1 atd.
      int posRow=CYVETOExcelTool.GetRowFromExcelPosition(cell)-1;
      // Converts from the one-based Excel form to zero-based keys: "B3" becomes row 2, column 1.
      int posColumn=CYVETOExcelTool.NumberColumnFromExcelPosition(cell)-1;

      this[posRow,posColumn]=value;
      }
      get
      {
      //pro převod  vypočítám index pro kolekci ze stringu, kde je uložena pozice v excelovské sadě A1 atd.
      int posRow=CYVETOExcelTool.GetRowFromExcelPosition(cell)-1;
      int posColumn=CYVETOExcelTool.NumberColumnFromExcelPosition(cell)-1;

      return this[posRow,posColumn];
      }
    }
    /// <summary>
    /// Pro nastavování hodnot buněk pomocí indexu v kolekci
    /// </summary>
    public CYVETOCell this[int row, int column]
    {
      get
      {
          // Getting never adds a row; only the setter goes through GetRow and creates one.
          if (Rows.ContainsKey(row))
              return (CYVETOCell)((CYVETORow)Rows[row]).GetCell(column);
          else
              return new CYVETOCell("");
            
      }
        
      set
      {
        GetRow(row).SetCell(column,value);
      }
    }


    /// <summary>
		/// Vrací výřez z kolekce v podobě pole.
    /// </summary>
    public CYVETOCell[,] GetArray()
    {
      //vytvořím pole
      CYVETOCell[,] result = new CYVETOCell[this.RowCount,this.ColumnCount];

      //doplním prvky pole
      for(int i=0;i<this.RowCount;i++)
      {
        for(int j=0;j<this.ColumnCount;j++)
        {
          // Sizes come from the highest keys, so holes in a sparse collection appear as empty
          // cells in the array.
          result[i,j]=this[i,j];
        }
      }
      
      //vrátím pole
      return result;
    }









    /// <summary>
		/// Vrací enumerator pro sebe sama.
		/// </summary>
		/// <returns>Enumerator.</returns>
    public IDictionaryEnumerator GetEnumerator()
    {
			return Rows.GetEnumerator();
		}




		
		public CYVETOCellCollection SetAll(CYVETOCell cell)
		{
			// Covers only 0..RowCount-1 by 0..ColumnCount-1, so rows and columns past the current
			// maximum are left untouched.
			for(int i=0;i<this.RowCount;i++)
			{
				for(int j=0;j<this.ColumnCount;j++)
				{
					// Each cell gets its own clone so a later change to one cell does not show up
					// in the others.
					this[i,j] = cell.Clone();
				}
			}
			return this;
		}
	}
}
