/*
 * Base drop-down for grid cells that connects a DropDownComboBox item list to the
 * ISupportDDAvGridView contract. Subclasses only supply the item list through DDItems in their
 * constructors. This class turns that list into a code-to-description dictionary and exposes the
 * selected code as DDKey. Dispose releases the designer container before the base control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base.DDDW {
    public abstract class DDGridPredek : DropDownComboBox, ISupportDDAvGridView {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;



        public DDGridPredek() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #region WinControls 3
        
        public object DDBoxValueKod(int indexOfItem) {
            return null;
        }

        public object DDBoxValuePopis {
            get {
                return null;
            }
        }

        /// <summary>
        /// Built fresh on each read from DDItems.Items, keyed by Kod with Popis as the value. A
        /// duplicate or null Kod makes Dictionary.Add throw, so item codes must be unique and
        /// non-null.
        /// </summary>
        public Dictionary<string, string> DDDItems {
            get {
                Dictionary<string, string> items = new Dictionary<string, string>(this.DDItems.Items.Length);
                for (int i = 0; i < this.DDItems.Items.Length; i++) {
                    items.Add(this.DDItems.Items[i].Kod, this.DDItems.Items[i].Popis);
                }
                return items;
            }
        }

        public object DDKey {
            get { return this.Kod; }
            // Convert.ToString turns null into an empty string, so assigning null clears Kod
            // rather than storing null.
            set {
                this.Kod = Convert.ToString(value);
            }
        }

        public string GetForValue(string kod, string popis) {
            return null;
        }

        public object IntBoxValue {
            get { 
                return null; 
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
