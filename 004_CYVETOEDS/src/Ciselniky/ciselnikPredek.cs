/*
 * Base class for the application's lookup lists. It sets shared defaults, holds the SQL name
 * prefix and postfix that subclasses use to build cache IDs, and passes a vazba value through as
 * an additional parameter. When running without a database it serves data from caMain.DataFormu
 * instead of the base data source.
 */
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.TransparentProxy;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;


using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	public class ciselnikPredek : AvCiselnik , AvICiselnik
	{
		#region konstruktory
        protected static string is_SQLSpPrefix = "_";
        protected static string is_SQLPostfix = "DD";
        public ciselnikPredek()
        {
            InitializeComponent();
            Aktual = true;
            AutoWidth = false;
        }
		/// <summary>
		/// Write-only property that stores its value as the pouzijVazbu additional parameter.
		/// </summary>
		public string PouzijVazbu
		{
			set
			{
				PridejAdditionalParms("pouzijVazbu", value);
			}
		}

        public ciselnikPredek(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
			:base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
		}
		#endregion

        protected override IDataSource GetIDataSource(string sqlobjectname)
        {
            // Without a database the source is keyed by IDProCache rather than by the name passed
            // in, so subclasses must set IDProCache before data is loaded.
            if (Sys.AvTrace.BezimBezDatabaze)
            {
                return new DataFromcDataFormu(IDProCache,CYVETO.CYVETOFramework.Session.Current.ID);
            }
            return base.GetIDataSource(sqlobjectname);
        }
		#region Components designer
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.Text = "ciselnikPredek";
		}
		#endregion
    }
}
