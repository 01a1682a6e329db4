/*
 * Builds a menu strip for an MDI container. It starts with a file section taken from the
 * container. Next comes one top-level item for each MODUL element flagged LightMenu="True" in the
 * agenda list XML fetched for the current application and session, with child items for that
 * module's flagged AGENDA elements. Window and help sections from the container close the strip.
 * Every module and agenda item is wired to OnClick, which hands the click to the container's
 * UdalostMenu. The container is cast to MainMdiContainerIsprofin throughout, so any other
 * container type makes those casts throw InvalidCastException.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Prizpusobeni;
using CYVETO.Client;
using CYVETO.WinControls.Report;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Definuje hlavní menu formuláře MainMdiContainerIsprofin
    /// </summary>
    public class cLightMenu : AvMenuStrip
    {
        /// <summary>
        /// The owner container, used for the section lookups in createMenu and for forwarding
        /// clicks in OnClick.
        /// </summary>
        private MainMdiContainer mMdi;

        public cLightMenu(MainMdiContainer mMdiC) 
        {
            mMdi = mMdiC;

            // The field has to be set before this call, because createMenu casts it and asks it
            // for menu sections.
            createMenu();
        }
        /// <summary>
        /// Definuje hlavní menu formuláře MainMdiContainerIsprofin
        /// </summary>
        private void createMenu()
        {
            //Soubor
            this.MenuItems.Add((ToolStripItem)((MainMdiContainerIsprofin)mMdi).VratKusMenu("soubor"));
            // dekomprimovaný soubor s definicí menu
            Sys.AvTrace.WriteToTrace("Begin NactiXML", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            // The service returns a fragment that can hold several MODUL elements side by side;
            // putting it inside a ROOT element gives it a single root so it can be iterated.
            XmlDocument inXmlDoc = new XmlDocument();
            inXmlDoc.AppendChild(inXmlDoc.CreateElement("ROOT"));
            inXmlDoc.DocumentElement.InnerXml = CYVETO.CYVETOFramework.AgendyXMLFile_Proxy.SeznamAgend(WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier.ToString(), CYVETO.CYVETOFramework.Session.Current.ID , CYVETOAplication.Instance.CYVETORozhrani);
            foreach(XmlNode node in inXmlDoc.DocumentElement)
            {
                // Text nodes, comments and elements with other names are skipped.
                if(node.NodeType == XmlNodeType.Element && node.Name == "MODUL")
                {
                    XmlElement nodeAgenda = (XmlElement)node;
                    // This is an exact, case-sensitive match. A value of "true" or a missing
                    // attribute (GetAttribute returns an empty string) leaves out the module and
                    // all of its agendas.
                    if(nodeAgenda.GetAttribute("LightMenu")=="True")
                    {
                        // A module item gets only Guid and Name, with no shortcut or icon; the
                        // agenda items below use Label and also get a shortcut and an icon.
                        cLightMenuItem itemAgenda = new cLightMenuItem(nodeAgenda.GetAttribute("Guid").ToString(), nodeAgenda.GetAttribute("Name").ToString(), new EventHandler(OnClick));
                        this.MenuItems.Add(itemAgenda); //Modul
                        foreach(XmlNode agenda in nodeAgenda)
                        {
                            if (agenda.NodeType == XmlNodeType.Element && agenda.Name == "AGENDA")
                            {
                                XmlElement agendaNode = (XmlElement)agenda;
                                if (agendaNode.GetAttribute("LightMenu") == "True")
                                {
                                    cLightMenuItem item = new cLightMenuItem(agendaNode.GetAttribute("Guid").ToString(),
                                        agendaNode.GetAttribute("Label").ToString(), new EventHandler(OnClick), agendaNode.GetAttribute("Shortcut"));
                                    // The ICOFile attribute is appended straight to the
                                    // application path; no separator is added here.
                                    item.Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + agendaNode.GetAttribute("ICOFile").ToString(), 16);
                                    itemAgenda.MenuItems.Add(item);

                                    // Unlike the LightMenu checks, this comparison ignores case,
                                    // so "True" and "TRUE" both add a separator after the item.
                                    if (string.Compare(agendaNode.GetAttribute("NasledujeOddelovac"), "true", true) == 0)
                                    {
                                        itemAgenda.MenuItems.Add(new AvToolStripSeparator());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //Okno
            this.MenuItems.Add((ToolStripItem)((MainMdiContainerIsprofin)mMdi).VratKusMenu("okno"));
            //Nápověda
            this.MenuItems.Add((ToolStripItem)((MainMdiContainerIsprofin)mMdi).VratKusMenu("napoveda"));
            // Together with the Begin entry above, this marks the start and end of the agenda XML
            // loading in the trace.
            CYVETO.Sys.AvTrace.WriteToTrace("End NactiXML", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }
        /// <summary>
        /// Ovladač událostí menu
        /// </summary>
        /// <param name="sender">Objekt, odkud událost vyšla</param>
        /// <param name="e">Parametry události</param>
        public void OnClick(object sender, EventArgs e)
        {
            ((MainMdiContainerIsprofin)mMdi).UdalostMenu(sender, e);
        }
    }
}
