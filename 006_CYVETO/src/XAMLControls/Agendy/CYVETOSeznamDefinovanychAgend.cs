/*
 * Finds an agenda definition by Guid among AGENDA elements nested in MODUL elements and returns it
 * as an AgendaItem, or null when none matches. The short overload passes null, so the document is
 * loaded through CYVETO.Client.Agendy.GetAgendyXMLFileZCache for sId.
 */
using System;

namespace CYVETO.XAMLControls.Agendy
{
    using Framework = CYVETO.CYVETOFramework;
    public class CYVETOSeznamDefinovanychAgend
    {
		public static Framework.IDefiniceAgendy VratDefiniciAgendy(Framework.DBGuid sId, string uid)
		{
			return VratDefiniciAgendy(sId, uid, null);
		}

		public static Framework.IDefiniceAgendy VratDefiniciAgendy(Framework.DBGuid sId, string uid, System.Xml.XmlDocument myXMLDoc)
		{
			AgendaItem myAgendaItem = null;

			if (myXMLDoc == null)
			{
				myXMLDoc = CYVETO.Client.Agendy.GetAgendyXMLFileZCache(sId);
			}
			// Only MODUL children of the root and their AGENDA children are scanned; deeper
			// elements are skipped.
			foreach(System.Xml.XmlNode myXMLNode in myXMLDoc.DocumentElement)
			{
				if (myXMLNode.NodeType == System.Xml.XmlNodeType.Element && myXMLNode.Name == "MODUL")
				{
					System.Xml.XmlElement myXMLElementModul;

					myXMLElementModul = (System.Xml.XmlElement) myXMLNode;
					foreach(System.Xml.XmlNode myAgendaXMLNode in myXMLElementModul)
					{
						if (myAgendaXMLNode.NodeType == System.Xml.XmlNodeType.Element && myAgendaXMLNode.Name == "AGENDA")
						{
							System.Xml.XmlElement myXMLElementAgenda;
							myXMLElementAgenda = (System.Xml.XmlElement) myAgendaXMLNode;
							// The comparison is exact and case-sensitive, and the loop does not
							// stop on a match, so with duplicate Guids the last one wins.
							// GetAttribute yields an empty string for a missing attribute.
							if (myXMLElementAgenda.GetAttribute("Guid").ToString() == uid)
							{
								myAgendaItem = new AgendaItem();
								myAgendaItem.ID = myXMLElementAgenda.GetAttribute("Guid").ToString();
								// Ampersands are removed, so "&Faktury" becomes "Faktury".
								myAgendaItem.Label = myXMLElementAgenda.GetAttribute("Label").ToString().Replace("&", "");
								myAgendaItem.Description = myXMLElementAgenda.GetAttribute("Description").ToString();
								myAgendaItem.Picture = myXMLElementAgenda.GetAttribute("ICOFile").ToString();
								myAgendaItem.AssemblyName = myXMLElementAgenda.GetAttribute("AssemblyName").ToString();
								myAgendaItem.ClassName = myXMLElementAgenda.GetAttribute("ClassName").ToString();
							}
						}
					}
				}
			}
			return myAgendaItem;
		}
    }
}
