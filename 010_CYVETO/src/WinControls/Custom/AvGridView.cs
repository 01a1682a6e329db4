/*
 * Extends DataGridView for a bound DataTable. Each change of DataSource or DataMember removes
 * every column and builds one per table column, taking header text, read-only flag, cell type and
 * display order from metadata that AddMetaDataInfo registers per data property, so metadata has to
 * exist before a non-null table is bound. Cell types that are AvCiselnik subclasses or
 * ISupportDDAvGridView implementers fill a key-to-display cache when registered, and the cache
 * feeds hidden "_helper_" columns used to sort by display text. PaintHelper evaluates the Styles
 * and ReadOnlyCon rule arrays to colour rows and lock cells. Type-to-find, a header menu, sums and
 * auto-sizing build on this.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Collections;
using CYVETO.WinControls.Typography;
using System.CodeDom;
namespace CYVETO.WinControls.Custom {
    /// <summary>
    /// Expects DataSource to be a DataTable: the rebuild, helper columns, sums, filters and the
    /// header menu all cast DataSource to DataTable directly, so any other source type throws
    /// InvalidCastException once those paths run.
    /// </summary>
    public class AvGridView : DataGridView,ISupportDynamicDetailChanging
    {
        /// <summary>
        /// Per-column decimal place settings keyed by column name. The column rebuild adds an entry
        /// with 0 places for each Int32 column not already defined. Dispose sets this field to
        /// null, so code reading it after disposal must expect null.
        /// </summary>
        public AvGridViewFormatOptionCollection FormatOptions;
        /// <summary>
        /// Pairs a column name with a decimal place count. As a struct, the value returned by
        /// AvGridViewFormatOptionCollection.Get is a copy, so setting its properties leaves the
        /// stored entry unchanged; replace the entry with Remove and then Add instead.
        /// </summary>
        public struct AvGridViewFormatOption
        {
            public AvGridViewFormatOption(string ColumnName, int DecimalPlaces)
            {
                columnName = ColumnName;
                decimalPlaces = DecimalPlaces;
            }

            private string columnName;
            private int decimalPlaces;
            public string ColumnName
            {
                get
                {
                    return columnName;
                }
                set
                {
                    columnName = value;
                }
            }

            public int DecimalPlaces
            {
                get
                {
                    return decimalPlaces;
                }
                set
                {
                    decimalPlaces = value;
                }
            }
        }


        /// <summary>
        /// Dictionary-backed set of format options, one per column name. Both Add overloads skip a
        /// null name and throw ArgumentException for a name already present, so callers check
        /// IsOptionForColumnDefined first, as the column rebuild does.
        /// </summary>
        public class AvGridViewFormatOptionCollection:IEnumerable
        {
            Dictionary<string, AvGridViewFormatOption> mOptionsList;

            public AvGridViewFormatOptionCollection()
            {
                mOptionsList = new Dictionary<string, AvGridViewFormatOption>();
            }

            public bool IsOptionForColumnDefined(string ColumnName)
            {
                return mOptionsList.ContainsKey(ColumnName);
            }

            /// <summary>
            /// Throws KeyNotFoundException when no option exists for the name.
            /// </summary>
            public AvGridViewFormatOption Get(string ColumnName)
            {
                return mOptionsList[ColumnName];
            }

            public void Add(AvGridViewFormatOption Option)
            {
                if (Option.ColumnName != null)
                {
                    mOptionsList.Add(Option.ColumnName, Option);
                }
            }

            public void Add(string ColumnName, int DecimalPlaces)
            {
                if (ColumnName != null)
                {
                    AvGridViewFormatOption aa = new AvGridViewFormatOption(ColumnName, DecimalPlaces);
                    mOptionsList.Add(ColumnName, aa);
                }
            }

            public void Remove(string ColumnName)
            {
                mOptionsList.Remove(ColumnName);
            }

            public void Remove(AvGridViewFormatOption Option)
            {
                mOptionsList.Remove(Option.ColumnName);
            }



            /// <summary>
            /// Enumerates the underlying dictionary, so foreach receives boxed
            /// KeyValuePair&lt;string, AvGridViewFormatOption&gt; entries rather than the option
            /// structs themselves.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return ((IEnumerator)mOptionsList.GetEnumerator());
            }
        }




        #region Variables

        /// <summary>
        /// Backing delegate of CiselnikCreatedEvent, raised only through FireUpCiselnikCreated with
        /// the AvCiselnik instance as sender.
        /// </summary>
        private CiselnikCreated ciselnikCreated; 
        public event CiselnikCreated CiselnikCreatedEvent
        {
            add
            {
                this.ciselnikCreated += value;
            }
            remove
            {
                this.ciselnikCreated -= value;
            }

        }



        /// <summary>
        /// Cell type per data property. It starts as the type passed to AddMetaDataInfo. The column
        /// rebuild overwrites it with AvTextBoxMoney or AvTextBoxDatum for Decimal, Int32 and
        /// DateTime columns whose type is neither an AvCiselnik nor an ISupportDDAvGridView, and it
        /// also adds such entries for columns that were never registered. p_DataPropertyDataType
        /// keeps the type as registered.
        /// </summary>
        private Dictionary<String, Type> p_DataPropertyAvCellType;
        private Dictionary<String, Type> p_DataPropertyDataType;

        /// <summary>
        /// Header text per data property. Its key set also decides which grid columns stay visible.
        /// The order in which its keys enumerate becomes the display order, and its Count is
        /// compared with Columns.Count in OnColumnAdded and OnRowsAdded.
        /// </summary>
        private Dictionary<String, String> p_DataPropertyColumnName;
        private Dictionary<String, Boolean> p_DataPropertyReadOnly;
        /// <summary>
        /// Key to display-text cache shared by every lookup column. Entries are first-write-wins,
        /// so a key added by one lookup type is never replaced by another.
        /// </summary>
        private Dictionary<string, object> p_KeyDisplayValue;
        private Dictionary<string,Color> p_DataPropertyColor;
        /// <summary>
        /// Default empty value per data property: the value given, an empty string when null was
        /// given, or the columnDefaultEmptyValueNenastavenDef sentinel when none was given.
        /// </summary>
        private Dictionary<string,object> p_ColumnDefaultEmptyValue;

        /// <summary>
        /// UseMeAndThrowMeAway skips loading any type found among the values of this dictionary.
        /// </summary>
        private Dictionary<string, Type> p_CacheInfo;
        /// <summary>
        /// Width limits per data property. A value of -1 means unset, and ApplyAutoSize clamps a
        /// column only when both of its limits are set.
        /// </summary>
        private Dictionary<string, int> p_MaxColumnSize;
        private Dictionary<string, int> p_MinColumnSize;


        /// <summary>
        /// Back colour per grid row index, written by DoActionColor and read by OnCellPainting. It
        /// stays null until Styles is first assigned, and each assignment of Styles replaces it
        /// with an empty dictionary.
        /// </summary>
        private Dictionary<int, Color> p_RowColors;
        /// <summary>
        /// Additional parameters per data property, handed to AvCiselnik instances as
        /// AdditionalParms; entries may be null.
        /// </summary>
        Dictionary<string, Hashtable> p_Params;
        /// <summary>
        /// RowFilter strings keyed either by a column name or by a type's full name, depending on
        /// which lookup path reads them.
        /// </summary>
        Dictionary<string, string> p_RowFilters;

        
        private BindingSource p_BSource;
        
        
        /// <summary>
        /// Counts assignments to Styles and ReadOnlyCon together. The first assignment of either
        /// skips the full-row repaint and every later one runs it. Setting Styles takes it from 0
        /// to 1 with no repaint; setting ReadOnlyCon afterwards takes it from 1 to 2 and repaints
        /// for the read-only rules only.
        /// </summary>
        private int p_HelperCaller;

        




        /// <summary>
        /// Header context menu and its items. They are created in AvGridView_ParentChanged, so they
        /// stay null until the grid first gets a parent.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem svStripMenuItem;
        private ToolStripMenuItem ssToolStripMenuItem;
        private ToolStripMenuItem zrToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem usSloupceToolStripMenuItem;
        private ToolStripMenuItem ukSloupecToolStripMenuItem;
        private ToolStripMenuItem rmSloupceToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem usvsToolStripMenuItem;
        /// <summary>
        /// Set in OnSorted to the sorted column's Name and the SortOrder name, for example
        /// "Descending".
        /// </summary>
        public String SortColumnW;
        public String SortOrderW;
        private bool _createColumns;
        #endregion



        #region Initialization



        /// <summary>
        /// AutoGenerateColumns is off because GridDataSourceChanged builds every column itself.
        /// FormatOptions is created before init runs. The metadata dictionaries stay null until
        /// AddMetaDataInfo is first called.
        /// </summary>
        public AvGridView()
        {
            this.AutoGenerateColumns = false;
            this.AllowUserToAddRows = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AllowUserToOrderColumns = true;
            this.AllowUserToResizeRows = true;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            FormatOptions = new AvGridViewFormatOptionCollection();   
            this.AllowUserToDeleteRows = false;
            this.MouseLeave += new EventHandler(AvGridView_MouseLeave);
            init();
        }

        void AvGridView_MouseLeave(object sender, EventArgs e)
        {
            // A pending edit is committed when the pointer leaves the grid (also onto its own
            // editing control). In EditOnEnter the cell stays in edit mode, as .NET's EndEdit
            // leaves it; Mono's EndEdit would end it and send the next keys to type-to-find.
            this.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }


        /// <summary>
        /// The base call raises DataSourceChanged first. The column rebuild has to come before
        /// UseCacheForHelpers, because the rebuild removes every grid column and the helper pass
        /// adds its hidden columns afterwards. When the same table is bound again, its existing
        /// "_helper_" DataColumn is rebuilt as a hidden ordinary column, and the helper pass only
        /// refills its values.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            GridDataSourceChanged();
            UseCacheForHelpers();
        }

        /// <summary>
        /// SortedColumn is read right after the base sort. handleMenu(5) leaves DefaultView.Sort
        /// alone and only syncs the menu check marks with the new SortOrder.
        /// </summary>
        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
            SortColumnW = this.SortedColumn.Name;
            SortOrderW = this.SortOrder.ToString();
            handleMenu(5);
        }

        /// <summary>
        /// Rebuilds the columns but, unlike OnDataSourceChanged, does not refill helper columns.
        /// </summary>
        protected override void OnDataMemberChanged(EventArgs e)
        {
            base.OnDataMemberChanged(e);
            GridDataSourceChanged();
        }




        /// <summary>
        /// Assigns Column to automatic helper column creation.
        /// Helper columns will display KeyFields as DisplayValues.
        /// </summary>
        /// <param name="columnName"></param>
        public void AssignHelperColumnTo(string columnName)
        {
            // Affects only bindings made after the call, because helper columns are built in
            // OnDataSourceChanged. A name that is already assigned is ignored.
            if (!helperColumns.Contains(columnName))
            {
                helperColumns.Add(columnName);
            }
        }

        public bool CreateColumnsOnDataSourceChanged {
            get
            {
                return this._createColumns;
            }
            set
            {
                _createColumns = value;
            }
        }


        #endregion

        #region KeyDisplayValues

        /// <summary>
        /// 
        /// Just for faster accessing of keyDisplayValues.
        /// 
        /// </summary>
        public Dictionary<String,object> KeyDisplay
        {
            // Returns the live cache, not a copy, so entries added here are seen by helper columns
            // and lookups. It is non-null after construction because init adds the Guid.Empty
            // entry.
            get
            {
                return p_KeyDisplayValue;
            }
 
        }

       

        




        #endregion

        /// <summary>
        /// Passes the AvCiselnik as sender with empty EventArgs. Nothing happens when no handler is
        /// subscribed.
        /// </summary>
        internal void FireUpCiselnikCreated(AvCiselnik ciselnik)
        {
            if (this.ciselnikCreated!= null)
            {
                this.ciselnikCreated(ciselnik, new System.EventArgs());
            }
        }



        private void CollectionDataFlush()
        {
            // Clears every metadata dictionary together with the key display cache, row colours,
            // filters and sums, including the Guid.Empty entry added by init. The dictionaries
            // stay allocated, so the next AddMetaDataInfo does not recreate them. Styles must have
            // been assigned before this runs, since p_RowColors is created only there.
            if (p_DataPropertyAvCellType != null)
            {
                p_DataPropertyDataType.Clear();
                p_DataPropertyAvCellType.Clear();
                p_DataPropertyColumnName.Clear();
                p_DataPropertyReadOnly.Clear();
                p_KeyDisplayValue.Clear();
                p_DataPropertyColor.Clear();
                p_ColumnDefaultEmptyValue.Clear();

                p_CacheInfo.Clear();
                p_RowColors.Clear();
                p_MaxColumnSize.Clear();
                p_MinColumnSize.Clear();
                p_Params.Clear();
                p_RowFilters.Clear();

                p_SumColumns.Clear();
                p_SumListColumns.Clear();

            }
        }

        /// <summary>
        /// Needs Styles assigned and metadata registered first, because those create the two
        /// dictionaries. Cleared colours come back only when the rules are evaluated again, for
        /// example by RepaintHelpers or the next cell paint.
        /// </summary>
        public void ForceColorFlush()
        {
            p_RowColors.Clear();
            p_DataPropertyColor.Clear();
        }
        /// <summary>
        /// Re-evaluates colour rules and then read-only rules for every row against each row's
        /// DataRow values. OnRowsAdded calls it after every batch of added rows.
        /// </summary>
        public void RepaintHelpers()
        {
            UsePaintHelperOnAllRows();
            UsePaintHelper2OnAllRows();
        }



        public void SetColumnTypeForCell(string DataPropertyName, Type CellType)
        {
            // Replaces the type only for a data property that is already registered; unknown names
            // and calls made before any metadata exists are ignored. The new type takes effect at
            // the next column rebuild and is not loaded into the key display cache.
            if (p_DataPropertyAvCellType != null && p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
            {
                p_DataPropertyAvCellType[DataPropertyName] = CellType;
            }
        }

        public void AddKeyDisplayValue(string Guid, object Display)
        {
            // Keys are stored exactly as given. The AvCiselnik loader passes lowercase keys and
            // the ISupportDDAvGridView loader passes trimmed uppercase ones, which is why
            // LookupKeyDisplayValue tries several forms. Null keys or displays are ignored, and an
            // existing key keeps its first display value.
            if (p_KeyDisplayValue == null)
            {
                p_KeyDisplayValue = new Dictionary<String, object>();
            }
            if (Guid != null && Display != null)
            {
                if (!p_KeyDisplayValue.ContainsKey(Guid))
                {
                    p_KeyDisplayValue.Add(Guid, Display);
                }
            }
        }


        /// <summary>
        /// Sentinel that the shorter AddMetaDataInfo overloads store as the default empty value to
        /// mean none was given. GetColumnDefaultEmptyValue recognises it by comparing ToString
        /// results.
        /// </summary>
        private static String columnDefaultEmptyValueNenastavenDef
        {
            get
            {
                return "columnDefaultEmptyValueNenastavenDef";
            }
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, Color ColumnColor)
        {
            // Forwards with null parameters, -1 for both width limits so ApplyAutoSize never
            // clamps this column, and the sentinel as the default empty value.
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, ColumnColor, null, -1, -1, columnDefaultEmptyValueNenastavenDef);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, Color ColumnColor, Hashtable Params)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, ColumnColor, Params, -1, -1, columnDefaultEmptyValueNenastavenDef);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, Color ColumnColor, Hashtable Params, int MaxColumnSize, int MinColumnSize)
        {
            AddMetaDataInfo(DataPropertyName, ColumnName, ReadOnly, ColumnTypeForCell, ColumnColor, Params, MaxColumnSize, MinColumnSize, columnDefaultEmptyValueNenastavenDef);
        }

        public void AddMetaDataInfo(string DataPropertyName, string ColumnName, bool ReadOnly, Type ColumnTypeForCell, Color ColumnColor, Hashtable Params, int MaxColumnSize, int MinColumnSize, object columnDefaultEmptyValue)
        {
            // The first call allocates all the metadata dictionaries at once, keyed off
            // p_DataPropertyAvCellType; p_RowFilters is kept if SetRowFilterForColumn created it
            // earlier. Registering does not touch existing grid columns, so metadata added after
            // binding shows only at the next rebuild.
            if (p_DataPropertyAvCellType == null)
            {
                p_DataPropertyDataType = new Dictionary<String, Type>();
                p_DataPropertyAvCellType = new Dictionary<String, Type>();
                p_DataPropertyColumnName = new Dictionary<string, string>();
                p_DataPropertyReadOnly = new Dictionary<string, bool>();
                p_DataPropertyColor = new Dictionary<string, Color>();
                p_ColumnDefaultEmptyValue = new Dictionary<string, object>();

                p_Params = new Dictionary<string, Hashtable>();
                p_MaxColumnSize = new Dictionary<string, int>();
                p_MinColumnSize = new Dictionary<string, int>();
                p_RowFilters = p_RowFilters ?? new Dictionary<string, string>();
                
            }
            // Removing any earlier registration first lets the same data property be registered
            // again. Without it, the Add calls below would throw ArgumentException for a duplicate
            // key.
            HideAndPeek(DataPropertyName);
            p_Params.Add(DataPropertyName, Params);
            p_DataPropertyDataType.Add(DataPropertyName, ColumnTypeForCell);
            p_DataPropertyAvCellType.Add(DataPropertyName, ColumnTypeForCell);

            // Runs after the p_Params and p_DataPropertyAvCellType entries exist, because the
            // AvCiselnik path reads both by DataPropertyName. Any row filter meant for that lookup
            // has to be set before this call.
            UseMeAndThrowMeAway(ColumnTypeForCell, DataPropertyName);

            p_DataPropertyColumnName.Add(DataPropertyName, ColumnName);
            p_DataPropertyReadOnly.Add(DataPropertyName, ReadOnly);
            p_DataPropertyColor.Add(DataPropertyName, ColumnColor);

            // A null default is stored as an empty string, so GetColumnDefaultEmptyValue returns
            // an empty string for this column rather than a type-based default.
            if (columnDefaultEmptyValue == null)
            {
                columnDefaultEmptyValue = "";
            }


            p_ColumnDefaultEmptyValue.Add(DataPropertyName, columnDefaultEmptyValue);

            p_MinColumnSize.Add(DataPropertyName, MinColumnSize);
            p_MaxColumnSize.Add(DataPropertyName, MaxColumnSize);
        }



        /// <summary>
        /// Remove data property from collections.
        /// </summary>
        /// <param name="DataPropertyName"></param>
        public void HideAndPeek(string DataPropertyName)
        {
            // Requires an earlier AddMetaDataInfo, since the dictionaries are null before it. Only
            // the metadata dictionaries are cleaned; the key display cache, row filters, format
            // options and any grid column for the property remain.
            if (p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
            {
                p_DataPropertyDataType.Remove(DataPropertyName);
                p_DataPropertyAvCellType.Remove(DataPropertyName);
                p_DataPropertyColumnName.Remove(DataPropertyName);
                p_DataPropertyReadOnly.Remove(DataPropertyName);
                p_DataPropertyColor.Remove(DataPropertyName);
                p_ColumnDefaultEmptyValue.Remove(DataPropertyName);
                p_Params.Remove(DataPropertyName);
                p_MinColumnSize.Remove(DataPropertyName);
                p_MaxColumnSize.Remove(DataPropertyName);
            }
        }


        private void init()
        {
            // iniVzhledu runs before the event handlers are attached. The Guid.Empty key is added
            // once here with the EmptyGuidValue current at construction. Assigning EmptyGuidValue
            // later does not replace it, because AddKeyDisplayValue keeps the first value.
            p_BSource = new BindingSource();
            iniVzhledu();
            Guid gd = Guid.Empty;
            this.AddKeyDisplayValue(gd.ToString(), this.EmptyGuidValue);
            this.SortCompare +=new DataGridViewSortCompareEventHandler(AvGridView_SortCompare);
            this.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(AvGridView_ColumnHeaderMouseClick);
            this.KeyPress += new KeyPressEventHandler(AvGridView_KeyPress);
            this.CellEndEdit += new DataGridViewCellEventHandler(AvGridView_CellEndEdit);
        }

        private void AvGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }


        /// <summary>
        /// Type-to-find state. actualColumnIndexForTypoz is the searched column, set by a header or
        /// cell click. lastColumnIndexForTypoz detects a column change so the typed buffer
        /// restarts, and charTyped holds the typed characters. actualCellColumnIndex is separate
        /// and tracks the column under the pointer for the header menu.
        /// </summary>
        int lastColumnIndexForTypoz = -1;
        int actualColumnIndexForTypoz = -1;
        int actualCellColumnIndex = -1;
        char[] charTyped=null;

        /// <summary>
        /// Child control that shows the current search text at the grid's top-left corner.
        /// iniVzhledu adds it hidden, and each searching keystroke shows it.
        /// </summary>
        AvGridViewSearchAssistant searchAssistant = new AvGridViewSearchAssistant();

        private void AvGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Does nothing until a column has been clicked; a row-header click sets the index to
            // -1 and so switches searching off. An unsorted column is first sorted descending.
            if (actualColumnIndexForTypoz != -1)
            {
                if (this.Columns[actualColumnIndexForTypoz].HeaderCell.SortGlyphDirection == SortOrder.None)
                {
                    this.Sort(this.Columns[actualColumnIndexForTypoz], System.ComponentModel.ListSortDirection.Descending);
                }
                if (lastColumnIndexForTypoz != actualColumnIndexForTypoz)
                {
                    charTyped = null;
                }
                lastColumnIndexForTypoz = actualColumnIndexForTypoz;
                // An empty buffer starts as one NUL character, which the Trim below removes.
                // Typing a and then b gives {NUL, a, b} and the search text "ab".
                char[] charActual = charTyped;
                if (charActual == null)
                {
                    charActual = new char[1];
                }


                int c = 0;
                // Backspace drops the last buffered character. When only the NUL is left, the
                // buffer becomes null and no row is touched. Otherwise c starts at 1, so deleting
                // back to an empty search deselects every row without showing the search error.
                if ((int)e.KeyChar == 8)
                {
                    if (charActual.Length == 1)
                    {
                        charTyped = null;
                    }
                    else
                    {
                        charTyped = new char[charActual.Length - 1];
                        Array.ConstrainedCopy(charActual, 0, charTyped, 0, charActual.Length - 1);
                        c = 1;
                    }
                }
                else
                {
                    switch ((int)e.KeyChar)
                    {
                        // Line feed and carriage return leave the buffer unchanged but still rerun
                        // the match below when text is buffered.
                        case 0x0a:
                            break;
                        case 0x0d:
                            break;
                        default:
                            charTyped = new char[charActual.Length + 1];
                            Array.ConstrainedCopy(charActual, 0, charTyped, 0, charActual.Length);
                            charTyped[charActual.Length] = e.KeyChar;
                            break;
                    }
                }
                string str = new String(charTyped);
                str = str.Trim(new char[] {'\0'});

                if (charTyped != null)
                {
                    // Compares each row's value in the searched column case-insensitively against
                    // the search text, selecting matches and deselecting every other row. After
                    // the loop the selection is exactly the match set: with the search text "ab",
                    // "Abc" is selected and "xab" is deselected.
                    foreach (DataGridViewRow item in Rows)
                    {
                        string val = item.Cells[lastColumnIndexForTypoz].Value.ToString();
                        // The length check uses the trimmed text, the same as the Substring. Rows
                        // shorter than the prefix are deselected.
                        if (val.Length >= str.Length)
                        {
                            string substring = val.Substring(0, str.Length);
                            if (string.Compare(substring, str, true) == 0 && substring != string.Empty)
                            {
                                this.SetSelectedRowCore(item.Index, true);
                                c = c + 1;
                            }
                            else
                            {
                                this.SetSelectedRowCore(item.Index,false);
                            }
                        }
                        else
                        {
                            this.SetSelectedRowCore(item.Index, false);
                        }
                    }
                    searchAssistant.Visible = true;
                    searchAssistant.Location = new Point(2,2);
                    searchAssistant.SearchingText = str;
                    // Scrolls so that the last entry of SelectedRows sits two rows below the top
                    // where possible: index 10 scrolls to 8, and index 1 stays at 1.
                    if (this.SelectedRows.Count > 0)
                    {
                        if (this.SelectedRows[this.SelectedRows.Count - 1].Index > 2)
                        {
                            this.FirstDisplayedScrollingRowIndex = this.SelectedRows[this.SelectedRows.Count - 1].Index - 2;
                        }
                        else
                        {
                            this.FirstDisplayedScrollingRowIndex = this.SelectedRows[this.SelectedRows.Count - 1].Index;
                        }
                    }

                    // c counts matches plus the 1 set by a backspace, so the error shows when any
                    // other key leaves no match.
                    if (c == 0)
                    {
                        searchAssistant.Error();
                    }
                }

               
            }
        }




        private void AvGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // This handler runs from base.OnColumnHeaderMouseClick, which the override skips for
            // left clicks on helper columns, so those clicks do not move the search column.
            actualColumnIndexForTypoz = e.ColumnIndex;


        }
        private void AvGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Compares raw cell values using the invariant culture. DataGridView raises
            // SortCompare only when it sorts rows itself, as in an unbound grid; for a bound
            // DataTable the data view does the sorting.
            e.SortResult = System.Collections.Comparer.DefaultInvariant.Compare(e.CellValue1, e.CellValue2);
        }

        public Type GetAvTypeForCell(string DataPropertyName)
        {
            // Returns null for unregistered properties or before any metadata exists. After a
            // rebuild, Decimal, Int32 and DateTime columns may return the replacement editor type
            // instead of the registered one.
            if (p_DataPropertyAvCellType != null)
            {
                if (p_DataPropertyAvCellType.ContainsKey(DataPropertyName))
                {
                    return p_DataPropertyAvCellType[DataPropertyName];
                }
            }
            return null;
        }

        
        /// <summary>
        /// Sum results keyed by column name. p_SumListColumns keeps the names for CountAgregate to
        /// iterate while it writes into this dictionary.
        /// </summary>
        private Dictionary<string, decimal> p_SumColumns = new Dictionary<string, decimal>();
        private List<string> p_SumListColumns = new List<string>();

        /// <summary>
        /// Has some sum column ?
        /// </summary>
        /// <returns></returns>
        public bool HasSomeAgregate()
        {
            if (p_SumColumns.Count != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Add columns into sum columns collection
        /// </summary>
        /// <param name="columnName"></param>
        public void AddColumnToSumColumns(string columnName)
        {
            // A new sum column starts at 0 and is not counted until CountAgregate runs. Adding a
            // name twice does nothing.
            if (!p_SumColumns.ContainsKey(columnName))
            {
                p_SumColumns.Add(columnName, 0);
                p_SumListColumns.Add(columnName);
            }
        }



        /// <summary>
        /// The live dictionary. CountAgregate refreshes its values on every cell value change.
        /// </summary>
        public Dictionary<string, decimal> SumColumns
        {
            get
            {
                return p_SumColumns;
            }
        }

        public void CountAgregate()
        {
            // Sums each sum column over all rows of the DataTable, including rows hidden by the
            // view's filter, parsing each value's text with Decimal.Parse in the current culture.
            // The entry is written after each row that parses. A row that fails to parse, such as
            // DBNull giving an empty string, is skipped, so the values 1.5, DBNull and 2 leave
            // 3.5. If no row parses, the entry keeps its previous value.
            decimal iCount = 0;
            foreach (string item in p_SumListColumns)
            {
                foreach (DataRow r in ((DataTable)this.DataSource).Rows)
                {
                    try
                    {
                        iCount = iCount + Decimal.Parse(r[item].ToString());
                        p_SumColumns[item] = iCount;
                    }
                    catch
                    {

                        iCount = iCount + 0;
                    }
                }
                iCount = 0;
            }
        }
        #region Sorting
        /// <summary>
        /// Provede seřazení dle custom comparer. 
        /// </summary>
        /// <param name="comparer"></param>
        public virtual void SortByRawValue(IComparer<DataGridViewRow> comparer)
        {
            // Sorts the grid rows with the comparer, then rewrites the bound table in that order.
            // Each row's DataRow is imported into an empty clone, the table is cleared, and the
            // copies are imported back. The grid shows the new order only if the DefaultView has
            // no Sort of its own, and DataRow references held elsewhere no longer belong to the
            // table. With no DataSource the sorted list is discarded and nothing changes.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow r in this.Rows)
            {
                rows.Add(r);
            }
            rows.Sort(comparer);
            if (this.DataSource != null)
            {
                DataView dv = (this.DataSource as DataTable).DefaultView;
                DataTable tt = dv.Table.Clone();

                foreach (DataGridViewRow r in rows)
                {
                    tt.ImportRow((r.DataBoundItem as DataRowView).Row);
                }
                dv.Table.Rows.Clear();
                foreach (DataRow row in tt.Rows)
                {
                    dv.Table.ImportRow(row);
                }
            }
        }

        #endregion


        public void SetRowFilterForColumn(string DataPropertyName, string RowFilter)
        {
            // The stored filter is read in two ways. CiselnikDataViewInColumn looks it up by
            // column name. UseMeAndThrowMeAway looks it up by the cell type's full name, and only
            // during AddMetaDataInfo. Refresh only repaints and reloads no lookup data.
            if (p_RowFilters == null)
            {
                p_RowFilters = new Dictionary<string, string>();
            }

            if (p_RowFilters.ContainsKey(DataPropertyName))
            {
                p_RowFilters[DataPropertyName] = RowFilter;
            }
            else
            {
                p_RowFilters.Add(DataPropertyName, RowFilter);
            }
            this.Refresh();
        }

        public void ChangeColumnHeaderBySlashRSlashN()
        {
            // Only headers containing the exact sequence \n\r count. Each such header sets the
            // header row height to twice the measured text height plus one, so a measured height
            // of 16 gives 33, and the last match wins. Metadata must exist, and every registered
            // name needs a grid column.
            foreach (string key in p_DataPropertyColumnName.Keys)
            {
                if (p_DataPropertyColumnName[key].Contains("\n\r"))
                {
                    Size s = TextRenderer.MeasureText(p_DataPropertyColumnName[key], Columns[key].DefaultCellStyle.Font);
                    if (s.Height != 0)
                    {
                        this.ColumnHeadersHeight = 2 * s.Height + 1;
                    }
                }
            }
        }


        /// <summary>
        /// Overrides without calling the base, so the CellValidated event is not raised for this
        /// grid.
        /// </summary>
        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Does not call the base, so CellValuePushed is not raised; all colour and read-only rules
        /// are evaluated again instead.
        /// </summary>
        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            RepaintAllHelpers();
        }

        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            // Under Mono each column added to a bound grid rebinds it, and the old current cell is
            // left only after its row is gone.
            if (e.RowIndex < this.Rows.Count)
            {
                base.OnCellLeave(e);
            }
        }

        public string GetRowFilterForColumn(string DataPropertyName)
        {
            // Returns null when no filter was stored under that key.
            if (p_RowFilters != null)
            {
                if (p_RowFilters.ContainsKey(DataPropertyName))
                {
                    return p_RowFilters[DataPropertyName];
                }
            }
            return null;
        }


        #region Cache

        void UseCacheForHelpers()
        {
            // For each assigned helper name, adds a string DataColumn named "_helper_" plus the
            // name to the bound table, and a hidden grid column bound to it, unless the table
            // already has that column. Values are written once per binding, so editing a key later
            // does not refresh its helper text.
            if (this.DataSource == null)
            {
                return;
            }
            foreach (string item in helperColumns)
            {
                if (!((DataTable)(this.DataSource)).Columns.Contains("_helper_" + item))
                {
                    ((DataTable)(this.DataSource)).Columns.Add(new DataColumn("_helper_" + item, typeof(string)));

                    DataGridViewColumn textCol = new DataGridViewColumn();
                    textCol.DataPropertyName = "_helper_" + item;
                    textCol.Name = "_helper_" + item;
                    textCol.HeaderText = "_helper_" + item;
                    textCol.CellTemplate = new AvDataGridViewCell();
                    textCol.Visible = false;
                    this.Columns.Add(textCol);
                }
            }
            // Helper names must equal table column names exactly. A helper name with no such table
            // column still gets its hidden column above, which stays empty.
            foreach (DataColumn dr in ((DataTable)(this.DataSource)).Columns)
            {
                string column = dr.ColumnName;
                if (helperColumns.Contains(column))
                {
                    // Display values are cast to string, so anything other than a string put into
                    // the cache through AddKeyDisplayValue or KeyDisplay makes this loop throw
                    // InvalidCastException.
                    foreach (DataRow item in ((DataTable)(this.DataSource)).Rows)
                    {
                        // The key is looked up as is, in lowercase and trimmed in uppercase. A key
                        // with no cached display value leaves the helper cell empty.
                        string displayValue = (string)LookupKeyDisplayValue(item[column].ToString());
                        item["_helper_" + column] = (object)displayValue ?? DBNull.Value;
                    }
                }
            }
        }

        private object LookupKeyDisplayValue(string key)
        {
            // For the key "Ab " the candidates are "Ab ", "ab " and "AB". The first one present
            // wins, and null means none matched.
            object display;
            if (p_KeyDisplayValue.TryGetValue(key, out display)
                || p_KeyDisplayValue.TryGetValue(key.ToLower(), out display)
                || p_KeyDisplayValue.TryGetValue(key.Trim().ToUpper(), out display))
            {
                return display;
            }
            return null;
        }

        private void UseMeAndThrowMeAway(Type TypeOfCell)
        {
            UseMeAndThrowMeAway(TypeOfCell, null);
        }

        private void UseMeAndThrowMeAway(Type TypeOfCell, string DataPropertyName)
        {
            // Loads a lookup type into the key display cache when it is registered. An AvCiselnik
            // subclass is created by full name through its assembly, so it needs a public
            // parameterless constructor. The instance gets Aktual false, the property's parameters
            // and any filter, is loaded with NactiRucneData, is read into the cache with lowercase
            // keys, and is then disposed. ISupportDDAvGridView types add their DDDItems instead;
            // any other type, or null, adds nothing.
            if (p_CacheInfo == null)
            {
                p_CacheInfo = new Dictionary<string, Type>();
            }

            if (!p_CacheInfo.ContainsValue(TypeOfCell))
            {
                if(TypeOfCell != null && TypeOfCell.GetType() != null)
                {
                    if (TypeOfCell.IsSubclassOf(typeof(AvCiselnik)))
                    {
                        Assembly a = Assembly.GetAssembly(TypeOfCell);
                        AvCiselnik aC = (AvCiselnik)a.CreateInstance(TypeOfCell.ToString());

                        if (aC != null)
                        {
                            // Session.IsClient is set to true before the instance loads any data
                            // and is not restored afterwards.
                            CYVETO.CYVETOFramework.Session.IsClient = true;
                            aC.Aktual = false;               
                            if(DataPropertyName!=null)
                            {
                                Hashtable h = p_Params[DataPropertyName];
                                if (h != null)
                                {
                                    aC.AdditionalParms = h;
                                }
                            }

                            // This filter is looked up under the cell type's full name
                            // (Type.ToString), not under the column name. To affect this load,
                            // SetRowFilterForColumn must be called with that name as the key, and
                            // before AddMetaDataInfo.
                            if (p_RowFilters.ContainsKey(p_DataPropertyAvCellType[DataPropertyName].ToString()))
                            {
                                aC.CurrentDataView.RowFilter = p_RowFilters[p_DataPropertyAvCellType[DataPropertyName].ToString()];
                            }

                            aC.NactiRucneData();
                            // Reads the table behind CurrentDataView rather than the view, so rows
                            // hidden by its RowFilter are cached too.
                            foreach (DataRow dr in aC.CurrentDataView.Table.Rows)
                            {
                                string s = aC.GetValueToDisplay(dr);
                                AddKeyDisplayValue(dr[aC.KeyField].ToString().ToLower(), s);
                            }
                            
                            aC.Dispose();
                            aC = null;

                      
                        }
                        // Returns once an AvCiselnik subclass is handled, even when creation
                        // failed, so the ISupportDDAvGridView check below runs only for other
                        // types.
                        return;
                    }
                }

                if (TypeOfCell != null && TypeOfCell.GetType() != null)
                {
                    if (ImplementsISupportDDAvGridView(TypeOfCell))
                    {
                        Assembly a = Assembly.GetAssembly(TypeOfCell);
                        ISupportDDAvGridView aapi = (ISupportDDAvGridView)a.CreateInstance(TypeOfCell.ToString());
                        if (aapi != null)
                        {
                            CYVETO.CYVETOFramework.Session.IsClient = true;
                            if (aapi.DDDItems != null)
                            {
                                int i = 0;
                                foreach (String s in aapi.DDDItems.Keys)
                                {
                                    string display = aapi.DDDItems[s];
                                    // Keys are trimmed and uppercased, which matches the third
                                    // form LookupKeyDisplayValue tries.
                                    this.AddKeyDisplayValue(s.Trim().ToUpper(), display);
                                    i = i + 1;


                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #region Data


        
        private void orderColumnsByMetaData()
        {
            // Gives each registered data property, in the order its keys enumerate, a DisplayIndex
            // equal to its position, so registration order becomes column order: keys B then A put
            // B first. Properties without a grid column are skipped, and hidden unregistered
            // columns shift around the registered ones.
            Dictionary<int, String> poradiSloupcu = new Dictionary<int, String>();
            int i = 0;
            foreach (String col in p_DataPropertyColumnName.Keys)
            {
                poradiSloupcu.Add(i, col);
                i = i + 1;
            }
            foreach (int order in poradiSloupcu.Keys)
            {
                if (Columns[poradiSloupcu[order]] != null)
                {
                    Columns[poradiSloupcu[order]].DisplayIndex = order;
                }
            }
            this.Refresh();
            RepaintAllHelpers();
        }

        private AvCiselnik UseMeCreateViewAndThrowMeAway(Type TypeOfCell, bool Aktual, Hashtable AddParams)
        {
            // Unlike UseMeAndThrowMeAway, returns the loaded instance without disposing it, so the
            // caller owns it. Returns null when the type is null, is not an AvCiselnik subclass,
            // or cannot be created by name.
            AvCiselnik aC = null;
            if (TypeOfCell != null && TypeOfCell.GetType() != null)
            {
                if (TypeOfCell.IsSubclassOf(typeof(AvCiselnik)))
                {

                    Assembly a = Assembly.GetAssembly(TypeOfCell);
                    aC = (AvCiselnik)a.CreateInstance(TypeOfCell.ToString());
                    if (aC != null)
                    {
                        CYVETO.CYVETOFramework.Session.IsClient = true;
                        aC.Aktual = Aktual;

                        if (AddParams != null)
                        {
                            aC.AdditionalParms = AddParams;
                        }
                        aC.NactiRucneData();
                    }
                }
            }

            return aC;
        }


        /// <summary>
        /// Return sourceTable on CiselnikEnum value
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public System.Data.DataView CiselnikDataViewInColumn(string ColumnName, bool Aktual)
        {
           

            // ColumnName is a data property key, and an unregistered one throws
            // KeyNotFoundException. The type must be an AvCiselnik subclass, or aC stays null.
            // Here the filter is looked up by column name and applied after loading, and the
            // returned view belongs to an AvCiselnik instance that is not disposed.
            Type t = p_DataPropertyAvCellType[ColumnName];
            AvCiselnik aC = UseMeCreateViewAndThrowMeAway(t, Aktual, p_Params[ColumnName]);
         
            if (p_RowFilters.ContainsKey(ColumnName))
            {
                aC.CurrentDataView.RowFilter = p_RowFilters[ColumnName];
            }

            return aC.CurrentDataView;
        }

        #endregion


        #region Vzhled


        private void iniVzhledu()
        {
            // Heights come from p_DefaultColumnHeight as initialised (21). Changing
            // DefaultColumnHeight later does not resize anything set here. Both fonts are Tahoma
            // at the DefaultCellStyle font size, bold for headers.
            this.RowTemplate.Height = this.p_DefaultColumnHeight;
            this.ColumnHeadersHeight = this.p_DefaultColumnHeight;
            this.ColumnHeadersDefaultCellStyle.Font = new Font("Tahoma",
                DefaultCellStyle.Font.Size,
                FontStyle.Bold);
            this.RowsDefaultCellStyle.Font = new Font("Tahoma",
                DefaultCellStyle.Font.Size,
                FontStyle.Regular);
            this.ParentChanged += new EventHandler(AvGridView_ParentChanged);
            this.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            this.Controls.Add(searchAssistant);
            searchAssistant.Visible = false;
		}

        /// <summary>
        /// Copy cell value, not it's imcomplete ToStringu if present
        /// </summary>
        /// <returns></returns>
        public override DataObject GetClipboardContent()
        {
            // Ignores the selection and ClipboardCopyMode: only the current cell's Value is
            // copied, through ToString. A missing current cell or a null value copies an empty
            // string.
            if (CurrentCell != null && CurrentCell.Value != null)
            {
                return new DataObject(CurrentCell.Value.ToString());
            }
            else
            {
                return new DataObject(string.Empty);
            }
        }
        private void AvGridView_ParentChanged(object sender, EventArgs e)
        {
            // Each time the grid gets a non-null parent, a fresh menu is built and another
            // CellMouseEnter handler is attached. Header cells receive the menu only in
            // OnColumnAdded, so columns added before the first parent have none, and columns
            // present at a re-parenting keep the previous menu.
            if (this.Parent != null)
            {

                this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(new System.ComponentModel.Container());
                this.svStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.ssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.zrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.rmSloupceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.usSloupceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.usvsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.ukSloupecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
                this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
                this.SuspendLayout();
                // 
                // contextMenuStrip1
                // 
                this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.svStripMenuItem,
            this.ssToolStripMenuItem,
            this.zrToolStripMenuItem,
            this.toolStripSeparator1,
            this.usSloupceToolStripMenuItem,
            this.ukSloupecToolStripMenuItem,
            this.toolStripSeparator2,
            this.usvsToolStripMenuItem,
            this.rmSloupceToolStripMenuItem});
                this.contextMenuStrip1.Name = "contextMenuStrip1";
                this.contextMenuStrip1.Size = new System.Drawing.Size(218, 148);
                // 
                // svStripMenuItem
                // 
                this.svStripMenuItem.Name = "svStripMenuItem";
                this.svStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.svStripMenuItem.Text = "Seřadit vzestupně";
                this.svStripMenuItem.Image = global::WinControls.Properties.Resources.GridAZ;
                this.svStripMenuItem.CheckOnClick = true;
                this.svStripMenuItem.Click += new System.EventHandler(this.svStripMenuItem_Click);
                // 
                // ssToolStripMenuItem
                // 
                this.ssToolStripMenuItem.Name = "ssToolStripMenuItem";
                this.ssToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.ssToolStripMenuItem.Text = "Seřadit sestupně";
                this.ssToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridZA;
                this.ssToolStripMenuItem.CheckOnClick = true;
                this.ssToolStripMenuItem.Click += new System.EventHandler(this.ssToolStripMenuItem_Click);
                // 
                // zrToolStripMenuItem
                // 
                this.zrToolStripMenuItem.Name = "zrToolStripMenuItem";
                this.zrToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.zrToolStripMenuItem.Text = "Zrušit řazení";
                // Starts disabled; handleMenu enables it once the grid reports a sort order.
                this.zrToolStripMenuItem.Enabled = false;
                this.zrToolStripMenuItem.Click += new System.EventHandler(this.zrToolStripMenuItem_Click);
                // 
                // usSloupceToolStripMenuItem
                // 
                this.usSloupceToolStripMenuItem.Name = "usSloupceToolStripMenuItem";
                this.usSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usSloupceToolStripMenuItem.Text = "Upravit šířku sloupce";
                this.usSloupceToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridUSS;
                this.usSloupceToolStripMenuItem.Click += new System.EventHandler(this.usSloupceToolStripMenuItem_Click);
                // 
                // rmSloupceToolStripMenuItem
                // 
                this.rmSloupceToolStripMenuItem.Name = "rmSloupceToolStripMenuItem";
                this.rmSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.rmSloupceToolStripMenuItem.Text = "Zrušit automatickou šířku sloupců";
                this.rmSloupceToolStripMenuItem.Click += new System.EventHandler(this.rmSloupceToolStripMenuItem_Click);
                // 
                // ukSloupecToolStripMenuItem
                // 
                this.ukSloupecToolStripMenuItem.Name = "ukSloupecToolStripMenuItem";
                this.ukSloupecToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.ukSloupecToolStripMenuItem.Text = "Ukotvit sloupec";
                this.ukSloupecToolStripMenuItem.CheckOnClick = true;
                this.ukSloupecToolStripMenuItem.Image = global::WinControls.Properties.Resources.FreezeColumn;
                this.ukSloupecToolStripMenuItem.Click += new System.EventHandler(this.ukSloupecToolStripMenuItem_Click);
                // 
                // usSloupceToolStripMenuItem
                // 
                this.usSloupceToolStripMenuItem.Name = "usSloupceToolStripMenuItem";
                this.usSloupceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usSloupceToolStripMenuItem.Text = "Upravit šířku sloupce";
                this.usSloupceToolStripMenuItem.Image = global::WinControls.Properties.Resources.GridUSS;
                this.usSloupceToolStripMenuItem.Click += new System.EventHandler(this.usSloupceToolStripMenuItem_Click);
                // 
                // usvsToolStripMenuItem
                // 
                this.usvsToolStripMenuItem.Name = "usvsToolStripMenuItem";
                this.usvsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
                this.usvsToolStripMenuItem.Text = "Upravit šířky všech sloupců";
                this.usvsToolStripMenuItem.Click += new System.EventHandler(this.usvsToolStripMenuItem_Click);
                // 
                // toolStripSeparator1
                // 
                this.toolStripSeparator1.Name = "toolStripSeparator1";
                this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
                // 
                // toolStripSeparator2
                // 
                this.toolStripSeparator2.Name = "toolStripSeparator2";
                this.toolStripSeparator2.Size = new System.Drawing.Size(214, 6);
                this.CellMouseEnter +=new DataGridViewCellEventHandler(AvGridView_CellMouseEnter);
                this.contextMenuStrip1.Opened += new System.EventHandler(this.contextMenuStrip1_Opened);
                this.ResumeLayout();
                

            }
        }

        private void rmSloupceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stops grid-wide automatic sizing and leaves the current widths as they are.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            // actualCellColumnIndex comes from the last CellMouseEnter, which header cells also
            // raise, so the check mark reflects the column whose header was right-clicked.
            if (Columns[this.actualCellColumnIndex].Frozen)
            {
                ukSloupecToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else
            {
                ukSloupecToolStripMenuItem.CheckState = CheckState.Unchecked;
            }
        }

        private void ukSloupecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles Frozen on the column under the pointer; DataGridView also freezes every
            // column displayed to its left.
            Columns[actualCellColumnIndex].Frozen = !Columns[actualCellColumnIndex].Frozen;
        }

        private void AvGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            actualCellColumnIndex = e.ColumnIndex;
        }

        private void usvsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Switches every column to displayed-cells auto sizing, then reads the hovered
            // column's resulting width and pins that one column to it by setting its own
            // AutoSizeMode to None. The other columns keep sizing automatically until the menu
            // item that sets AutoSizeColumnsMode to None is used.
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            AllowUserToOrderColumns = true;
            AllowUserToResizeColumns = true;
            int width = Columns[actualCellColumnIndex].Width;
            Columns[actualCellColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Columns[actualCellColumnIndex].Width = width;
        }

        private void usSloupceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sizes the hovered column once. DisplayedCells fits it to the visible cells, the
            // fitted width is read, and switching back to None with that width keeps the size
            // while the user can still resize the column.
            Columns[actualCellColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            AllowUserToOrderColumns = true;
            AllowUserToResizeColumns = true;
            int width = Columns[actualCellColumnIndex].Width;
            Columns[actualCellColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            Columns[actualCellColumnIndex].Width = width;
    
        }




        private void zrToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(0);
        }

        private void ssToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(1);
        }

        private void svStripMenuItem_Click(object sender, EventArgs e)
        {
            handleMenu(2);
            
        }
        private void handleMenu(int x)
        {
            // x selects the action: 0 clears DefaultView.Sort, 1 sorts the hovered column
            // descending, 2 sorts it ascending, and 5 (from OnSorted) only syncs the menu. The
            // sort string is the data property followed by ASC or DESC, for example "Price DESC".
            // Nothing happens until the pointer has entered a cell.
            if (actualCellColumnIndex == -1)
            {
                return;
            }

            String columnName = Columns[actualCellColumnIndex].DataPropertyName;
            if (x != 5)
            {
                switch (x)
                {
                    case 0:
                        ((DataTable)this.DataSource).DefaultView.Sort = "";
                        break;
                    case 1:
                        ((DataTable)this.DataSource).DefaultView.Sort = columnName + " DESC";
                        break;
                    case 2:
                        ((DataTable)this.DataSource).DefaultView.Sort = columnName + " ASC";
                        break;
                    default:
                        break;
                }
            }

            // The check marks and the enabled state of the clear item follow the grid's SortOrder,
            // overriding what CheckOnClick set on the click.
            switch (this.SortOrder)
            {
                case SortOrder.None:
                    zrToolStripMenuItem.Enabled = false;
                    ssToolStripMenuItem.Checked = false;
                    svStripMenuItem.Checked = false;
     
                    break;
                case SortOrder.Ascending:
                    zrToolStripMenuItem.Enabled = true;
                    ssToolStripMenuItem.Checked = false;
                    svStripMenuItem.Checked = true;
                    break;
                case SortOrder.Descending:
                    zrToolStripMenuItem.Enabled = true;
                    svStripMenuItem.Checked = false;
                    ssToolStripMenuItem.Checked = true;
                    break;
            }


        }
        #endregion

        #region DerivedProperties
        public int DefaultRowHeight
        {
            get
            {
                return this.RowTemplate.Height;
            }
            set
            {
                // Besides the template, every existing row is resized, and user row resizing is
                // switched on.
                this.AllowUserToResizeRows = true;
                this.RowTemplate.Height = value;
                foreach (DataGridViewRow r in Rows)
                {
                    r.Height = value;
                }

                this.Refresh();
            }
        }



        public Hashtable CurrentColumnAdditionalParameters
        {
            get
            {
                // Reads the current cell's data property. There must be a current cell and the
                // property must be registered, or the lookup throws.
                Hashtable h = null;
                int i = CurrentCell.ColumnIndex;
                string s = GetDataPropertyNameOfColumnIndex(i);
                if (s != null)
                {
                    h = this.p_Params[s];
                }
                return h;
            }
        }


        /// <summary>
        /// Rule arrays behind Styles and ReadOnlyCon. Each element must implement
        /// IAvGridViewColumnCondition, because SortFlags casts them to it.
        /// </summary>
        private ZaltevexGridStyle[] p_GridStyles;
        private ReadOnlyConditions[] p_ReadOnlyConds;
        int p_DefaultColumnHeightForAvCiselnik = 21;
        int p_DefaultColumnHeight = 21;

        public int DefaultColumnHeightForAvCiselnik
        {
            get
            {
                return p_DefaultColumnHeightForAvCiselnik;
            }
            set
            {
                p_DefaultColumnHeightForAvCiselnik = value;
            }
        }

        public int DefaultColumnHeight
        {
            get
            {
                return p_DefaultColumnHeight;
            }
            set
            {
                p_DefaultColumnHeight = value;
            }
        }

        private string mEmptyGuidValue = "";
        /// <summary>
        /// Display text for the Guid.Empty key; init reads it once, at construction.
        /// </summary>
        public string EmptyGuidValue
        {
            get
            {
                return mEmptyGuidValue;
            }
            set
            {
                mEmptyGuidValue = value;
            }
        }

        public bool DetailsVisible
        {
            get
            {
                return mDetails;
            }
            set
            {
                mDetails = value;
            }
        }


        public void RepaintTableDefinedROCondition(string column, string roValue)
        {
            // Evaluates all rules against the current row as if the given column held roValue.
            // SortFlags applies a rule only when the value's type matches the rule's, so a string
            // roValue affects only rules with string values. A current row is required.
            PaintHelper(Columns[column].Index, CurrentRow.Index, roValue,null);
        }

        public void RepaintTableDefinedROCondition(int index, string roValue)
        {
            PaintHelper(index, CurrentRow.Index, roValue, null);
        }

        #endregion

        #region Gridview

        private void GridDataSourceChanged()
        {
            // Removes every grid column, including earlier "_helper_" columns, before building one
            // column per DataColumn. With no DataSource the grid is left empty. Each registered
            // cell type is instantiated by name on every rebuild just to test its kind, and the
            // instance is then discarded.
            List<String> delCol = new List<String>();
            foreach (DataGridViewColumn col in Columns)
            {
                delCol.Add(col.Name);
            }
            foreach (String x in delCol)
            {
                this.Columns.Remove(x);
            }
            if (DataSource == null)
            {
                return;
            }

            foreach (DataColumn col in ((DataTable)DataSource).Columns)
            {
                
                String colName = col.ColumnName;
                String colType = ((DataTable)DataSource).Columns[colName].DataType.ToString();
                // Sort mode is Automatic. The initial cell template is replaced in every branch
                // below.
                DataGridViewColumn cc = new DataGridViewColumn(new AvVirtualTextBoxCell());
                cc.SortMode = DataGridViewColumnSortMode.Automatic;
                cc.HeaderText = colName;
                Assembly a = null;
                Object x = null;
                cc.DataPropertyName = colName;
                cc.Name = colName;


                // Needs metadata registered first, because p_DataPropertyAvCellType is null until
                // AddMetaDataInfo runs.
                if (p_DataPropertyAvCellType.ContainsKey(colName))
                {
                    if (p_DataPropertyAvCellType[colName] != null)
                    {
                         a = Assembly.GetAssembly(p_DataPropertyAvCellType[colName]);
                         x = a.CreateInstance(p_DataPropertyAvCellType[colName].ToString());
                    }

                    // Header text and the read-only flag come from metadata only for registered
                    // properties. The others keep the DataColumn name as their header and are
                    // hidden further down.
                    if (p_DataPropertyColumnName.ContainsKey(colName) && p_DataPropertyColumnName[colName] != null)
                    {
                        cc.HeaderText = p_DataPropertyColumnName[colName];
                        cc.ReadOnly = p_DataPropertyReadOnly[colName];
                    }
                }
               
                // A registered type that is neither an AvCiselnik subclass nor an
                // ISupportDDAvGridView, such as a plain editor type, falls through to the choice
                // by data type.
                if (x != null && x.GetType().IsSubclassOf(typeof(AvCiselnik)))
                {
                    cc.CellTemplate = new AvVirtualCell();
                }
                else if (x != null && ImplementsISupportDDAvGridView(x.GetType()))
                {
                    cc.CellTemplate = new AvDDVirtualCell();
                }
                else
                {
                    switch (colType)
                    {
                        case "System.Boolean":
                            cc.CellTemplate = new AvDataGridViewCheckCell();
                            break;
                        case "System.Decimal":
                            // Decimal and Int32 columns get the AvTextBoxMoney editor type written
                            // into p_DataPropertyAvCellType. This replaces a registered non-lookup
                            // type and adds an entry for an unregistered column. Int32 columns
                            // also get a format option of 0 decimal places unless one already
                            // exists.
                            p_DataPropertyAvCellType[colName] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                            cc.CellTemplate = new AvVirtualTextBoxCell();
                            break;
                        case "System.Int32":
                            p_DataPropertyAvCellType[colName] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                            cc.CellTemplate = new AvVirtualTextBoxCell();
                            if (!FormatOptions.IsOptionForColumnDefined(colName))
                            {
                                FormatOptions.Add(colName, 0);
                            }
                            break;
                        case "System.DateTime":
                            p_DataPropertyAvCellType[colName] = typeof(CYVETO.WinControls.Basic.AvTextBoxDatum);
                            cc.CellTemplate = new AvVirtualTextBoxCell();
                            break;
                        default:
                            cc.CellTemplate = new AvDataGridViewCell();
                            break;
                    }
        
                }
                
                Columns.Add(cc);
                // A grid-wide filter set through SetRowFilterForGrid is applied to the table's
                // DefaultView again after each column is added, so it survives rebinding.
                if (rFilter != string.Empty)
                {
                    this.SetRowFilterForGrid(rFilter);
                }


            }
            // Ordering and header height are set only after every column exists.
            orderColumnsByMetaData();
            ChangeColumnHeaderBySlashRSlashN();

            // Columns without header metadata, including helper columns and unregistered table
            // columns, are hidden. Visible columns are aligned by data type: Boolean centred,
            // Int32 and Decimal right, DateTime left as it is, and any other type left.
            foreach (DataGridViewColumn col in this.Columns)
            {
                string columnName = col.Name;

                if (!p_DataPropertyColumnName.ContainsKey(columnName))
                {
                    col.Visible = false;
                }
                else
                {
                    String colType = ((DataTable)DataSource).Columns[columnName].DataType.ToString();
                    switch (colType)
                    {
                        case "System.DateTime":
                            break;
                        case "System.Boolean":
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            break;
                        case "System.Int32":
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        case "System.Decimal":
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            break;
                        default:
                            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            break;
                    }
                }
            }
        }

        public bool ImplementsISupportDDAvGridView(Type Type)
        {
            // Type.GetInterfaces includes interfaces inherited from base types and from other
            // interfaces, so an indirect implementation also counts.
            foreach (Type t in Type.GetInterfaces())
            {
                if(t== (typeof(ISupportDDAvGridView)))
                {
                    return true;
                }
            }
            return false;
        }

        private void AddNewColumnToGrid(string DataProperty)
        {
            // Single-column variant of the rebuild. It needs metadata for DataProperty and a
            // matching table column, or the lookups throw. It uses the same template choice and
            // alignment, but it does not hide, reorder or reapply the grid filter, and the column
            // is appended at the end.
            String colType = ((DataTable)DataSource).Columns[DataProperty].DataType.ToString();
            DataGridViewColumn cc = new DataGridViewColumn();
            cc.DataPropertyName = DataProperty;
            cc.Name = DataProperty;
            cc.HeaderText = p_DataPropertyColumnName[DataProperty];
            cc.ReadOnly = p_DataPropertyReadOnly[DataProperty];
            cc.SortMode = DataGridViewColumnSortMode.Automatic;
            Assembly a = null;
            Object x = null;
            if (p_DataPropertyAvCellType[DataProperty] != null)
            {
                a = Assembly.GetAssembly(p_DataPropertyAvCellType[DataProperty]);
                x = a.CreateInstance(p_DataPropertyAvCellType[DataProperty].ToString());
            }
            if (x != null && x.GetType().IsSubclassOf(typeof(AvCiselnik)))
            {
                cc.CellTemplate = new AvVirtualCell();
            }
            else if (x != null && ImplementsISupportDDAvGridView(x.GetType()))
            {
                cc.CellTemplate = new AvDDVirtualCell();
            }
            else
            {
                switch (colType)
                {
                    case "System.Boolean":
                        cc.CellTemplate = new AvDataGridViewCheckCell();
                        break;
                    case "System.Decimal":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                        cc.CellTemplate = new AvVirtualTextBoxCell();
                        break;
                    case "System.Int32":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxMoney);
                        cc.CellTemplate = new AvVirtualTextBoxCell();
                        if (!FormatOptions.IsOptionForColumnDefined(DataProperty))
                        {
                            FormatOptions.Add(DataProperty, 0);
                        }
                        break;
                    case "System.DateTime":
                        p_DataPropertyAvCellType[DataProperty] = typeof(CYVETO.WinControls.Basic.AvTextBoxDatum);
                        cc.CellTemplate = new AvVirtualTextBoxCell();
                        break;
                    default:
                        cc.CellTemplate = new AvDataGridViewCell();
                        break;
                }

            }
            switch (colType)
            {
                case "System.DateTime":
                    break;
                case "System.Boolean":
                    cc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case "System.Int32":
                    cc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                case "System.Decimal":
                    cc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    cc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
            }

            Columns.Add(cc);
        }

        #endregion


        #region Colors


        public ZaltevexGridStyle[] Styles
        {
            get
            {
                return p_GridStyles;
            }
            set
            {
                // Replacing the rules discards every row colour. Repainting all rows waits for the
                // second assignment of either rule array, which p_HelperCaller counts. Assigning
                // null clears the rules, after which painting applies only the read-only and
                // default colours.
                p_GridStyles = value;
                p_RowColors = new Dictionary<int, Color>();
                if (p_HelperCaller++ != 0)
                {
                    UsePaintHelperOnAllRows();
                }
            }
        }

        public ReadOnlyConditions[] ReadOnlyCon
        {
            get
            {
                return p_ReadOnlyConds;
            }
            set
            {
                // Read-only flags already set on cells are not undone when the rules are replaced.
                p_ReadOnlyConds = value;
                if (p_HelperCaller++ != 0)
                {
                    UsePaintHelper2OnAllRows();
                }
            }
        }




        /// <summary>
        /// Provede obarveni radku podle predanych podminek
        /// </summary>
        private void UsePaintHelperOnAllRows()
        {
            // For each rule, reads the rule's column from each row's DataRow rather than from the
            // grid cell, so the column need not be displayed, and passes the value to PaintHelper
            // with the rule's column name. The column index passed only has to be non-negative to
            // pass PaintHelper's check, because the given name is used instead. PaintHelper also
            // evaluates read-only rules for that column. DBNull counts as a value here.
            if (Rows != null && Columns != null && p_GridStyles != null)
            {
                foreach (ZaltevexGridStyle item in p_GridStyles)
                {
                    foreach (DataGridViewRow r in Rows)
                    {
                        Object value = ((DataRowView)(r.DataBoundItem)).Row[item.ColumnName];
                        if (value != null)
                        {
                            PaintHelper(777, r.Index, value, item.ColumnName);
                        }
                        
                    }
                }
            }
        }

        private bool IsColumnDefinedInColorHelper(string ColumnName)
        {
            // True when any colour rule names the column; the loop does not stop at the first
            // match.
            bool def=false;
            if (p_GridStyles != null)
            {
                foreach (ZaltevexGridStyle item in p_GridStyles)
                {
                    if (item.ColumnName == ColumnName)
                    {
                        def = true;
                    }
                }
            }
            return def;
        }


        private string rFilter=string.Empty;

        public void SetRowFilterForGrid(string filter)
        {
            // Stored even when the grid is unbound, so the next rebuild applies it. When bound, it
            // takes effect immediately on the DefaultView.
            rFilter = filter;
            if (this.DataSource != null)
            {
                ((DataTable)this.DataSource).DefaultView.RowFilter = filter;
            }
        }

        private bool IsColumnDefinedInROHelper(string ColumnName)
        {
            bool def = false;
            if (p_ReadOnlyConds != null)
            {
                foreach (ReadOnlyConditions item in p_ReadOnlyConds)
                {
                    if (item.ColumnName == ColumnName)
                    {
                        def = true;
                    }
                }
            }
            return def;
        }
        private void UsePaintHelper2OnAllRows()
        {
            // Same pass for read-only rules, skipping null elements. PaintHelper also evaluates
            // colour rules for each column named here.
            if (Rows != null && Columns != null && p_ReadOnlyConds != null)
            {

                foreach (ReadOnlyConditions item in p_ReadOnlyConds)
                {
                    foreach (DataGridViewRow r in Rows)
                    {
                        if (item != null)
                        {
                            Object value = ((DataRowView)(r.DataBoundItem)).Row[item.ColumnName];
                            if (value != null)
                            {
                                PaintHelper(777, r.Index, value, item.ColumnName);
                            }
                        }


                    }

                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Back colour precedence for data cells: a row colour from the rules first, then
            // DefaultReadOnlyColor for read-only cells, then DefaultCellColor. Row and column
            // headers are left alone. The rules are evaluated after base.OnCellPainting, so a
            // colour they set during this paint shows at the next paint of the cell.
            if (p_RowColors != null && p_RowColors.ContainsKey(e.RowIndex) && e.ColumnIndex >= 0)
            {
                e.CellStyle.BackColor = p_RowColors[e.RowIndex];
            }
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                e.CellStyle.BackColor = p_DefaultReadOnlyColor;
            }
            else if( (p_RowColors == null || p_RowColors.Count == 0 || !p_RowColors.ContainsKey(e.RowIndex) ))
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    e.CellStyle.BackColor = p_DefaultCellColor;
                }
            }

            base.OnCellPainting(e);

            PaintHelper(e.ColumnIndex,e.RowIndex,e.Value,null);
        }



        /// <summary>
        /// Defaults used by OnCellPainting: White for ordinary cells and WhiteSmoke for read-only
        /// ones.
        /// </summary>
        private Color p_DefaultCellColor = System.Drawing.Color.White;
        private Color p_DefaultReadOnlyColor = System.Drawing.Color.WhiteSmoke;
        public Color DefaultCellColor
        {
            get
            {
                return p_DefaultCellColor;
            }
            set
            {
                p_DefaultCellColor = value;
            }
        }
        public Color DefaultReadOnlyColor
        {
            get
            {
                return p_DefaultReadOnlyColor;
            }
            set
            {
                p_DefaultReadOnlyColor = value;
            }
        }

        private DataRow p_CurrentAvCiselnikDataRow;
        public DataRow CurrentAvCiselnikDataRow
        {
            get
            {
                return p_CurrentAvCiselnikDataRow;
            }
            set
            {
                p_CurrentAvCiselnikDataRow = value;
            }
        }




        /// <summary>
        /// Both ZaltevexGridStyle and ReadOnlyConditions rules are evaluated here. Each element must
        /// implement IAvGridViewColumnCondition, or the casts throw. Only rules whose ISloupec
        /// equals ColumnName are considered, and they are applied in array order, so a later colour
        /// rule overwrites an earlier one for the same row.
        /// </summary>
        private void SortFlags(object[] ObjectToSort, object Value, String ColumnName, int RowIndex)
        {
            string columnS = ColumnName;

            foreach (object x in ObjectToSort)
            {
                if (((IAvGridViewColumnCondition)x).ISloupec == ColumnName)
                {

                    object hodnotaProAvGridView = ((IAvGridViewColumnCondition)x).IHodnotaProAvGridView1;
                    // if it is equal to null, it should have only one
                    object hodnotaProAvGridView2 = ((IAvGridViewColumnCondition)x).IHodnotaProAvGridView2;
                    string sloupec = ((IAvGridViewColumnCondition)x).ISloupec;
                    string oROsloupec = ((IAvGridViewColumnCondition)x).IROSloupec;

                    AvGridViewColumnCondition sOperation =
                         ((IAvGridViewColumnCondition)x).AbstractColumnCondition;

                    Guid sortStyleId = ((IAvGridViewColumnCondition)x).ISortStyleId;

                    Color c = ((IAvGridViewColumnCondition)x).IColor;
                    // With no second value the rule compares against the first value twice, so
                    // BETWEEN can never hold for it and NOT_BETWEEN always does.
                    if (hodnotaProAvGridView2 == null)
                    {
                        hodnotaProAvGridView2 = hodnotaProAvGridView;
                    }

                    // A rule applies only when the cell value and both rule values share one
                    // runtime type. An Int32 rule never matches a Decimal cell, and a DBNull cell
                    // never matches a non-DBNull rule.
                    if (sloupec == columnS && hodnotaProAvGridView.GetType() == hodnotaProAvGridView2.GetType()
                        && Value.GetType() == hodnotaProAvGridView.GetType())
                    {

                        List<string> l = new List<string>();
                        object Comparison1 = Value;





                        // A result of -1 from Compare(rule, value) means the rule value is
                        // smaller, so MORE_THAN_1 means the cell value is greater than the rule. A
                        // rule of 10 and a cell of 15 give MORE_THAN_1 and NOT_EQUAL_TO_1.
                        int sRes1 = System.Collections.Comparer.DefaultInvariant.Compare(hodnotaProAvGridView, Comparison1);
                        int sRes2 = System.Collections.Comparer.DefaultInvariant.Compare(hodnotaProAvGridView2, Comparison1);

                        if (sRes1 == -1)
                        {
                            l.Add("MORE_THAN_1");
                        }
                        if (sRes1 == 0)
                        {
                            l.Add("EQUAL_TO_1");
                        }
                        else
                        {
                            l.Add("NOT_EQUAL_TO_1");
                        }
                        if (sRes1 == 1)
                        {
                            l.Add("LESS_THAN_1");
                        }

                        if (sRes2 == -1)
                        {
                            l.Add("MORE_THAN_2");
                        }
                        if (sRes2 == 0)
                        {
                            l.Add("EQUAL_TO_2");
                        }
                        else
                        {

                            l.Add("NOT_EQUAL_TO_2");
                     }
                        if (sRes2 == 1)
                        {
                            l.Add("LESS_THAN_2");
                        }

                        // BETWEEN is strict and does not depend on which bound is larger. Rule
                        // values 10 and 20 match 15 in either order, but they do not match 10 or
                        // 20.
                        if ((sRes1 == -1 && sRes2 == 1) || (sRes2 == -1 && sRes1 == 1))
                        {
                            l.Add("BETWEEN");
                        }
                        else
                        {
                            l.Add("NOT_BETWEEN");
                        }




                        // The rule's ISortStyleId picks the action. One of the two fixed ids
                        // selects row colouring (0) and the other selects read-only marking (1);
                        // any other id leaves the rule without effect.
                        int fId = -1;
                        switch (sortStyleId.ToString().ToUpper())
                        {
                            case "A7A3C0DB-CAAE-4C77-BAAE-2CF23438B336":
                                fId = 0;
                                break;
                            case "680C5938-DAD0-4D37-A59B-8FEA9E4C4DCC":
                                fId = 1;
                                break;
                            default:
                                break;
                        }


                        // MORE, MOREE, LESS and LESSE test the cell against the first value only,
                        // strictly or inclusively. Only EQUAL undoes its action when its test
                        // fails. For the other operators, OnCellValueChanged clears colours and
                        // read-only flags before re-evaluating.
                        switch (sOperation)
                        {
                            case AvGridViewColumnCondition.BETWEEN:
                                if (l.Contains("BETWEEN"))
                                {
                                    if (fId==0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }





                                }
                                break;
                            case AvGridViewColumnCondition.EQUAL:
                                if (l.Contains("EQUAL_TO_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }
                                else
                                {
                                    if (fId == 0)
                                    {
                                        // Removes the row colour only when it is this rule's
                                        // colour, so a colour that another rule set for the row
                                        // stays.
                                        if (p_RowColors.ContainsKey(RowIndex) && p_RowColors[RowIndex] == c)
                                        {
                                            p_RowColors.Remove(RowIndex);
                                        }
                                    }
                                    if (fId == 1)
                                    {
                                        // Clears read-only on the target column and records the
                                        // target on the source cell, as a matching rule does.
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, false);
                                    }
                                }
                                break;
                            case AvGridViewColumnCondition.MORE:

                                if (l.Contains("MORE_THAN_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }

                                break;
                            case AvGridViewColumnCondition.MOREE:

                                if (l.Contains("MORE_THAN_1") || l.Contains("EQUAL_TO_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }

                                break;
                            case AvGridViewColumnCondition.LESS:



                                if (l.Contains("LESS_THAN_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }
                                }

                                break;
                            case AvGridViewColumnCondition.LESSE:

                                if (l.Contains("LESS_THAN_1") || l.Contains("EQUAL_TO_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }
                                }

                                break;
                            case AvGridViewColumnCondition.NONE:

                                if (l.Contains("NONE"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }

                                break;
                            case AvGridViewColumnCondition.NOT_BETWEEN:

                                if (l.Contains("NOT_BETWEEN"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }
                                break;
                            case AvGridViewColumnCondition.NOT_EQUAL:
                                if (l.Contains("NOT_EQUAL_TO_1"))
                                {
                                    if (fId == 0)
                                    {
                                        DoActionColor(RowIndex, c);
                                    }
                                    if (fId == 1)
                                    {
                                        DoActionReadOnly(RowIndex, oROsloupec, columnS, true);
                                    }

                                }
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
        }

        private void DoActionColor(int RowIndex, Color Color)
        {
            // One colour per row. A later call overwrites an earlier one, so among several
            // matching rules the last one evaluated wins.
            if (!p_RowColors.ContainsKey(RowIndex))
            {
                p_RowColors.Add(RowIndex, Color);
            }
            else
            {
                p_RowColors[RowIndex] = Color;
            }
        }




        /// <summary>
        /// One-shot flag, so OnAllRowsCreated runs at most once per grid instance rather than once
        /// per binding.
        /// </summary>
        private int pFirstTime;

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            // Fires when the grid holds as many rows as the DataTable, whose count includes rows
            // hidden by a view filter, and as many columns as there are registered properties.
            // Every added batch then re-evaluates all rules over all rows.
            if (pFirstTime == 0 && Rows.Count == ((DataTable)DataSource).Rows.Count && Columns.Count == p_DataPropertyColumnName.Count)
            {
                OnAllRowsCreated();
                pFirstTime = 1;
            }
            RepaintHelpers();
        }

        public virtual void OnAllRowsCreated()
        {
            // Virtual hook. The base version sizes columns from row contents when
            // AutoResizeColumnsOnCreation is set.
            if (AutoResizeColumnsOnCreation)
            {
                ApplyAutoSize(AvAutoSizeRules.UseRows);
            }
        }

        private bool p_ResizeColumns;
        public bool AutoResizeColumnsOnCreation
        {
            get
            {
                return p_ResizeColumns;
            }
            set
            {
                p_ResizeColumns = value;
            }
        }

        private void DoActionReadOnly(int RowIndex, String ColumnIndex, String BasicColumnIndex, bool Ronly)
        {
            // ColumnIndex holds the target column's name, and BasicColumnIndex holds the name of
            // the column the rule tests. Both cells must implement ISupportAvReadOnlyCell, or the
            // casts throw. The target is recorded in the source cell's ReadOnlyColumn list even
            // when Ronly is false, so OnCellValueChanged can clear it after the source value
            // changes.
            if (!Columns.Contains(ColumnIndex))
            {
                return;
            }
            
            
            
            if (RowIndex == -1 )
            {
                return;
            }
            
            ((ISupportAvReadOnlyCell)(Rows[RowIndex].Cells[ColumnIndex])).ReadOnly = Ronly;





            if ((Columns.Contains(BasicColumnIndex)))
            {
                List<string> l = ((ISupportAvReadOnlyCell)(Rows[RowIndex].Cells[BasicColumnIndex])).ReadOnlyColumn;
                
                if (l == null)
                {
                    
                    l = new List<string>();
                    l.Add(ColumnIndex);
                }
                else if(!l.Contains(ColumnIndex))
                {
                    
                    l.Add(ColumnIndex);
                }
                
                ((ISupportAvReadOnlyCell)(Rows[RowIndex].Cells[BasicColumnIndex])).ReadOnlyColumn = l;
            }
        }




        protected void PaintHelper(int ColumnIndex, int RowIndex, Object Value, String ColumnName)
        {
            // A negative column index, such as the row header during painting, skips both rule
            // sets. When no name is given, the column's DataPropertyName is used. Colour rules run
            // before read-only rules.
            String actualColumnName = ColumnName;
            if (Styles != null && ColumnIndex >= 0)
            {
                if (ColumnName == null)
                {
                    actualColumnName = GetDataPropertyNameOfColumnIndex(ColumnIndex);
                    
                }
                SortFlags(Styles, Value, actualColumnName, RowIndex);
            }

            if (ReadOnlyCon != null && ColumnIndex >= 0)
            {
                if (ColumnName == null)
                {
                    actualColumnName = GetDataPropertyNameOfColumnIndex(ColumnIndex);
                }
                SortFlags(ReadOnlyCon, Value, actualColumnName, RowIndex);
            }
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Sums are recounted on every value change. For a column used by colour rules, the row
            // colour is dropped first. For a column used by read-only rules, the edited cell and
            // each column recorded in its ReadOnlyColumn list are made editable again. zmena stays
            // -1 when neither case applies; otherwise the rules are evaluated anew with the new
            // value, so only rules that still match reapply.
            base.OnCellValueChanged(e);
            if (HasSomeAgregate())
            {
                CountAgregate();
            }

            string DataProperty = null;
            int zmena = -1;
            if (e.RowIndex != -1 && e.ColumnIndex != -1)
            {
                DataProperty = GetDataPropertyNameOfColumnIndex(e.ColumnIndex);
            }
            if (DataProperty != null)
            {

                if (IsColumnDefinedInColorHelper(DataProperty))
                {
                    if (p_RowColors != null && p_RowColors.ContainsKey(e.RowIndex))
                    {
                        p_RowColors.Remove(e.RowIndex);
                    }
                    zmena = zmena+1;
                }
                if (IsColumnDefinedInROHelper(DataProperty))
                {
                    if (e.RowIndex != -1 && e.ColumnIndex != -1)
                    {
                        Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = false;
                        
                        List<string> l = ((ISupportAvReadOnlyCell)(Rows[e.RowIndex].Cells[e.ColumnIndex])).ReadOnlyColumn;
                        if (l != null)
                        {
                            foreach (string colName in l)
                            {
                                if (colName!= null)
                                {
                                    Rows[e.RowIndex].Cells[colName].ReadOnly = false;
                                    InvalidateCell(Rows[e.RowIndex].Cells[colName]);
                                }
                            }
                        }
                    }

                    zmena = zmena + 1;
                }
            }
            if (zmena != -1)
            {
                PaintHelper(e.ColumnIndex, e.RowIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value, null);
            }
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            // Uses the cell's current Value, not the FormattedValue being validated, and runs
            // before the base raises CellValidating.
            PaintHelper(e.ColumnIndex,e.RowIndex,Rows[e.RowIndex].Cells[e.ColumnIndex].Value, null);
            base.OnCellValidating(e);
        }
        public string GetNameFromColumn(string column)
        {
            // Returns the registered header text; an unregistered property throws
            // KeyNotFoundException.
            return p_DataPropertyColumnName[column].ToString();
        }

        private string GetDataPropertyNameOfColumnIndex(int index)
        {
           return Columns[index].DataPropertyName;
        }

        #endregion

        public void RepaintAllHelpers()
        {
            RepaintHelpers();
        }
        protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
        {
            base.PaintBackground(graphics, clipBounds, gridBounds);
        }

        /// <summary>
        /// Grid-wide decimal places, 2 by default. DefaultValue only tells the designer not to
        /// serialise the value 2.
        /// </summary>
        private int decimalPlaces = 2;
        [DefaultValue(2)]
        public virtual int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
            }
        }


        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

        }

        /// <summary>
        /// <para>
        /// Returns the default empty value for the column if it was set through AddMetaDataInfo.
        ///       
        ///       If column is designated to be  typeof(decimal) and not have DefaultEmptyColumnValue set, returns DefaultEmptyValueForDec<br />
        ///       If column is designated to be  typeof(int) and not have DefaultEmptyColumnValue set, returns DefaultEmptyValueForInt32<br />
        /// </para>
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>

        public object GetColumnDefaultEmptyValue(string columnName)
        {
            // An unregistered column, or no metadata at all, gives null, and a default given as
            // null gives an empty string. With no default given, a registered cell type of
            // typeof(decimal) gives DefaultEmptyValueForDec, typeof(Int32) gives
            // DefaultEmptyValueForInt32, and anything else gives null. The type tested is the one
            // passed as ColumnTypeForCell to AddMetaDataInfo, not the DataColumn type.
            object obj = null;
            if (p_ColumnDefaultEmptyValue != null)
            {
                if (p_ColumnDefaultEmptyValue.ContainsKey(columnName))
                {
                    obj = p_ColumnDefaultEmptyValue[columnName];
                    if (obj != null && obj.ToString() == columnDefaultEmptyValueNenastavenDef)
                    {
                        if (p_DataPropertyDataType[columnName] == typeof(decimal))
                        {
                            obj = DefaultEmptyValueForDec;
                        }

                        if (p_DataPropertyDataType[columnName] == typeof(Int32))
                        {
                            obj = DefaultEmptyValueForInt32;
                        }
                    }

                    // Any value still equal to the sentinel, meaning a column with no default and
                    // neither numeric type, becomes null.
                    if (obj != null && obj.ToString() == columnDefaultEmptyValueNenastavenDef)
                    {
                        obj = null;
                    }


                }
            }
            return obj;
        }



        /// <summary>
        /// Initialised with a boxed int 0, not a decimal. Assigning null stores an empty string.
        /// </summary>
        object _dDecimal = 0;

        public object DefaultEmptyValueForDec
        {
            get
            {
                return _dDecimal;
            }
            set
            {
                _dDecimal = value;
                if (_dDecimal == null)
                {
                    _dDecimal = "";
                }
            }
        }
        object _dInt32 = 0;

        public object DefaultEmptyValueForInt32
        {
            get
            {
                return _dInt32;
            }
            set
            {
                _dInt32 = value;
                if (_dInt32 == null)
                {
                    _dInt32 = "";
                }
            }
        }

        /// <summary>
        /// Stored as given. Assigning null throws NullReferenceException because the setter calls
        /// ToString.
        /// </summary>
        private string defDecimalPlaces = "ON ";
        public string DefaultDecimalValues
        {
            get
            {
                return defDecimalPlaces;
            }
            set
            {
                this.defDecimalPlaces = value.ToString();
            }
        }



        #region AutoSizeColumns

        /// <summary>
        /// Number of leading rows that CalculateSize measures, 20 by default.
        /// </summary>
        private int mRowsCount = 20;
        public int RowsCountForAutoSizeColumns
        {
            get
            {
                return mRowsCount;
            }
            set
            {
                this.mRowsCount = value;
            }
        }

        public enum AvAutoSizeRules
        {
            UseHeader,
            UseRows
        }

        private void ApplyAutoSize(AvAutoSizeRules Rules)
        {
            // Width is 10 plus the measured text width plus 10. UseRows takes the wider of the row
            // content and the header, then clamps to the registered limits when both are set.
            // Content 80 and header 60 give 100, and limits of 40 to 90 reduce that to 90. Every
            // column's data property needs size entries here, or the lookup throws.
            int iColumnBasicSize = 10;
            int leftMargin = 10;

            switch (Rules)
            {
                case AvAutoSizeRules.UseHeader:
                    foreach (DataGridViewColumn col in Columns)
                    {
                        int size = iColumnBasicSize + WinSize.ComputeControlWidth2(col.InheritedStyle.Font, col.HeaderText) + leftMargin;
                        col.Width = size;
                    }
                    break;
                case AvAutoSizeRules.UseRows:
                    foreach (DataGridViewColumn col in Columns)
                    {
                        int maxSize = iColumnBasicSize + CalculateSize(col) + leftMargin;
                        int headerSize = iColumnBasicSize + WinSize.ComputeControlWidth2(col.InheritedStyle.Font, col.HeaderText) + leftMargin;
                        
                        if (maxSize < headerSize)
                        {
                            maxSize = headerSize;
                        }
                        if (p_MinColumnSize != null && p_MinColumnSize != null)
                        {
                            int maxColSize = p_MaxColumnSize[col.DataPropertyName];
                            int minColSize = p_MinColumnSize[col.DataPropertyName];
                            if (minColSize != -1 && maxColSize != -1)
                            {
                                if (maxSize > maxColSize)
                                {
                                    maxSize = maxColSize;
                                }
                                if (maxSize < minColSize)
                                {
                                    maxSize = minColSize;
                                }
                            }
                        }

                        col.Width = maxSize;
                    }
                    break;
                default:
                    break;
            }


        }

        private int CalculateSize(DataGridViewColumn c)
        {
            // Scans at most RowsCountForAutoSizeColumns rows, keeping the index of the widest
            // formatted value, with each value measured in its own cell's font. It then measures
            // that value with the column's font. With 50 rows and the default of 20, only rows 0
            // to 19 count; no rows gives 0.
            int longestWordInd = 0;
            int longestStringInd = 0;
            int i = 0;

            foreach (DataGridViewRow r in Rows)
            {
                if (i >= RowsCountForAutoSizeColumns)
                {
                    break;
                }

                String newValue = r.Cells[c.Index].FormattedValue.ToString();
                Font nFont=  r.Cells[c.Index].InheritedStyle.Font;

                String oldClambda = Rows[longestStringInd].Cells[c.Index].FormattedValue.ToString();
                Font oFont = Rows[longestStringInd].Cells[c.Index].InheritedStyle.Font;

                int longestLenght = WinSize.ComputeControlWidth2(oFont, oldClambda);
                int testLenght = WinSize.ComputeControlWidth2(nFont, newValue);

                if (testLenght > longestLenght)
                {
                    longestStringInd = r.Index;
                }
               
                i++;
            }

            int size = 0;
            if (Rows != null && Rows.Count != 0)
            {
                size = WinSize.ComputeControlWidth2(c.InheritedStyle.Font, Rows[longestStringInd].Cells[c.Index].FormattedValue.ToString());
            }

            return size;
        }
        #endregion


        /// <summary>
        /// Set by a single right-click on a column header.
        /// </summary>
        int iClickedIndex = -1;

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            // Each new header gets the menu current at that moment. OnAllColumnsCreated fires
            // whenever the column count equals the number of registered properties, so metadata
            // must be registered before any column is added.
            e.Column.HeaderCell.ContextMenuStrip = contextMenuStrip1;
            if (Columns.Count == p_DataPropertyColumnName.Count)
            {
                OnAllColumnsCreated();
            }
        }


        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            // Any cell click moves the search column, header clicks included. A row-header click
            // passes -1 and stops searching.
            actualColumnIndexForTypoz = e.ColumnIndex;
            base.OnCellClick(e);
        }


        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            
            if (e.Button == MouseButtons.Right && e.Clicks == 1)
            {
                this.iClickedIndex = e.ColumnIndex;
              

            }
            
            // A single left click on a helper column sorts by its hidden "_helper_" column
            // instead, so rows are ordered by display text. The glyph goes from None to
            // Descending, from Ascending to Descending and from Descending to Ascending. The base
            // handling, including its ColumnHeaderMouseClick event, is skipped.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 )
            {
                if (helperColumns.Contains(this.Columns[e.ColumnIndex].DataPropertyName))
                {
                    ListSortDirection dir = ListSortDirection.Ascending;
                    switch (this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection)
                    {
                        case SortOrder.Ascending:
                            dir = ListSortDirection.Descending;
                            this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        case SortOrder.Descending:
                            dir = ListSortDirection.Ascending;
                            this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                            break;
                        case SortOrder.None:
                            dir = ListSortDirection.Descending;
                            this.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                            break;
                        default:
                            break;
                    }
                    
                    this.Sort(this.Columns["_helper_"+this.Columns[e.ColumnIndex].DataPropertyName], dir);
                    return;
                }
            }

            base.OnColumnHeaderMouseClick(e);
        }



        public virtual void OnAllColumnsCreated()
        {
        }

        private bool mDetails;




        /// <summary>
        /// Data property names assigned through AssignHelperColumnTo, read by UseCacheForHelpers
        /// and the header click.
        /// </summary>
        List<String> helperColumns = new List<String>();
        DataTable sortTable = new DataTable();
        #region DetailsFunctionality

        public DataGridViewCell DetailCell
        {

            get
            {
                return p_DataGridViewCell;
            }
        }



        private DataGridViewCell p_DataGridViewCell;
        private string p_DataColumnForDetail;

        public string DataColumnForDetail
        {
            get
            {
                return p_DataColumnForDetail;
            }
            set
            {
                p_DataColumnForDetail = value;
            }
        }

        /// <summary>
        /// True for any non-null value, the empty string included.
        /// </summary>
        public bool IsDataColumnForDetailSet
        {
            get
            {
                if (p_DataColumnForDetail != null)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            // The field is cleared before base disposal, which also disposes child controls such
            // as the search assistant.
            this.FormatOptions = null;
            base.Dispose(disposing);
        }
    }
}
