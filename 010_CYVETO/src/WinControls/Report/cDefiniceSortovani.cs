/*
 * An identifier plus two string arrays, Names and ColumnNames. The arrays are stored and returned
 * by reference, so changes to them are seen by every holder.
 */
namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Summary description for cDefiniceSortovani.
	/// </summary>
	public class cDefiniceSortovani
	{
		public cDefiniceSortovani()
		{
			
		}

		private string uid;
		private string[] names;
		private string[] columnNames;

		
		public string UID
		{
			get
			{
				return this.uid;
			}
			set
			{
				this.uid = value;
			}
		}	
		public string[] Names
		{
			get
			{
				return this.names;
			}
			set
			{
				this.names = value;
			}
		}	
		public string[] ColumnNames
		{
			get
			{
				return this.columnNames;
			}
			set
			{
				this.columnNames = value;
			}
		}			
	}
}
