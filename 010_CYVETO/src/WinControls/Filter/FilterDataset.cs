/*
 * In-memory schema for filter definitions: lists keyed by appPath, their filterable columns,
 * control types, operators, the operators allowed per control type, saved criteria, their
 * conditions, and sets of values for conditions. The constructor creates the eight typed tables,
 * adds them to the DataSet, links them with foreign keys and then loads the three lookup tables
 * from the server. Every table gets a Guid primary key "id" through AddId. Composite unique
 * constraints prevent duplicate rows within each owning parent.
 */
using System;
using System.Data;

namespace CYVETO.WinControls.Filter
{
	public class FilterDataset:DataSet
	{
		public CAvSeznamSCudly _CAvSeznamSCudly;
		public CColumn _CColumn;
		public CControlType _CControlType;
		public CCriteria _CCriteria;
		public CCriteriaCondition _CCriteriaCondition;
		public CControlTypeOperator _CControlTypeOperator;
		public CMnozina _CMnozina;
		public COperator _COperator;

		public FilterDataset()
		{
			this._CAvSeznamSCudly = new CAvSeznamSCudly();
			this._CColumn = new CColumn();
			this._CControlType = new CControlType();
			this._COperator = new COperator();
			this._CControlTypeOperator = new CControlTypeOperator();
			this._CCriteria = new CCriteria();
			this._CCriteriaCondition = new CCriteriaCondition();
			this._CMnozina = new CMnozina();
			// Constraints are only added after all tables belong to this DataSet.
			this.Tables.AddRange(new DataTable[]{this._CAvSeznamSCudly,this._CColumn,this._CControlType,this._COperator,this._CControlTypeOperator,this._CCriteria,this._CCriteriaCondition,this._CMnozina});
			
			this.setConstraints();
			this.FillCounters();
		}

		/// <summary>
		/// Loads only the lookup tables. Control types and operators are loaded before the pair
		/// table that references both of them.
		/// </summary>
		public void FillCounters()
		{
			FillDataTable(this._CControlType);
			FillDataTable(this._COperator);
			FillDataTable(this._CControlTypeOperator);
		}

		private void setConstraints()
		{
			this.setForeignKeyConstraints();
		}

		private void setForeignKeyConstraints()
		{
			// Constraint names follow "FK_<child>_<parent>$<column>", for example
			// "FK_cCorColumn_cCorAvSeznamSCudly$cAvSeznamSCudly_id". The ADO.NET default rules
			// apply, so deleting or changing a parent row cascades to its child rows. Removing a
			// criterion therefore also removes its conditions and their value rows.
			this._CColumn.Constraints.Add("FK_"+this._CColumn.TableName+"_"+this._CAvSeznamSCudly.TableName+"$cAvSeznamSCudly_id",this._CAvSeznamSCudly.Columns["id"],this._CColumn.Columns["cCorAvSeznamSCudly_id"]);
			this._CColumn.Constraints.Add("FK_"+this._CColumn.TableName+"_"+this._CControlType.TableName+"$cControlType_id",this._CControlType.Columns["id"],this._CColumn.Columns["cCorControlType_id"]);
			this._CControlTypeOperator.Constraints.Add("FK_"+this._CControlTypeOperator.TableName+"_"+this._CControlType.TableName+"$cControlType_id",this._CControlType.Columns["id"],this._CControlTypeOperator.Columns["cCorControlType_id"]);
			this._CControlTypeOperator.Constraints.Add("FK_"+this._CControlTypeOperator.TableName+"_"+this._COperator.TableName+"$cOperator_id",this._COperator.Columns["id"],this._CControlTypeOperator.Columns["cCorOperator_id"]);
			this._CCriteria.Constraints.Add("FK_"+this._CCriteria.TableName+"_"+this._CAvSeznamSCudly.TableName+"$cAvSeznamSCudly_id",this._CAvSeznamSCudly.Columns["id"],this._CCriteria.Columns["cCorAvSeznamSCudly_id"]);
			// Each criterion points to an operator as its logical connective. By column name and
			// type this looks like a row flagged "logic" in cCorOperator, but this constraint
			// itself does not check the flag.
			this._CCriteria.Constraints.Add("FK_"+this._CCriteria.TableName+"_"+this._COperator.TableName+"$cOperator_id_logic",this._COperator.Columns["id"],this._CCriteria.Columns["cCorOperator_id_logic"]);
			this._CCriteriaCondition.Constraints.Add("FK_"+this._CCriteriaCondition.TableName+"_"+this._CCriteria.TableName+"$cCriteria_id",this._CCriteria.Columns["id"],this._CCriteriaCondition.Columns["cCorCriteria_id"]);
			this._CCriteriaCondition.Constraints.Add("FK_"+this._CCriteriaCondition.TableName+"_"+this._CColumn.TableName+"$cColumn_id",this._CColumn.Columns["id"],this._CCriteriaCondition.Columns["cCorColumn_id"]);
			this._CCriteriaCondition.Constraints.Add("FK_"+this._CCriteriaCondition.TableName+"_"+this._COperator.TableName+"$cOperator_id",this._COperator.Columns["id"],this._CCriteriaCondition.Columns["cCorOperator_id"]);
			this._CMnozina.Constraints.Add("FK_"+this._CMnozina.TableName+"_"+this._CCriteriaCondition.TableName+"$cCriteriaCondition_id",this._CCriteriaCondition.Columns["id"],this._CMnozina.Columns["cCorCriteriaCondition_id"]);

		}

