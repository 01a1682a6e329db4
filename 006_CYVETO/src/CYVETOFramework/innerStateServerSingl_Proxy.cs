/*
 * Forwards operations on named tables and semaphores to CYVETO.Sys.innerStateServerSingl.
 * AvTrace.OnlyOneProxy decides, per call, between CallProcedure.Invoke with the method name and an
 * argument array and a direct call on a new instance. Rows travel as DataSet objects, keyed by a
 * table name and an object key. They are read with GetDataRow or GetDataTableCopy and written with
 * InsertUpdateDataRow or SetValue. The static import of CYVETO.Sys.StateServer brings its nested
 * members into scope for this file.
 */
using CYVETO.Sys;
using static CYVETO.Sys.StateServer;

namespace CYVETO.CYVETOFramework
{
	
	/// <summary>
	/// Static facade over CYVETO.Sys.innerStateServerSingl for the shared tables and semaphores.
	/// The local path creates a new instance per call, so shared state has to be static in the
	/// target for both routes to see the same data.
	/// </summary>
	public class innerStateServerSingl_Proxy
	{
		 /// <summary>
		 /// Only the table name is passed; nothing comes back to confirm the result.
		 /// </summary>
		 public static void InitializeTable(string tableName)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "InitializeTable", new object[]{tableName}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				tmp.InitializeTable(tableName);
			}
		}
		/// <summary>
		/// Shares the name GetDataRow with the three-argument overload below. On the Invoke route
		/// only the argument count, two here, separates them.
		/// </summary>
		public static System.Data.DataSet GetDataRow(string tableName, object klic)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (System.Data.DataSet) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "GetDataRow", new object[]{tableName, klic}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (System.Data.DataSet) tmp.GetDataRow(tableName, klic);
			}
		}
		/// <summary>
		/// new_row is boxed as a bool third element, and that element alone distinguishes this
		/// overload when it is resolved by name.
		/// </summary>
		public static System.Data.DataSet GetDataRow(string tableName, object klic, bool new_row)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (System.Data.DataSet) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "GetDataRow", new object[]{tableName, klic, new_row}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (System.Data.DataSet) tmp.GetDataRow(tableName, klic, new_row);
			}
		}
		/// <summary>
		/// Arguments go in the order tableName, columnName, klic, value. klic and value are both
		/// typed object, so the compiler will not catch them being swapped.
		/// </summary>
		public static void SetValue(string tableName, string columnName, object klic, object value)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "SetValue", new object[]{tableName, columnName, klic, value}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				tmp.SetValue(tableName, columnName, klic, value);
			}
		}
		 /// <summary>
		 /// The whole DataSet is handed over with the table name; the proxy does not look at its
		 /// rows.
		 /// </summary>
		 public static void InsertUpdateDataRow(string tableName, System.Data.DataSet ds)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "InsertUpdateDataRow", new object[]{tableName, ds}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				tmp.InsertUpdateDataRow(tableName, ds);
			}
		}
		/// <summary>
		/// The key is typed object, so any value compiles here, including a DBGuid like the one
		/// GetDeletedUser takes.
		/// </summary>
		public static void DeleteDataRow(string tableName, object _id)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "DeleteDataRow", new object[]{tableName, _id}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				tmp.DeleteDataRow(tableName, _id);
			}
		}
		/// <summary>
		/// Takes a DBGuid, whereas DeleteDataRow takes its key as object, so this lookup accepts
		/// only DBGuid ids.
		/// </summary>
		public static CYVETO.Sys.DeletedUserInfo GetDeletedUser(DBGuid _id)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (CYVETO.Sys.DeletedUserInfo) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "GetDeletedUser", new object[]{_id}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (CYVETO.Sys.DeletedUserInfo) tmp.GetDeletedUser(_id);
			}
		}
		/// <summary>
		/// Returns the DataSet the target produces for the named table, cast as is.
		/// </summary>
		public static System.Data.DataSet GetDataTableCopy(string tableName)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (System.Data.DataSet) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "GetDataTableCopy", new object[]{tableName}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (System.Data.DataSet) tmp.GetDataTableCopy(tableName);
			}
		}
		/// <summary>
		/// Passes an empty argument array because the target method takes no parameters.
		/// </summary>
		public static void DeletAllTables()
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "DeletAllTables", new object[]{}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				tmp.DeletAllTables();
			}
		}
		/// <summary>
		/// state and currenState are both SemaforState values and sit next to each other in the
		/// array, so swapping them still compiles on both routes. The bool result is unboxed and
		/// throws NullReferenceException if Invoke returns null.
		/// </summary>
		public static bool NastavSemafor(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, System.TimeSpan lifetime, string note)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (bool) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "NastavSemafor", new object[]{key, state, currenState, lifetime, note}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (bool) tmp.NastavSemafor(key, state, currenState, lifetime, note);
			}
		}
		/// <summary>
		/// Takes the same five arguments as NastavSemafor, in the same order, but returns a
		/// SemaforState rather than a bool.
		/// </summary>
		public static CYVETO.Sys.StateServer.SemaforState NastavSemaforVizPuvodni(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, System.TimeSpan lifetime, string note)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (CYVETO.Sys.StateServer.SemaforState) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "NastavSemaforVizPuvodni", new object[]{key, state, currenState, lifetime, note}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (CYVETO.Sys.StateServer.SemaforState) tmp.NastavSemaforVizPuvodni(key, state, currenState, lifetime, note);
			}
		}
		/// <summary>
		/// Passes only the key and returns the target's SemaforResult cast to that type.
		/// </summary>
		public static CYVETO.Sys.StateServer.SemaforResult ZjistiSemafor(CYVETO.Sys.StateServer.SemaforKey key)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (CYVETO.Sys.StateServer.SemaforResult) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "ZjistiSemafor", new object[]{key}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (CYVETO.Sys.StateServer.SemaforResult) tmp.ZjistiSemafor(key);
			}
		}
		/// <summary>
		/// retezec is the only argument, and the returned string passes through the cast, null
		/// included.
		/// </summary>
		public static string TestRychlosti(string retezec)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (string) CallProcedure.Invoke(typeof(CYVETO.Sys.innerStateServerSingl), "TestRychlosti", new object[]{retezec}) ;
			}
			else
			{
				CYVETO.Sys.innerStateServerSingl tmp = new CYVETO.Sys.innerStateServerSingl();
				return (string) tmp.TestRychlosti(retezec);
			}
		}
	}
}
