/*
 * Tracks objects in a shared in-memory table and tears down WinForms control trees. The table
 * methods lock on the class type, create the view on first use through inicializujView, and look
 * rows up by guid through the view's sort. VyhazejRekVsechnyCtrlNaCtrl walks the tree depth-first:
 * first the children, then the form of a document header, then the control's own OdstranSiObjekty,
 * and last, if asked, the clearing of Controls and both kinds of context menu. Each step has its
 * own try block, so a failure in one step does not skip the steps after it.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Zajišťuje zápis sledovaných objektů do tabulky a uvolňování controlů z paměti.
    /// </summary>
	public class KontrolaPameti
	{
		/// <summary>
		/// Static view shared by all callers and null until the first table method runs;
		/// inicializujView gives it Sort "guid" so that FindRows(guid) can search the guid column.
		/// </summary>
		private static System.Data.DataView seznamObjektu; //tabulka z pohledu je jiz sortnutá dle guid 

        /// <summary>
        /// Metoda rekurzivně projde daný control a všechny jeho controly, zavolá na nich OdstranSiObjekty()
        /// a vyčistí control.Controls, control.ContextMenuStrip a control.ContextMenu.
        /// </summary>
        public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl)
        {
            VyhazejRekVsechnyCtrlNaCtrl(ctrl, true);
        }

        /// <summary>
        /// Supplies a local counter for the recursion; the final count is thrown away.
        /// </summary>
        public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl, bool controlsClear)
        {
            int pocet = 0;
            VyhazejRekVsechnyCtrlNaCtrl(ctrl, ref pocet, controlsClear);
        }

        /// <summary>
        /// Metoda rekurzivně projde daný control a všechny jeho controly, zavolá na nich OdstranSiObjekty()
        /// a pokud je controlsClear, zavolá control.Controls.Clear(), vyprázdní a odebere control.ContextMenuStrip
        /// a pokud není null, projde a vyhodí položky control.ContextMenu a odebere ho.
        /// </summary>
		public static void VyhazejRekVsechnyCtrlNaCtrl(Control ctrl, ref int pocet, bool controlsClear)
		{
            // Once the application has started closing, nothing is released and the counter is not
            // incremented.
            if (Enviroment.ZaviraniAplikaceZahajenoB)
                return;

            // Counts every call, including calls for null controls and controls skipped as already
            // processed; e.g. a form with two children, one of which has a single child, gives 4.
            pocet++;

			try
			{

                if (ctrl != null)
                {
                    // The control is marked before descending, so a control reached a second time
                    // (for example through GetDokladForm) returns at once and is not cleaned
                    // twice.
                    if (ctrl is IControlRekUvolnPamet)
                    {
                        if (((IControlRekUvolnPamet)ctrl).CtrlUzProselRekurzivnimUvolnovanimPameti)
                        {
                            return;
                        }

                        ((IControlRekUvolnPamet)ctrl).NastavCtrlUzProselRekurzivnimUvolnovanimPameti();
                    }

                    // Each child clears only its own Controls, so ctrl.Controls is not modified
                    // while it is enumerated here.
                    try
                    {
                        // projede controly pod timto controlem a na kazdy rekurzivne vola tuto metodu.
                        foreach (Control control in ctrl.Controls)
                        {
                            VyhazejRekVsechnyCtrlNaCtrl(control, ref pocet, controlsClear);
                        }

                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        // A thread abort is reset so the thread keeps going, Win32 and
                        // null-reference errors are ignored, and other errors are only reported;
                        // the remaining steps still run.
                        SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception) { }
                    catch (NullReferenceException) { }
                    catch (Exception e)
                    {
                        CYVETOError.UserErrorsDeveloperOnly(e);
                    }

                    //ne vsechny formy maji Controls i kdyz by pro sve dedictvi mely vsechny mit.
                    try
                    {
                        // A document header can expose a form through GetDokladForm that is not
                        // reached through Controls; it is walked with the same counter and flag.
                        if (ctrl != null && ctrl is IHlavickaDokladu && ((IHlavickaDokladu)ctrl).GetDokladForm() != null)
                            VyhazejRekVsechnyCtrlNaCtrl(((IHlavickaDokladu)ctrl).GetDokladForm(), ref pocet, controlsClear);
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception) { }
                    catch (NullReferenceException) { }
                    catch (Exception e)
                    {
                        CYVETOError.UserErrorsDeveloperOnly(e);
                    }

                    try
                    {
                        // The OdstranSiObjektyVolano check keeps OdstranSiObjekty from running
                        // twice; it runs only after all children have been handled.
                        if (ctrl != null && ctrl is IOdstranSiObjekty && ((IOdstranSiObjekty)ctrl).OdstranSiObjektyVolano == false)
                        {
                            ((IOdstranSiObjekty)ctrl).OdstranSiObjekty();
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        SharedFramework.ResetAbort();
                    }
                    catch (Win32Exception) { }
                    catch (NullReferenceException) { }
                    catch (Exception e)
                    {
                        CYVETOError.UserErrorsDeveloperOnly(e);
                    }

                    //vyhodi controly tj. mdiko vsech jeho vnitrnich
                    if( controlsClear)
                    {
                        try
                        {
                            // The children were already cleaned by the recursion above, so this
                            // only detaches them.
                            ctrl.Controls.Clear();
                        }
                        catch (NotSupportedException) { }
                        catch (System.Threading.ThreadAbortException)
                        {
                            SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception) { }
                        catch (NullReferenceException) { }
                        catch (Exception e)
                        {
                            CYVETOError.UserErrorsDeveloperOnly(e);
                        }

                        //vyhodi context menu
                        try
                        {
                            if (ctrl.ContextMenuStrip != null)
                            {
                                // Items are removed before the strip is detached from the control.
                                ctrl.ContextMenuStrip.Items.Clear();
                                ctrl.ContextMenuStrip = null;
                            }
                        }
                        catch (NotSupportedException) { }
                        catch (System.Threading.ThreadAbortException)
                        {
                            SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception) { }
                        catch (NullReferenceException) { }
                        catch (Exception e)
                        {
                            CYVETOError.UserErrorsDeveloperOnly(e);
                        }

                        //vyhodi context menu
                        try
                        {
                            if (ctrl.ContextMenu != null)
                            {
                                // Items of the older ContextMenu are disposed recursively before
                                // the menu is detached.
                                ProjedMenuItemsAVyhazejJe(ctrl.ContextMenu.MenuItems);
                                ctrl.ContextMenu = null;
                            }
                        }
                        catch (NotSupportedException) { }
                        catch (System.Threading.ThreadAbortException)
                        {
                            SharedFramework.ResetAbort();
                        }
                        catch (Win32Exception) { }
                        catch (NullReferenceException) { }
                        catch (Exception e)
                        {
                            CYVETOError.UserErrorsDeveloperOnly(e);
                        }


                    }
                }
			}
            catch (System.Threading.ThreadAbortException)
            {
                SharedFramework.ResetAbort();
            }
            catch (Win32Exception) { }
            catch (NullReferenceException) { }
            catch (Exception e)
			{
				CYVETOError.UserErrorsDeveloperOnly(e);
			}
		}

        /// <summary>
        /// Works depth-first: for each item, its submenu first, then Dispose on the item, then
        /// Clear on the whole collection; every failure is swallowed so the remaining items are
        /// still processed, and a null collection does nothing.
        /// </summary>
        public static void ProjedMenuItemsAVyhazejJe(Menu.MenuItemCollection mic)
        {
            try
            {
                if (mic != null)
                {

                    try
                    {
                        foreach (MenuItem mi in mic)
                        {

                            try
                            {
                                //pokud ma tak vyhodi jeho podmenu
                                if (mi != null && mi.MenuItems != null && mi.MenuItems.Count > 0)
                                {
                                    ProjedMenuItemsAVyhazejJe(mi.MenuItems);
                                }
                            }
                            catch { }

                            //pak ji provoda dispose
                            try
                            {
                                // Sits in its own try, so the item is disposed even when releasing
                                // its submenu failed.
                                mi.Dispose();
                            }
                            catch
                            { }
                        }
                    }
                    catch
                    {
                    }
                    // Runs after the loop even if enumeration stopped midway.
                    mic.Clear();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a row only for developer or debug user types; any other type gets one informational
        /// row with no guid, and only while the table is empty. Guids are not checked for
        /// duplicates.
        /// </summary>
        public static void ZapisObjektDoTabulky(string guid, string popis )
        {
            lock (typeof(KontrolaPameti))
            {
                inicializujView();

                if (AvTrace.UserType == AvTrace.UserTypeEnum.developer || AvTrace.UserType == AvTrace.UserTypeEnum.debug)
                {
                    DataRow dr = seznamObjektu.Table.NewRow();
                    dr["guid"] = guid;
                    dr["popis"] = popis;
                    // casUvolneni is left empty; nothing in this class sets it.
                    dr["casVytvoreni"] = DateTime.Now;
                    seznamObjektu.Table.Rows.Add(dr);
                }
                else
                {
                    if ( seznamObjektu.Table.Rows.Count == 0)
                    {
                        DataRow dr = seznamObjektu.Table.NewRow();
                        dr["popis"] = "Sledování objektů v paměti probíha pouze v režimu ladění pro vývojáře.";
                        seznamObjektu.Table.Rows.Add(dr);
                    }
                }
            }
        }

        public static void ObnovPopisVTabulce(string guid, string popis)
        {
            lock (typeof(KontrolaPameti))
            {
                inicializujView();
                // Searches through the view's guid sort; if several rows share the guid only the
                // first one found is updated, and an unknown guid does nothing.
                if ( seznamObjektu.FindRows(guid).Length > 0 )
                    seznamObjektu.FindRows(guid)[0]["popis"] = popis;
            }
        }

        public static void VymazCelouTabulku()
        {
            lock (typeof(KontrolaPameti))
            {
                inicializujView();
                // Removes the rows but keeps the columns and the view, so no further
                // initialization is needed.
                seznamObjektu.Table.Clear();
            }
        }

        public static void OdmazniObjektZTabulky(string guid)
        {
            lock (typeof(KontrolaPameti))
            {
                try
                {
                    inicializujView();
                    // Rows added by ZapisObjektDoTabulky are in Added state while AcceptChanges is
                    // never called, so Delete removes them from the table at once; any error is
                    // swallowed.
                    if (seznamObjektu.FindRows(guid).Length > 0)
                        seznamObjektu.FindRows(guid)[0].Delete();
                }
                catch { }
            }
        }

		/// <summary>
		/// Returns a Copy, a snapshot of schema and data that later changes to the shared table do
		/// not affect; unlike the other table methods it takes no lock.
		/// </summary>
		public static System.Data.DataTable GetDataTable()
		{
			inicializujView();
			return seznamObjektu.Table.Copy();
		}
		
        /// <summary>
        /// The other table methods call this while holding the type lock; guid and popis are string
        /// columns and the two time columns are DateTime.
        /// </summary>
        private static void inicializujView()
        {
            if (seznamObjektu == null)
            {
                DataTable tabulkaMemStats = new DataTable();

                tabulkaMemStats.Columns.AddRange (new DataColumn[] { new DataColumn("guid"),
                                             new DataColumn("popis"),
                                             new DataColumn("casVytvoreni", typeof(System.DateTime)),
                                             new DataColumn("casUvolneni", typeof(System.DateTime)) });
               
                seznamObjektu = new DataView(tabulkaMemStats);
                seznamObjektu.Sort = "guid";
            }

        }
	}
}