		/// <summary>
		/// Adds a non-null Guid "id" column and makes it the primary key "PK_&lt;table&gt;". This
		/// must run before constraints that refer to "id".
		/// </summary>
		public static void AddId(DataTable dt)
		{
			DataColumn dc = new DataColumn("id",System.Type.GetType("System.Guid"));
			dc.AllowDBNull = false;
			dt.Columns.Add(dc);
			dt.Constraints.Add("PK_"+dt.TableName,dc,true);
		}

		/// <summary>
		/// Downloads the table whose name matches dt.TableName for the current session and merges
		/// it in. Because "id" is the primary key, rows that are already present are updated rather
		/// than duplicated.
		/// </summary>
		public static void FillDataTable(DataTable dt)
		{
			dt.Merge(CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null,dt.TableName,CYVETO.CYVETOFramework.Session.Current.ID,null,null));
		}

	}

	/// <summary>
	/// One row per list; appPath must be unique.
	/// </summary>
	public class CAvSeznamSCudly : DataTable
	{
		public CAvSeznamSCudly()
			:base("cCorAvSeznamSCudly")
		{
			FilterDataset.AddId(this);
			DataColumn dc = new DataColumn("appPath",System.Type.GetType("System.String"));
			dc.AllowDBNull = false;
			dc.Unique = true;
			this.Columns.Add(dc);
		}
	}

	/// <summary>
	/// Filterable column of a list; the pair of list and column name is unique. cCorControlType_id
	/// allows null, so a column may have no control type.
	/// </summary>
	public class CColumn : DataTable
	{
		public CColumn()
			:base("cCorColumn")
		{
			FilterDataset.AddId(this);
			DataColumn dc1 = new DataColumn("cCorAvSeznamSCudly_id",System.Type.GetType("System.Guid"));
			dc1.AllowDBNull = false;
			this.Columns.Add(dc1);
			DataColumn dc2 = new DataColumn("column",System.Type.GetType("System.String"));
			dc2.AllowDBNull = false;
			this.Columns.Add(dc2);
            DataColumn dc2CS = new DataColumn("columnCS", System.Type.GetType("System.String"));
            this.Columns.Add(dc2CS);
			DataColumn dc3 = new DataColumn("cCorControlType_id",System.Type.GetType("System.Guid"));
			this.Columns.Add(dc3);
			DataColumn dc4 = new DataColumn("sqlDefinition",System.Type.GetType("System.String"));
			this.Columns.Add(dc4);
            DataColumn dc5 = new DataColumn("sqlPrevodniTabulkaDefinition", System.Type.GetType("System.String"));
            this.Columns.Add(dc5);
            DataColumn dc6 = new DataColumn("columnPrevodniTabulka", System.Type.GetType("System.String"));
            this.Columns.Add(dc6);
			this.Constraints.Add("AK_"+this.TableName+"$cAvSeznamSCudly_id$column",new DataColumn[]{this.Columns["cCorAvSeznamSCudly_id"],this.Columns["column"]},false);
		}
	}

	/// <summary>
	/// Control type; the "type" text is unique.
	/// </summary>
	public class CControlType : DataTable
	{
		public CControlType()
			:base("cCorControlType")
		{
			FilterDataset.AddId(this);
			DataColumn dc = new DataColumn("type",System.Type.GetType("System.String"));
			dc.AllowDBNull = false;
			dc.Unique = true;
			this.Columns.Add(dc);
		}
	}

	/// <summary>
	/// Link table that allows an operator for a control type; each pair may occur only once.
	/// </summary>
	public class CControlTypeOperator : DataTable
	{
		public CControlTypeOperator()
			:base("cCorControlTypeOperator")
		{
			FilterDataset.AddId(this);
			DataColumn dc1 = new DataColumn("cCorControlType_id",System.Type.GetType("System.Guid"));
			dc1.AllowDBNull = false;
			this.Columns.Add(dc1);
			DataColumn dc2 = new DataColumn("cCorOperator_id",System.Type.GetType("System.Guid"));
			dc2.AllowDBNull = false;
			this.Columns.Add(dc2);
			this.Constraints.Add("AK_"+this.TableName+"$cControlType_id$cOperator_id",new DataColumn[]{this.Columns["cCorControlType_id"],this.Columns["cCorOperator_id"]},false);
		}
	}

	/// <summary>
	/// Operator; its text is unique, and "logic" is required for every row.
	/// </summary>
	public class COperator : DataTable
	{
		public COperator()
			:base("cCorOperator")
		{
			FilterDataset.AddId(this);
			DataColumn dc = new DataColumn("operator",System.Type.GetType("System.String"));
			dc.AllowDBNull = false;
			dc.Unique = true;
			this.Columns.Add(dc);
			DataColumn dcCS = new DataColumn("operatorCS", System.Type.GetType("System.String"));
			this.Columns.Add(dcCS);
			DataColumn dc2 = new DataColumn("logic",System.Type.GetType("System.Boolean"));
			dc2.AllowDBNull = false;
			this.Columns.Add(dc2);
		}
	}

	/// <summary>
	/// Saved criterion of a list. Uniqueness covers list, sqlKriterium, name and user, so different
	/// users may use the same name.
	/// </summary>
	public class CCriteria : DataTable
	{
		public CCriteria()
			:base("cCorCriteria")
		{
			FilterDataset.AddId(this);
			DataColumn dc1 = new DataColumn("cCorAvSeznamSCudly_id",System.Type.GetType("System.Guid"));
			dc1.AllowDBNull = false;
			this.Columns.Add(dc1);
			DataColumn dc2 = new DataColumn("sqlKriterium",System.Type.GetType("System.Boolean"));
			dc2.AllowDBNull = false;
			this.Columns.Add(dc2);
			DataColumn dc3 = new DataColumn("name",System.Type.GetType("System.String"));
			dc3.AllowDBNull = false;
			this.Columns.Add(dc3);
			DataColumn dc4 = new DataColumn("implicit",System.Type.GetType("System.Boolean"));
			dc4.AllowDBNull = false;
			this.Columns.Add(dc4);
			DataColumn dc5 =  new DataColumn("cCorOperator_id_logic",System.Type.GetType("System.Guid"));
			dc5.AllowDBNull = false;
			this.Columns.Add(dc5);
			DataColumn dc6 = new DataColumn("cUzivatel_id",System.Type.GetType("System.Guid"));
			dc6.AllowDBNull = false;
			this.Columns.Add(dc6);
			this.Constraints.Add("AK_"+this.TableName+"$cAvSeznamSCudly_id$sqlKriterium&name&cUzivatel_id",new DataColumn[]{this.Columns["cCorAvSeznamSCudly_id"],this.Columns["sqlKriterium"],this.Columns["name"],this.Columns["cUzivatel_id"]},false);
		}
	}

	/// <summary>
	/// One condition of a criterion: column, operator and up to two values. Each column and
	/// operator pair occurs only once per criterion.
	/// </summary>
	public class CCriteriaCondition : DataTable
	{
		public CCriteriaCondition()
			:base("cCorCriteriaCondition")
		{
			FilterDataset.AddId(this);
			DataColumn dc1 = new DataColumn("cCorCriteria_id",System.Type.GetType("System.Guid"));
			dc1.AllowDBNull = false;
			this.Columns.Add(dc1);
			DataColumn dc2 = new DataColumn("cCorColumn_id",System.Type.GetType("System.Guid"));
			dc2.AllowDBNull = false;
			this.Columns.Add(dc2);
			DataColumn dc3 = new DataColumn("cCorOperator_id",System.Type.GetType("System.Guid"));
			dc3.AllowDBNull = false;
			this.Columns.Add(dc3);
			DataColumn dc4 = new DataColumn("value_1",System.Type.GetType("System.String"));
			this.Columns.Add(dc4);
			DataColumn dc5 = new DataColumn("value_2",System.Type.GetType("System.String"));
			this.Columns.Add(dc5);
			this.Constraints.Add("AK_"+this.TableName+"$cCriteria_id$cColumn_id&cOperator_id",new DataColumn[]{this.Columns["cCorCriteria_id"],this.Columns["cCorColumn_id"],this.Columns["cCorOperator_id"]},false);
		}
	}

	/// <summary>
	/// Value set for a condition. "value" allows null, and each value occurs once per condition.
	/// </summary>
	public class CMnozina : DataTable
	{
		public CMnozina()
			:base("cCorMnozina")
		{
			FilterDataset.AddId(this);
			DataColumn dc2 = new DataColumn("value",System.Type.GetType("System.String"));
			this.Columns.Add(dc2);
			DataColumn dc1 = new DataColumn("cCorCriteriaCondition_id",System.Type.GetType("System.Guid"));
			dc1.AllowDBNull = false;
			this.Columns.Add(dc1);
			this.Constraints.Add("AK_"+this.TableName+"$value$cCriteriaCondition_id",new DataColumn[]{this.Columns["value"],this.Columns["cCorCriteriaCondition_id"]},false);
		}
	}
}
