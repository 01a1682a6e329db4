/*
 * Gathers version information as three XML fragments: client DLLs from a configured directory,
 * server files from the application path, and database script rows from adm_DB_version.
 * GetAllVersionInfoInOne returns them in that order. Each builder fills a wrapper element, takes
 * InnerXml and strips the wrapper tags textually, leaving only the inner elements.
 */
using System;
using System.Xml;
using System.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.IO;

namespace CYVETO.CYVETOFramework {
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.NEEADRESNE)]
    class cVersionInfoSingl : cBaseForSingl {
        public cVersionInfoSingl()
            : base() {
        }

		private string getServerVersionInfo(){
			string serverPath = CYVETO.Sys.SharedFramework.GetAppPath(true);
			XmlDocument verDoc = new XmlDocument();
			verDoc.AppendChild(verDoc.CreateNode(XmlNodeType.Element,"ServerVersionInfo", null));
			cVersionInfo.doplnVerzeDoNody(verDoc, verDoc.FirstChild,serverPath);
			
			string serverVerInfo = verDoc.InnerXml;
			serverVerInfo = serverVerInfo.Replace("</ServerVersionInfo>","");
			serverVerInfo = serverVerInfo.Replace("<ServerVersionInfo>","");
			return serverVerInfo;
		}

		private string getDllClientVersionInfo()
        {
			XmlDocument dllVerDoc = new XmlDocument();
			dllVerDoc.AppendChild(dllVerDoc.CreateNode(XmlNodeType.Element,"DllClientVersionInfo", null));

			// Without agentServerConfig.xml, the client part is an empty string.
			string path = CYVETO.Sys.SharedFramework.GetAppPath(true) + "\\agentServerConfig.xml";
            if (System.IO.File.Exists(path))
            {
                XmlDocument xdgs = new XmlDocument();
                xdgs.Load(path);
                XmlNodeList xnl = xdgs.GetElementsByTagName("vzorovyAdresar");

                string vzorovyAdresar = xnl.Count > 0 ? xnl[0].InnerText : "";
                // A directory of length 0 or 1 is appended to the application path; Length is
                // checked before Substring(0, 2) can run. Otherwise the value is used as it stands
                // only if it contains ":" or starts with a UNC double backslash. So "vzor" becomes
                // the app path plus "\vzor", while "C:\x" is kept.
                if (vzorovyAdresar.Length <= 1 || ((vzorovyAdresar.IndexOf(":") ==-1)
                    && vzorovyAdresar.Substring(0, 2) != "\\\\"))
                {
                    vzorovyAdresar = CYVETO.Sys.SharedFramework.GetAppPath(true) + "\\" + vzorovyAdresar;
                }

                // Versions are read only when exactly one vzorovyAdresar element exists and the
                // directory is present.
                if (xnl.Count == 1 && System.IO.Directory.Exists(vzorovyAdresar))
                {
					cVersionInfo.doplnVerzeDoNody(dllVerDoc, dllVerDoc.FirstChild,vzorovyAdresar);
                }
            }

			string dllVerInfo = dllVerDoc.InnerXml;
			dllVerInfo = dllVerInfo.Replace("</DllClientVersionInfo>","");
			dllVerInfo = dllVerInfo.Replace("<DllClientVersionInfo>","");
			// Removes the self-closing form produced when no versions were added.
			dllVerInfo = dllVerInfo.Replace("<DllClientVersionInfo />","");
			return dllVerInfo;


        }

		private string getDatabaseVersionInfo(DBGuid sId)
		{
			XmlDocument dbVerDoc = new XmlDocument();	
			dbVerDoc.AppendChild(dbVerDoc.CreateNode(XmlNodeType.Element,"DatabaseVersionInfo", null));
         
				
			XmlNode dbVerNode = dbVerDoc.CreateNode(XmlNodeType.Element,"DatabaseVersionInfo", null);
			// When running without a database, the database part is an empty string.
			if (! CYVETO.Sys.AvTrace.BezimBezDatabaze)
			{
				DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("adm_DB_version",sId);
				foreach(DataRow row in dt.Rows)
				{
					// One DBScript element is made per adm_DB_version row, with created,
					// created_by, sequence and version copied as text.
					XmlNode scrNode = dbVerDoc.CreateNode(XmlNodeType.Element,"DBScript", null);
					XmlNode created_atrib = dbVerDoc.CreateNode(XmlNodeType.Attribute,"created", null);
					XmlNode version_atrib = dbVerDoc.CreateNode(XmlNodeType.Attribute,"version", null);
                    XmlNode created_by_atrib = dbVerDoc.CreateNode(XmlNodeType.Attribute, "created_by", null);
                    XmlNode sequence_atrib = dbVerDoc.CreateNode(XmlNodeType.Attribute, "sequence", null);
					
					created_atrib.Value = row["created"].ToString();
					created_by_atrib.Value = row["created_by"].ToString();
					sequence_atrib.Value = row["sequence"].ToString();
					version_atrib.Value = row["version"].ToString();
				
					scrNode.Attributes.SetNamedItem(created_atrib);
					scrNode.Attributes.SetNamedItem(created_by_atrib);
					scrNode.Attributes.SetNamedItem(sequence_atrib);
					scrNode.Attributes.SetNamedItem(version_atrib);

					dbVerNode.AppendChild(scrNode);
				}           
							     
			}

			// dbVerNode's InnerXml holds only its DBScript children.
			string dbVerInfo = dbVerNode.InnerXml;
			dbVerInfo = dbVerInfo.Replace("</DatabaseVersionInfo>","");
			dbVerInfo = dbVerInfo.Replace("<DatabaseVersionInfo>","");
			return dbVerInfo;
		}

        /// <summary>
        /// Zajisti si 3 informace v jednom - dllka client a server a informace o verzi databaze
        /// </summary>
        [MethodSinglAttribute]
        public string[] GetAllVersionInfoInOne(DBGuid sId)
        {               
            // Fixed order: index 0 is client DLLs, 1 is server and 2 is database.
            return (new string[]{getDllClientVersionInfo(), getServerVersionInfo(), getDatabaseVersionInfo(sId)});
        }

       
    }
}
