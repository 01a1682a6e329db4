using System.Web;
using System.Web.SessionState;
using Microsoft.Win32;
using System.Collections;
using System.Runtime.Remoting;
using System.ServiceModel;
using System.Xml;
using System.Data;
using System.Data.SqlClient;

#if SQL2005ATTRIBUTES
using Microsoft.ApplicationBlocks.Data;
#else
#endif
using CYVETO.Sys;
using CYVETO.WinControls;
using System.Windows.Forms;
using System.Management;
using System.IO;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using System.ServiceModel.Description;
using CYVETO.Prizpusobeni;
using System.IO.MemoryMappedFiles;

namespace CYVETO.CYVETOFramework
{
    [ServerSideAttribute(ServerMode.ExchangeServer)]
    internal class UserFunctionSingl : cBaseForSingl
    {

        public UserFunctionSingl()
        {
        }

        [MethodSinglAttribute]
        public string GetConnectionPort()
        {
            string port = null;

            if (System.IO.File.Exists(Enviroment.ServerInfo.GetServerPath + "\\server.config"))
            {
                // Create a document.
                XmlDataDocument doc = new XmlDataDocument();
                doc.XmlResolver = null;

                // Load a document.
                doc.Load(Enviroment.ServerInfo.GetServerPath + "\\server.config");


                if (doc.GetElementsByTagName("channel").Count > 0)
                {
                    XmlNodeList nodeChannel = doc.GetElementsByTagName("channel");

                    if (nodeChannel[0].Attributes["port"] != null)
                    {
                        port = nodeChannel[0].Attributes["port"].Value;
                    }
                }
            }

            return port;
        }

        [MethodSinglAttribute]
        public System.Collections.Hashtable LoadParameters(System.Collections.Hashtable parametrs, DBGuid Session_ID)
        {
            System.Collections.ArrayList ret = new ArrayList(parametrs.Keys);

            cParametr par = null;
            foreach (string str in ret)
            {
                par = new cParametr(Session_ID);
                par.ServerLoad(str);
                parametrs[str] = par.Hodnota.ToString();
                par.Reset();
                par = null;
            }

            return parametrs;
        }

        [MethodSinglAttribute]
        public void SaveParameters(System.Collections.Hashtable parametrs, DBGuid Session_ID)
        {
            cParametr par = null;

            foreach(DictionaryEntry  dice in parametrs)
            {
                par = new cParametr(Session_ID);
                par.ServerLoad(dice.Key.ToString());
                if(dice.Value != null)
                {
                    par.Hodnota = (DBString)dice.Value.ToString();
                }
                else
                {
                    par.Hodnota = (DBString)(string)null;
                }
                par.ClientSave();
                par.Reset();
                par = null;
            }
        }

        [MethodSinglAttribute]
        public int GetYearFromUcetniRok(DBGuid _cUcetniRok_id, DBGuid _Session_ID)
        {
            int rok = 2000;
            cUcetniRok ucetni_rok = new cUcetniRok(_Session_ID);
            ucetni_rok.ServerLoad(_cUcetniRok_id.ToString());
            rok = ucetni_rok.PlatiOd.ToDateTime().Year;
            return rok;
        }

        [MethodSinglAttribute]  
        public string GetIdFromCiselnik(DBGuid sessionId, string sqlObjectName, string where, CYVETODataCommunication.CYVETODataProviderParameters aparams)
        {
            DataTable dt = CYVETODataCommunication.GetDataTableFromDataStore(sqlObjectName, sessionId, null, where, aparams);
            return dt.Rows[0]["id"].ToString();
        }
    }
}
