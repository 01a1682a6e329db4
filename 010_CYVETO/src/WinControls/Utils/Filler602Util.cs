/*
 * Opens a 602XML Filler form filled with application data. The data XML is written to a temp file
 * with a unique GUID name, the form file is fetched through ReadServerFiles, and Filler602.exe is
 * started with both paths. The static entry points create a new instance for every call. If the
 * temp file cannot be written, a message is shown and the exception rethrown. A form lookup
 * failure becomes an OnlyMessageBoxException. A failure to start the process is only shown to the
 * user.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Utils
{
	public class Filler602Util
	{
        public static void SpustForm(string formular_nazev, string xml)
        {
            Filler602Util objekt = new Filler602Util();
            objekt.spustForm(formular_nazev, xml);
        }
        public static void SpustForm(string formular_nazev, DataSet data_xml)
        {
            // Accept changes only exists because when the server serializes the dataset
            // XML is necessary that all changes are accepted to avoid some error in the format.
            // This is a abnormal behavior of XML dataset. In some situation when a dataset is 
            // created by the programmer XML serializes properly, but in another situations
            // it not serializes well. So thi workaround is used to preventive correct functionality.
            data_xml.AcceptChanges();

            Filler602Util objekt = new Filler602Util();
            objekt.spustForm(formular_nazev, data_xml.GetXml());
        }

        /// <summary>
        /// Fetches a template file the same way as a form and reads it as a DataSet, which gives
        /// callers the data shape to fill.
        /// </summary>
        public static DataSet GetDataTemplate(string formular_data_template)
        {
            Filler602Util f = new Filler602Util();
            string path = f.getFormPath(formular_data_template);

            DataSet ret = new DataSet();
            ret.ReadXml(path);

            return ret;
        }

		private void spustForm(string formular_nazev , string xml)
		{
            string xml_cesta = createXMLTempFile(xml);
            string formular_cesta = getFormPath(formular_nazev);
            callFiller(formular_cesta, xml_cesta);
		}

        private string createXMLTempFile(string xml)
        {
            // Doplni sablonu do formulare
            string soubor = System.IO.Path.Combine(Enviroment.GetTempPath(), Guid.NewGuid().ToString()+".xml");

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Without a resolver, no external DTDs or entities are fetched while the XML is
                // parsed.
                xmlDoc.XmlResolver = null;

                xmlDoc.InnerXml = xml;
                xmlDoc.Save(soubor);
                return soubor;
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Nelze vytvořit dočasný soubor pro 602XML Filler \n" + ex.Message.ToString(),"602XML Filler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw;
            }
        }

        private void callFiller(string formular_cesta, string xml_cesta)
        {
            try
            {
                // The paths are quoted so that spaces in them do not split the arguments, and "-s"
                // is passed after them.
                Process vyrizovanyProces = Process.Start(new ProcessStartInfo() { FileName = this.getFillerPath(), Arguments = "\"" + formular_cesta + "\" \"" + xml_cesta + "\" -s" });
                vyrizovanyProces.CloseMainWindow();
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Nelze spustit 602Filler \n" + ex.Message.ToString(), "602XML Filler", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private string getFormPath(string formular_nazev)
        {
            // Stahne 602XML forms - neni pouzito Crystal Reports
            string formular_cesta = null;

            try
            {
                ReadServerFiles reader = new ReadServerFiles();
                // Uses the same folder names for fetching forms and data templates.
                formular_cesta = reader.ReturnLocation(formular_nazev, "TempRPT", "SablonyRPT");
            }
            catch (Exception e)
            {
                // Recognises a locked file only by the English text of the exception message.
                if (e.Message.IndexOf("used by another process") != -1)
                {
                    throw new OnlyMessageBoxException("Nelze otevřít formulář " + formular_nazev + "." + Environment.NewLine + "Formulář je již otevřen.");
                }
                else
                {
                    throw new OnlyMessageBoxException("Nelze otevřít formulář " + formular_nazev + "\n" + e.Message.ToString());
                }
            }

            return formular_cesta;
        }

        private string getFillerPath()
        {
            // Builds the fixed install path under the Program Files folder.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "/Software602/602XML/Filler/Filler602.exe";
        }
	}
}
