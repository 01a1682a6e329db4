/*
 * Builds an XML report of versions from four sources under one VersionInfo element. GetVersionInfo
 * fills the client part itself from the DLL files in the application folder, through
 * doplnVerzeDoNody. It fills the other three parts from the strings that
 * cVersionInfoSingl_Proxy.GetAllVersionInfoInOne returns for the session.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.Management;


namespace CYVETO.CYVETOFramework
{
	public class cVersionInfo
	{
		public static XmlDocument GetVersionInfo(DBGuid sId)
		{
			XmlDocument document = new XmlDocument();
            // root is attached to the document at once, while the four part elements are attached
            // only after they are filled.
            XmlNode root = document.CreateNode(XmlNodeType.Element, "VersionInfo", null);
            document.AppendChild(root);
			XmlNode clientNode = document.CreateNode(XmlNodeType.Element, "ClientVersionInfo", null);
			XmlNode dllClientNode = document.CreateNode(XmlNodeType.Element, "DllClientVersionInfo", null);
			XmlNode serverNode = document.CreateNode(XmlNodeType.Element, "ServerVersionInfo", null);
			XmlNode dbNode = document.CreateNode(XmlNodeType.Element, "DatabaseVersionInfo", null);

            string path = SharedFramework.GetAppPath(true);
            doplnVerzeDoNody(document, clientNode, path);

			string[] verze = cVersionInfoSingl_Proxy.GetAllVersionInfoInOne(sId);
			// The array must hold at least three entries, each a well-formed XML fragment, because
			// InnerXml parses its text and throws otherwise.
			dllClientNode.InnerXml = verze[0];
			serverNode.InnerXml = verze[1];
			dbNode.InnerXml = verze[2];

			root.AppendChild(clientNode);
			root.AppendChild(dllClientNode);
			root.AppendChild(serverNode);
			root.AppendChild(dbNode);
			return document;
        }

        internal static void doplnVerzeDoNody(XmlDocument document, XmlNode root, string cesta)
        {

            // Only the folder itself is searched, not subfolders. Each matching file becomes one
            // File element with fullName, name and version attributes.
            string[] dllSoubory = Directory.GetFiles(cesta, "*.dll");

            foreach (string dllSoubor in dllSoubory)
            {
                FileVersionInfo verze = FileVersionInfo.GetVersionInfo(dllSoubor);
                XmlNode soubor = document.CreateNode(XmlNodeType.Element, "File", null);

                XmlNode fullName = document.CreateNode(XmlNodeType.Attribute, "fullName", null);
                XmlNode name = document.CreateNode(XmlNodeType.Attribute, "name", null);
                XmlNode version = document.CreateNode(XmlNodeType.Attribute, "version", null);

                fullName.Value = verze.FileName;
                name.Value = Path.GetFileName(verze.FileName);
                version.Value = verze.FileVersion;

                soubor.Attributes.SetNamedItem(fullName);
                soubor.Attributes.SetNamedItem(name);
                soubor.Attributes.SetNamedItem(version);

                // The search covers File elements already connected to the document. One whose
                // name attribute equals this file name, compared with exact case, stops this
                // element from being appended.
                XmlNodeList xmlSoubory = document.GetElementsByTagName("File");
                foreach (XmlNode xmlSoubor in xmlSoubory)
                {
                    if (xmlSoubor.Attributes["name"].Value == name.Value)
                    {
                        soubor = null;
                        break;
                    }
                }

                if (soubor != null)
                {
                    root.AppendChild(soubor);
                }
            }
        }
	}
}
