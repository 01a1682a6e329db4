/*
 * Shows an information dialog (frmShowError) whose detail tab holds plain text, a read-only grid
 * bound to a DataTable, or a control the caller supplies. Each overload forwards to one of three
 * worker methods. A worker returns without showing anything once application shutdown has started,
 * or when the trace user type is WebService. Otherwise it builds a padded panel, sets
 * TextProOdeslani, adds the panel as a tab and shows the form, modally unless told otherwise. For
 * tables, a column-added handler reads the Hashtable kept in the grid's Tag to drop unlisted
 * columns and rename the headers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using CYVETO.Sys;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework {
    public class InfoWindows {
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId) {
            // Forwards with modalni set to true.
            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, sessionId, true);
        }

        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId, bool modalni) {
            // Once shutdown has started, no window is created.
            if (Enviroment.ZaviraniAplikaceZahajenoB) {
                return;
            }

            if (AvTrace.UserType != AvTrace.UserTypeEnum.WebService) {
                frmShowError err = new frmShowError(shortInfoMessage, detailInfoMessage, sessionId);
                Panel detailPanel = new Panel();
                detailPanel.DockPadding.All = 4;

                TextBox detailMemo = new TextBox();
                detailMemo.Dock = DockStyle.Fill;
                detailMemo.ScrollBars = ScrollBars.Both;
                detailMemo.Multiline = true;
                detailMemo.ReadOnly = true;
                detailMemo.Text = detailInfoMessage;
                detailPanel.Controls.Add(detailMemo);

                // Here the same detail text fills both the memo and TextProOdeslani.
                err.TextProOdeslani = detailInfoMessage;

                err.AddToTab(detailPanel);

                err.ZobrazSe(modalni);
            }
        }

        //Delam univerzalni metodu, ktera ma jen tabulkova data
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, DBGuid sessionId) {
            // Passing -1 as vyskaTextu makes the worker fall back to a 48-pixel memo.
            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, -1, sessionId, true);
        }
        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId) {
            UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, sessionId, true);

        }

        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, DBGuid sessionId, bool modalni) {
            // Passes 200 as sirkaSloupcu, along with the caller's modal flag.
            InfoWindows.UserInfo(shortInfoMessage, detailInfoMessage, textProOdeslani, table, htColumnNames, vyskaTextu, 200, sessionId, modalni);
        }

        public static void UserInfo(string shortInfoMessage, string detailInfoMessage, string textProOdeslani, DataTable table, Hashtable htColumnNames, int vyskaTextu, int sirkaSloupcu, DBGuid sessionId, bool modalni) {
            if (Enviroment.ZaviraniAplikaceZahajenoB) {
                return;
            }

            if (AvTrace.UserType != AvTrace.UserTypeEnum.WebService) {
                frmShowError err = new frmShowError(shortInfoMessage, detailInfoMessage, sessionId);
                Panel detailPanel = new Panel();
                detailPanel.DockPadding.All = 4;

                PanelProXPStyle gridPanel = new PanelProXPStyle();
                gridPanel.Dock = DockStyle.Fill;

                DataGridView gridControl = new DataGridView();
                // The handler is attached before DataSource is set, so it sees every column that
                // AutoGenerateColumns creates during binding.
                gridControl.ColumnAdded += new DataGridViewColumnEventHandler(grid_ColumnAdded);
                gridControl.AllowUserToAddRows = false;
                gridControl.AllowUserToDeleteRows = false;
                gridControl.AllowUserToOrderColumns = true;
                gridControl.AllowUserToResizeColumns = true;
                gridControl.AllowUserToResizeRows = true;
                gridControl.AutoGenerateColumns = true;
                gridControl.DataSource = table;
                gridControl.Dock = DockStyle.Fill;
                gridControl.BorderStyle = BorderStyle.None;

                // Tag carries the column name map to grid_ColumnAdded, which clears it after its
                // single pass.
                gridControl.Tag = htColumnNames;

                gridPanel.Controls.Add(gridControl);

                detailPanel.Controls.Add(gridPanel);

                TextBox detailMemo = new TextBox();
                detailMemo.Dock = DockStyle.Top;
                detailMemo.Multiline = true;
                detailMemo.ReadOnly = true;
                // Any negative value picks the default, so -1 gives 48, while 0 gives a
                // zero-height memo.
                if(vyskaTextu >= 0){
                    detailMemo.Height = vyskaTextu;
                }else{
                    detailMemo.Height = 48;
                }
                detailMemo.Text = detailInfoMessage;
                detailPanel.Controls.Add(detailMemo);

                // A null or empty textProOdeslani falls back to the detail message.
                if (textProOdeslani != null && textProOdeslani.Length > 0) {
                    err.TextProOdeslani = textProOdeslani;
                } else {
                    err.TextProOdeslani = detailInfoMessage;
                }

                err.AddToTab(detailPanel);

                err.ZobrazSe(modalni);
            }
        }

        /// <summary>
        /// Runs once per added column but acts only when the grid's column count equals the
        /// table's. For a 5-column table, the calls for columns 1 to 4 do nothing and the fifth
        /// call does the work.
        /// </summary>
        private static void grid_ColumnAdded(object sender, DataGridViewColumnEventArgs e) {
            DataGridView gridControl = (DataGridView)sender;
            if (gridControl.Tag != null && gridControl.Tag is Hashtable && gridControl.DataSource != null && gridControl.DataSource is System.Data.DataTable) {
                DataTable table = (DataTable)gridControl.DataSource;
                if (table.Columns.Count == gridControl.Columns.Count) {
                    Hashtable htColumnNames = (Hashtable)gridControl.Tag;
                    if (table != null && htColumnNames != null && gridControl.Columns.Count > 0) {
                        foreach (DataColumn col in table.Columns) {
                            if (!htColumnNames.Contains(col.ColumnName)) {
                                gridControl.Columns.Remove(col.ColumnName);
                            }
                        }
                    }
                    if (gridControl.Columns.Count > 0) {
                        foreach (DataGridViewColumn col in gridControl.Columns) {
                            col.ReadOnly = true;
                            if (table != null && htColumnNames != null) {
                                // Each column left after the removals has its DataPropertyName as
                                // a key in the map, so the lookup finds the caption that becomes
                                // its header text.
                                col.HeaderText = htColumnNames[col.DataPropertyName].ToString();
                            }
                        }
                    }
                    // Clearing Tag makes the guard fail on any later ColumnAdded event, so the
                    // filtering and renaming happen only once.
                    gridControl.Tag = null;

                }
            }
        }

        //Jeste jednu univerzalni metodu
        public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId) {
            InfoWindows.UserInfo(shortInfoMessage, textProOdeslani, controlDoDetailu, sessionId, true);
        }

        /// <summary>
        /// The caller's control goes into the detail panel as it is, with no docking set here.
        /// </summary>
        public static void UserInfo(string shortInfoMessage, string textProOdeslani, Control controlDoDetailu, DBGuid sessionId, bool modalni) {
            if (Enviroment.ZaviraniAplikaceZahajenoB) {
                return;
            }

            if (AvTrace.UserType != AvTrace.UserTypeEnum.WebService) {
                // textProOdeslani serves as the form's detail text and also as TextProOdeslani.
                frmShowError err = new frmShowError(shortInfoMessage, textProOdeslani, sessionId);
                Panel detailPanel = new Panel();
                detailPanel.DockPadding.All = 4;

                detailPanel.Controls.Add(controlDoDetailu);

                err.TextProOdeslani = textProOdeslani;

                err.AddToTab(detailPanel);

                err.ZobrazSe(modalni);
            }
        }
    }
}
