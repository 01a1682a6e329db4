using System.Data;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IStateServer.
	/// </summary>
    public interface IStateServer
    {
        /// <summary>
        /// Returns one row of the named table by key.
        /// </summary>
        DataRow GetDataRow(string tableName, object klic);
    }
}
