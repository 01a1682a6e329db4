using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru pro podseznam: podmínka (Syntax, SQL výraz where) nad jiným seznamem
	/// (SeznamSCudlyObject), kterou musí splňovat navázané záznamy. Podmínka se do výrazu filtru nepřidává
	/// přímo; filtr z ní skládá poddotaz (GetSqlSyntax) a český popis (GetCZSyntax).
	/// </summary>
	public class AvSeznamSCudlyWhere : AvUserControl, IWhereAbleControl, IUID, ICloneable
	{
		#region Atributy

		private AvSeznamSCudlyProFilterObject seznamSCudlyObject;
		private AvTextBox txtSyntax;
		private string uid;
		private int topProSimple = -1;
		private int tabIndexProSimple;
		private int topProDetail;
		private int tabIndexProDetail;

		#endregion

		public AvSeznamSCudlyWhere()
		{
			txtSyntax = new AvTextBox();
			txtSyntax.Dock = DockStyle.Fill;
			txtSyntax.Name = "txtSyntax";
			txtSyntax.TextChanged += delegate { if (AfterValueChange != null) AfterValueChange(this, EventArgs.Empty); };
			Controls.Add(txtSyntax);
			Size = new Size(316, 20);
		}

		public AvSeznamSCudlyWhere(AvSeznamSCudlyProFilterObject seznamSCudlyObject)
			: this()
		{
			this.seznamSCudlyObject = seznamSCudlyObject;
		}

		/// <summary>
		/// Seznam, nad kterým je podmínka.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AvSeznamSCudlyProFilterObject SeznamSCudlyObject
		{
			get { return seznamSCudlyObject; }
			set { seznamSCudlyObject = value; }
		}

		/// <summary>
		/// Podmínka nad podseznamem (SQL výraz where); prázdná = bez podmínky.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Syntax
		{
			get { return txtSyntax.Text; }
			set { txtSyntax.Text = value; }
		}

		/// <summary>
		/// Podmínka v SQL.
		/// </summary>
		public string GetSqlSyntax()
		{
			return Syntax;
		}

		/// <summary>
		/// Podmínka česky.
		/// </summary>
		public string GetCZSyntax()
		{
			return FilterSluzby.VratCSSynataxi(Syntax);
		}

		public object Clone()
		{
			AvSeznamSCudlyWhere kopie = new AvSeznamSCudlyWhere(seznamSCudlyObject);
			kopie.UID = uid;
			kopie.Syntax = Syntax;
			return kopie;
		}

		#region IWhereAbleControl

		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		public string VratVyrazWhere(bool cesky)
		{
			return cesky ? GetCZSyntax() : GetSqlSyntax();
		}

		public void RozeberVyraz(string vyraz)
		{
			Syntax = vyraz;
		}

		public void Smaz()
		{
			Syntax = "";
		}

		public int TopProSimple
		{
			get { return topProSimple; }
			set { topProSimple = value; }
		}

		public int TabIndexProSimple
		{
			get { return tabIndexProSimple; }
			set { tabIndexProSimple = value; }
		}

		public int TopProDetail
		{
			get { return topProDetail; }
			set { topProDetail = value; }
		}

		public int TabIndexProDetail
		{
			get { return tabIndexProDetail; }
			set { tabIndexProDetail = value; }
		}

		public event EventHandler AfterValueChange;

		#endregion
	}
}
