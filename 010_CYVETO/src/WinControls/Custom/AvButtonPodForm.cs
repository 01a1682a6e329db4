using System.ComponentModel;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Tlačítko ve spodním panelu formuláře.
	/// </summary>
	public class AvButtonPodForm : AvButton, IButtonPodForm
	{
		private byte poradi;
		private bool jsemVidet = true;

		public AvButtonPodForm()
		{
			Size = new System.Drawing.Size(75, 23);
		}

		[DefaultValue((byte)0)]
		public byte Poradi
		{
			get { return poradi; }
			set
			{
				poradi = value;
				// The parent lays the buttons out again in the new order.
				if (Parent != null) Parent.PerformLayout();
			}
		}

		[DefaultValue(true)]
		public bool JsemVidet
		{
			get { return jsemVidet; }
			set
			{
				jsemVidet = value;
				Visible = value;
				if (Parent != null) Parent.PerformLayout();
			}
		}
	}
}
