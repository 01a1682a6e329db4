// Stand-in for eP_Solution.WinControls.KomExtender.EP_Solution (an expression-builder control of an
// outside vendor that cannot be had here). Written from the callers in 010 .../Filter/frmFilterProGrid*.cs:
// a list of conditions (each with its shown text, its WHERE text and its column), joined by "and",
// which can be added, edited, marked and dropped, and saved to and loaded from a string that starts
// with "EXPWHERE".
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace eP_Solution.WinControls.KomExtender
{
	/// <summary>Look of the control.</summary>
	public enum EPSLook
	{
		SystemClasic,
		Flat
	}

	public class EP_Solution : UserControl
	{
		public delegate void ConditionEditRequestHandler(object sender, DataRow dr);

		/// <summary>Raised on double click on a condition; the row has "index" and "body" (text|where|column).</summary>
		public event ConditionEditRequestHandler ConditionEditRequest;
		/// <summary>Raised when the last condition has been dropped.</summary>
		public event EventHandler AfterDropLastCondEvent;
		/// <summary>Raised whenever the conditions change.</summary>
		public event EventHandler ExpressionChanged;

		private const string prefix = "EXPWHERE";
		private const char oddelovacPodminek = '\u001E';
		private const char oddelovacCasti = '\u001F';
		// stands for the body's '|' in a saved expression: the filter joins its saved expressions by '|'
		private const char oddelovacTela = '\u001D';

		private readonly DataTable podminky = new DataTable("podminky");
		private readonly CheckedListBox seznam = new CheckedListBox();
		private EPSLook appearance = EPSLook.SystemClasic;

		public EP_Solution()
		{
			podminky.Columns.Add("index", typeof(byte));
			podminky.Columns.Add("body", typeof(string));
			podminky.Columns.Add("operator", typeof(string));
			seznam.Dock = DockStyle.Fill;
			seznam.IntegralHeight = false;
			seznam.DoubleClick += new EventHandler(seznam_DoubleClick);
			Controls.Add(seznam);
			Size = new Size(300, 150);
		}

		public EPSLook Appearance
		{
			get { return appearance; }
			set
			{
				appearance = value;
				seznam.BorderStyle = value == EPSLook.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
			}
		}

		#region Conditions
		public void InsertNextCondition(string text, string whereText, string column, string logicOperator)
		{
			byte index = 0;
			foreach (DataRow r in podminky.Rows)
				index = (byte)Math.Max(index, (byte)r["index"] + 1);
			podminky.Rows.Add(index, text + "|" + whereText + "|" + column, string.IsNullOrEmpty(logicOperator) ? "and" : logicOperator.Trim());
			changed();
		}

		public void EditCondition(string text, string whereText, string column, string logicOperator, byte index)
		{
			foreach (DataRow r in podminky.Rows)
			{
				if ((byte)r["index"] == index)
				{
					r["body"] = text + "|" + whereText + "|" + column;
					if (!string.IsNullOrEmpty(logicOperator))
						r["operator"] = logicOperator.Trim();
				}
			}
			changed();
		}

		/// <summary>Rows of the checked conditions, or null when none is checked.</summary>
		public DataRow[] VratOznacenePodminky()
		{
			List<DataRow> ret = new List<DataRow>();
			foreach (int i in seznam.CheckedIndices)
				ret.Add(podminky.Rows[i]);
			return ret.Count == 0 ? null : ret.ToArray();
		}

		/// <summary>Drops the checked conditions.</summary>
		public void PerformDropOperation()
		{
			DataRow[] oznacene = VratOznacenePodminky();
			if (oznacene == null)
				return;
			foreach (DataRow r in oznacene)
				podminky.Rows.Remove(r);
			changed();
			if (podminky.Rows.Count == 0 && AfterDropLastCondEvent != null)
				AfterDropLastCondEvent(this, EventArgs.Empty);
		}

		public void Clean()
		{
			podminky.Rows.Clear();
			Renderuj();
		}

		public void Renderuj()
		{
			seznam.Items.Clear();
			for (int i = 0; i < podminky.Rows.Count; i++)
			{
				string text = podminky.Rows[i]["body"].ToString().Split('|')[0];
				seznam.Items.Add(i == 0 ? text : podminky.Rows[i]["operator"] + " " + text);
			}
		}
		#endregion

		#region Expression
		/// <summary>The conditions joined by their operators: WHERE text, or shown text when cesky.</summary>
		public string VratWhere(bool cesky)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow r in podminky.Rows)
			{
				string[] casti = r["body"].ToString().Split('|');
				string vyraz = cesky ? casti[0] : (casti.Length > 1 ? casti[1] : "");
				if (vyraz.Length == 0)
					continue;
				if (sb.Length > 0)
					sb.Append(" " + r["operator"] + " ");
				sb.Append("(" + vyraz + ")");
			}
			return sb.ToString();
		}

		/// <summary>True when there is at least one condition and every condition has its WHERE text.</summary>
		public bool ValidujWhere()
		{
			if (podminky.Rows.Count == 0)
			{
				MessageBox.Show("Není zadána žádná podmínka.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			foreach (DataRow r in podminky.Rows)
			{
				string[] casti = r["body"].ToString().Split('|');
				if (casti.Length < 2 || casti[1].Trim().Length == 0)
				{
					MessageBox.Show("Podmínka '" + casti[0] + "' není úplná.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			return true;
		}

		public string SaveToString()
		{
			StringBuilder sb = new StringBuilder(prefix);
			foreach (DataRow r in podminky.Rows)
			{
				sb.Append(r["index"].ToString()).Append(oddelovacCasti).Append(r["body"].ToString().Replace('|', oddelovacTela)).Append(oddelovacCasti).Append(r["operator"]).Append(oddelovacPodminek);
			}
			return sb.ToString();
		}

		public void LoadFromString(string s)
		{
			podminky.Rows.Clear();
			if (s != null && s.StartsWith(prefix))
			{
				foreach (string podminka in s.Substring(prefix.Length).Split(new char[] { oddelovacPodminek }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] casti = podminka.Split(oddelovacCasti);
					podminky.Rows.Add(Convert.ToByte(casti[0]), casti.Length > 1 ? casti[1].Replace(oddelovacTela, '|') : "", casti.Length > 2 ? casti[2] : "and");
				}
			}
			if (ExpressionChanged != null)
				ExpressionChanged(this, EventArgs.Empty);
		}

		/// <summary>WHERE text of a saved expression, without changing the conditions shown.</summary>
		public string VratVyrazZeStringu(string s)
		{
			EP_Solution ep = new EP_Solution();
			ep.LoadFromString(s);
			return ep.VratWhere(false);
		}
		#endregion

		private void changed()
		{
			Renderuj();
			if (ExpressionChanged != null)
				ExpressionChanged(this, EventArgs.Empty);
		}

		private void seznam_DoubleClick(object sender, EventArgs e)
		{
			if (seznam.SelectedIndex >= 0 && ConditionEditRequest != null)
				ConditionEditRequest(this, podminky.Rows[seznam.SelectedIndex]);
		}
	}
}
