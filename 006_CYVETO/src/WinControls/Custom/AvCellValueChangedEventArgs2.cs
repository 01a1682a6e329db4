/*
 * Carries the details of a changed grid cell to event handlers: the affected DataRow, a second row
 * exposed as CurrentAvCiselnikDataRow, the field name and a value. All four are set once in the
 * constructor and exposed only through getters, so handlers cannot change them.
 */
using System;
using System.Data;

namespace CYVETO.WinControls.Custom
{
    public class AvCellValueChangedEventArgs2 : EventArgs
    {

        DataRow row;
        DataRow currentAvCiselnikRow;
        string fieldName;
        object value;

        public AvCellValueChangedEventArgs2(DataRow row, DataRow CurrentAvCiselnikRow, string fieldName, object value)
        {
            this.row = row;
            this.currentAvCiselnikRow = CurrentAvCiselnikRow;
            this.fieldName = fieldName;
            this.value = value;
        }
                
        public object Value
        {
            get { return value; }
        }
        
        public DataRow RowInTable
        {
            get { return row; }
        }

        public string FieldName
        {
            get { return fieldName; }
        }

        public DataRow CurrentAvCiselnikDataRow
        {
            get { return currentAvCiselnikRow; }
        }


    }
}
