/*
 * A drop-down combo box that, when given an object and property name, fills DDItems from a
 * DropDownSeznam. Loading is skipped in design mode, and a load failure is shown in a message box
 * instead of being thrown.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;

namespace CYVETO.EDS.Base
{
	public class IsDropDownComboBox : DropDownComboBox
	{
		public IsDropDownComboBox()
		{}

		public IsDropDownComboBox(string objectName, string propertyName)
		{
			this.of_nactiData(objectName,propertyName);
		}

		protected void of_nactiData(string objectName, string propertyName)
		{
			if (CYVETO.Sys.SharedFramework.NotDesignMode)
			{
				try
				{
					this.DDItems = new DropDownSeznam(objectName,propertyName);
				}
				catch (Exception ex)
				{
					CYVETO.WinControls.Basic.AvMessageBox.Show("Chyba načítání dat do číselníku..", ex.Message);
				}
			}
		}
	}
}
