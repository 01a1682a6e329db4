/*
 * Keeps user-edited texts in texty.xml, in the non-deleted directory under the application path,
 * behind the NacitatPopiskyZTextyXml switch. Item elements under the root hold a UID and a Text
 * for captions. The popisky_sloupcu element holds one element per agenda UID with a nazevSloupce
 * and popisek pair for grid column headers. DownLoadFile fetches or creates the file and caches it
 * in textyXml. Every save writes it back and, in client-server mode, uploads it. ReadPopisek and
 * SavePopisek form an edit mode that lays yellow text boxes over dynamic labels and later writes
 * back the changed captions.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic; 
namespace CYVETO.WinControls.Utils
{
	public class Texty
	{
        #region Konstruktor
        private Texty()
		{
        }
        #endregion
        #region SouborTextyXML
        /// <summary>
        /// Set by the SavePopisek call for a child and read by its parent's loop, so the parent can
        /// step back after a child overlay was disposed.
        /// </summary>
        private static bool resetCount = false;
        private static bool nacitatPopiskyZTextyXml = false;
        private static XmlDocument textyXml;
        /// <summary>
        /// For each name in nazvySloupcu that has a stored element under the agenda UID, writes the
        /// label into the same index of popiskySloupcu, which must be at least as long. Example:
        /// names {"A","B"} with a stored B gives popiskySloupcu[1] and returns true. It returns
        /// false if nothing matched or the feature is off.
        /// </summary>
        public static bool VratPopiskySloupcu(string uidAgendy, string[] nazvySloupcu, string[] popiskySloupcu)
        {
            bool bRet = false;
            try
            {
                if (nacitatPopiskyZTextyXml)
                {
                    // The file is loaded only if nothing is cached yet.
                    if (textyXml == null)
                    { DownLoadFile(); }
                    if (textyXml != null &&
                        textyXml.DocumentElement["popisky_sloupcu"] != null)
                    {
                        foreach (XmlNode nPopisky in textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy))
                        {

                            if (nPopisky.Attributes["nazevSloupce"] != null &&
                                nPopisky.Attributes["popisek"] != null)
                            {
                                int i = 0;
                                foreach (String nazevSloupce in nazvySloupcu)
                                {
                                    if (nPopisky.Attributes["nazevSloupce"].Value == nazevSloupce)
                                    {
                                        popiskySloupcu[i] = nPopisky.Attributes["popisek"].Value;
                                        bRet = true;
                                    }
                                    i++;
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Exception) { throw; }
            return bRet;
        }
        public static void SmazPopiskySloupcuProAgendu(string uidAgendy)
        {
            try
            {
                if (nacitatPopiskyZTextyXml)
                {
                    // The file is reloaded from disk before editing.
                    DownLoadFile();
                    if (textyXml != null &&
                        textyXml.DocumentElement["popisky_sloupcu"] != null)
                    {

                        XmlNodeList nodeList = textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy);
                        if (nodeList != null && nodeList.Count > 0)
                        {
                            int son = nodeList.Count - 1;
                            // GetElementsByTagName returns a live list that shrinks as nodes are
                            // removed. Walking it backwards keeps the remaining indexes valid.
                            for (int i = son; i >= 0; i--)
                            {
                                textyXml.DocumentElement["popisky_sloupcu"].RemoveChild(nodeList[i]);
                            }

                            // The file is written, and uploaded in client-server mode, only when
                            // something was removed.
                            textyXml.Save(fullFileName);
                            if (Enviroment.BezimClientServer)
                            {
                                ReadServerFiles act = new ReadServerFiles();
                                act.SaveToServerDiskToNemazat(fullFileName, null, null, true);
                            }
                        }
                    }
                }
            }
            catch (System.Exception) { throw; }
        }
        /// <summary>
        /// Creates popisky_sloupcu if missing. Then, for each column, it updates the popisek of the
        /// element whose nazevSloupce matches, or appends a new element named after the agenda UID.
        /// popiskySloupcu is read by the same index, so it must be at least as long as
        /// nazvySloupcu.
        /// </summary>
        public static void SavePopiskySloupcu(string uidAgendy, string[] nazvySloupcu, string[] popiskySloupcu)
        {
            try
            {
                if (nacitatPopiskyZTextyXml)
                {
                    DownLoadFile();
                    if (textyXml != null)
                    {
                        XmlNode xPopisky;
                        if (textyXml.DocumentElement["popisky_sloupcu"] == null)
                        {
                            xPopisky = textyXml.CreateNode(XmlNodeType.Element, "popisky_sloupcu", "");
                            textyXml.DocumentElement.AppendChild(xPopisky);
                        }
                        string popisek = "";
                        int j = 0;
                        foreach (string nazevSloupce in nazvySloupcu)
                        {
                            popisek = popiskySloupcu[j];
                            if (textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy).Count == 0)
                            {
                                xPopisky = textyXml.CreateNode(XmlNodeType.Element, uidAgendy, "");

                                XmlNode newAttr = textyXml.CreateNode(XmlNodeType.Attribute, "nazevSloupce", "");
                                newAttr.Value = nazevSloupce;
                                xPopisky.Attributes.SetNamedItem(newAttr);

                                newAttr = textyXml.CreateNode(XmlNodeType.Attribute, "popisek", "");
                                newAttr.Value = popisek;
                                xPopisky.Attributes.SetNamedItem(newAttr);


                                textyXml.DocumentElement["popisky_sloupcu"].AppendChild(xPopisky);

                            }
                            else
                            {
                                // nenasel becomes true once a matching element has been updated,
                                // and a new element is appended only while it stays false.
                                bool nenasel = false;
                                foreach (XmlNode nPopisky in textyXml.DocumentElement["popisky_sloupcu"].GetElementsByTagName(uidAgendy))
                                {

                                    if (nPopisky.Attributes["nazevSloupce"] != null &&
                                        nPopisky.Attributes["popisek"] != null &&
                                        nPopisky.Attributes["nazevSloupce"].Value == nazevSloupce)
                                    {
                                        nPopisky.Attributes["popisek"].Value = popisek;
                                        nenasel = true;
                                        break;
                                    }
                                }
                                if (!nenasel)
                                {
                                    xPopisky = textyXml.CreateNode(XmlNodeType.Element, uidAgendy, "");

                                    XmlNode newAttr = textyXml.CreateNode(XmlNodeType.Attribute, "nazevSloupce", "");
                                    newAttr.Value = nazevSloupce;
                                    xPopisky.Attributes.SetNamedItem(newAttr);

                                    newAttr = textyXml.CreateNode(XmlNodeType.Attribute, "popisek", "");
                                    newAttr.Value = popisek;
                                    xPopisky.Attributes.SetNamedItem(newAttr);


                                    textyXml.DocumentElement["popisky_sloupcu"].AppendChild(xPopisky);
                                }
                            }
                            j++;
                        }

                        textyXml.Save(fullFileName);
                        if (Enviroment.BezimClientServer)
                        {
                            ReadServerFiles act = new ReadServerFiles();
                            act.SaveToServerDiskToNemazat(fullFileName, null, null, true);
                        }
                    }
                }
            }
            catch (System.Exception) { throw; }
        }
        /// <summary>
        /// Metoda uloží nebo změní text pro uživatelský popisek
        /// </summary>
        /// <param name="uid">UID - Unifikovaný identifikátor (Např.: ZakladniAgenda_IcoAdd)</param>
        /// <param name="sText">Text popisku</param>
		public static void SaveText(string uid, string sText)
		{
			// The file is reloaded first. An Item with a matching UID has its Text replaced and
			// its popis cleared, otherwise a new Item is appended. The document is saved even when
			// the text is unchanged.
			if(nacitatPopiskyZTextyXml==true)
			{
				DownLoadFile();
				if (textyXml != null)
				{
					bool bExistuje = true;
					XmlNodeList xmlList = textyXml.DocumentElement.ChildNodes;
					for(int iItem = 0; iItem < xmlList.Count; iItem++)
					{
						XmlElement xmlElement = (XmlElement)xmlList[iItem];
						if (xmlElement.GetAttribute("UID") == uid)
						{
							xmlElement.SetAttribute("UID",uid);
							xmlElement.SetAttribute("popis","");
							xmlElement.SetAttribute("Text",sText);
							bExistuje = false;
							break;
						}
					}
					if (bExistuje)
					{
						XmlElement xmlElement = textyXml.CreateElement("Item");
						xmlElement.SetAttribute("UID",uid);
						xmlElement.SetAttribute("popis","");
						xmlElement.SetAttribute("Text",sText);
						XmlElement xmlItems = textyXml.DocumentElement;
						xmlItems.AppendChild(xmlElement);
					}            
					textyXml.Save(fullFileName);
					if (Enviroment.BezimClientServer)
					{
						ReadServerFiles act = new ReadServerFiles();
						act.SaveToServerDiskToNemazat(fullFileName,null,null, true);
					}
				}
			}
        }
        /// <summary>
        /// Metoda vrací text uživatelského popisky podle zadaného UID
        /// </summary>
        /// <param name="uid">UID - Unifikovaný identifikátor (Např.: ZakladniAgenda_IcoAdd)</param>
        /// <returns></returns> 		
		public static string VratText(string uid)
		{
            string retText="";
			// No load happens here. With the feature off or no file cached, the result is "". The
			// loop doesn't break, so the last matching Item wins, and a missing Text attribute is
			// swallowed, keeping the earlier value.
			if(nacitatPopiskyZTextyXml==true && textyXml != null)
			{
				foreach(XmlNode xn in textyXml.DocumentElement.ChildNodes)
				{
					if(xn.Name=="Item" && xn.Attributes.GetNamedItem("UID").Value==uid)
					{
						try
						{
							retText = xn.Attributes.GetNamedItem("Text").Value;
						}
						catch (System.Exception)
						{ }
					}
				}
			}
			return retText;
        }
        /// <summary>
        /// The parts combine as application path, then AdresarKterySeNemaze, then texty.xml.
        /// </summary>
        private static string dirPath
        {
            get { return Enviroment.AdresarKterySeNemaze; }
        }
        private static string fullPath
        {
            get
            {
                return Path.Combine(Enviroment.GetAppPath(), dirPath);
            }
        }
        private static string fullFileName
        {
            get
            {
                return Path.Combine(fullPath, fileName);
            }
        }
        private static string fileName
        {
            get { return "texty.xml"; }
        }
        #endregion
        #region DynamicText
        /// <summary>
		/// Metoda vraci text popisku pro wincontrol, který implementuje rozhraní IDynamicText
		/// </summary>
		/// <param name="control">WinControl implementující IDynamicText</param>
		/// <returns>Vrací text popisku</returns>
		public static string VratText(IDynamicText control)
		{
			// Returns "" when the feature is off or the control has no GuidProText.
			string ret = "";
			if(nacitatPopiskyZTextyXml==true)
			{
				string uid = "";
				if(control.GuidProText != null)
				{
					uid = control.GuidProText;
					ret = Texty.VratText(uid);
				}
			}
			return ret;
        }
		public static void UlozNacitaniPopZTextyXml()
		{
			AvClientAppConfigSingl.SetProperty("AppSettings\\NacitatPopiskyZTextyXml", nacitatPopiskyZTextyXml.ToString()); 
        }
		public static void InitNacitaniPopZTextyXml()
		{
			// Any value other than "true", ignoring case, turns the feature off. A missing key
			// defaults to "false". Assigning through the property loads or drops the file.
			string prop = AvClientAppConfigSingl.GetProperty("AppSettings\\NacitatPopiskyZTextyXml", "false");
			bool val = false;
			if(prop.ToLower() == "true")
				val = true;
			Texty.NacitatPopiskyZTextyXml = val;
        }
		public static bool NacitatPopiskyZTextyXml
		{
			get{return nacitatPopiskyZTextyXml;}
			set 
			{
				// Acts only on a real change. Turning the feature on loads the file, and turning
				// it off drops the cached document.
				if (nacitatPopiskyZTextyXml != value)
				{
					nacitatPopiskyZTextyXml = value;
					if (value)
					{
						DownLoadFile();
					}
					else
					{
						textyXml = null;
					}
				}
			}
        }
        /// <summary>
        /// Metoda nahrava z disku texty, pokud ne, vytvori je
        /// </summary>		
		public static void DownLoadFile()
        {
            // Any failure is reported through CYVETOErrors.UserErrors and not thrown. The end
            // trace is written either way.
            try
            {
				AvTrace.WriteToTrace("Begin Download texty.xml", "Texty.DownLoadFile()",Session.Current.ID.ToString());
				if(nacitatPopiskyZTextyXml == true)
				{
					// A WebException during the server fetch is ignored, so the local copy, if
					// any, is used. Other errors are reported and loading goes on.
					try
					{
						ReadServerFiles act = new ReadServerFiles();
						act.ReturnLocation(fileName, dirPath, Enviroment.AdresarKterySeNemaze);
					}
					catch (System.Net.WebException) { }
					catch (System.Exception ex) { CYVETOErrors.UserErrors(ex); }
					// A missing file is created with an empty MAIN root element, so Load always
					// has a document to read.
					if(System.IO.File.Exists(fullFileName) == false)
					{
						XmlDocument xmlTexty = new XmlDocument();
						xmlTexty.AppendChild(xmlTexty.CreateElement("MAIN"));
						xmlTexty.Save(fullFileName);
					}
					if (textyXml == null)
					{
						textyXml = new XmlDocument();
					}
					// With XmlResolver null, Load doesn't resolve external DTDs or entities.
					// Reusing the instance keeps the same object, and Load replaces its content.
					textyXml.XmlResolver = null;
					textyXml.Load(fullFileName);
				}
				else
				{
					textyXml = null;
				}
			}
			catch (System.Exception ex)
			{
				CYVETOErrors.UserErrors(ex);
			}
            AvTrace.WriteToTrace("End Download texty.xml", "Texty.DownLoadFile()", Session.Current.ID.ToString());
		}		
		/// <summary>
		/// Overlay text box that ReadPopisek places over a dynamic label. It keeps the label it
		/// covers so SavePopisek can copy an edited text back to it.
		/// </summary>
		private class avTextBox_IDynamicText : AvTextBox
		{
			private IDynamicText iDynamicTextControl;
			public IDynamicText IDynamicTextControl
			{
				get { return iDynamicTextControl;}
				set { iDynamicTextControl = value; }
			}
        }
        #endregion
        #region Popisky / DynamicLabel

		private static void SavePopisek(System.Windows.Forms.Control control, bool save, string kdyztomusibejt)
		{
        	if(nacitatPopiskyZTextyXml==true)
			{
				if(control is CYVETO.WinControls.Interfaces.IDynamicText)
				{
					CYVETO.WinControls.Interfaces.IDynamicText c = (IDynamicText)control;
					// Clears the "popisek" marker that ReadPopisek put on the label, so a later
					// ReadPopisek can cover it again.
					if (c.GuidProText != null && c.Tag != null && !c.Ignore)
					{
						c.Tag = null;
					}
				}
				if(control is avTextBox_IDynamicText)
				{
					avTextBox_IDynamicText c = (avTextBox_IDynamicText)control;
					if (c.Tag != null)
					{
						if (c.Tag.ToString().IndexOf("popisek") != -1)
						{
							if (save)
							{
								// The Tag holds "popisek|" plus the original caption. The text is
								// saved under the overlay's UID, and copied to the label, only
								// when it differs.
								if (! c.Text.Equals(c.Tag.ToString().Replace("popisek|","")))
								{
									Texty.SaveText(c.UID, c.Text);
									c.IDynamicTextControl.Text = c.Text;
								}
							}
							// Disposing the overlay removes it from its parent's Controls.
							// resetCount tells the parent's loop that its children shifted down by
							// one.
							c.Dispose();
							c = null;
							Texty.resetCount = true;
						}
					}
					else
					{
						Texty.resetCount = false;
					}
				}
				else
				{
					Texty.resetCount = false;
				}
				// Example: with children [label, overlay, button], the overlay at i = 1 is
				// disposed. The next pass moves i from 2 back to 1, so the button at index 1 is
				// still visited.
				for(int i = 0; i < control.Controls.Count; i++)
				{
					if(Texty.resetCount == true)
					{
						i--;
					}
					SavePopisek(control.Controls[i], save);
				}
			}
		}

        public static void SavePopisek(System.Windows.Forms.Control control, bool save)
		{
			SavePopisek(control, save, null);
		}
		
		private static void ReadPopisek(System.Windows.Forms.Control control, string kdyztomusibejt)
		{
			if(nacitatPopiskyZTextyXml==true)
			{
				if(control is CYVETO.WinControls.Interfaces.IDynamicText)
				{
					CYVETO.WinControls.Interfaces.IDynamicText idt = (IDynamicText)control;
					// A GuidProText, no Tag and no Ignore flag are required. Setting Tag to
					// "popisek" keeps a second ReadPopisek from stacking another overlay on the
					// same label.
					if (idt.GuidProText != null && idt.Tag == null && !idt.Ignore)
					{
						idt.Tag = "popisek";
						avTextBox_IDynamicText avTextBox = new avTextBox_IDynamicText();
						avTextBox.IDynamicTextControl = idt;
						avTextBox.Location = idt.Location;
						avTextBox.Size = idt.Size;
						avTextBox.Text = idt.Text;
						avTextBox.UID = idt.GuidProText;
						avTextBox.Tag = "popisek|" + idt.Text;
						avTextBox.BackColor = Color.LightYellow;
						avTextBox.AutoSize = true;
						avTextBox.BorderStyle = BorderStyle.None;
						// The overlay goes into the label's parent at the same location and size,
						// so the label must have a parent.
						control.Parent.Controls.Add(avTextBox);
						avTextBox.BringToFront();
					}
				}
				for(int i = 0; i < control.Controls.Count; i++)
				{
					ReadPopisek(control.Controls[i]);
				}
			}
        }
        public static void ReadPopisek(System.Windows.Forms.Control control)
        {
            ReadPopisek(control, null);
        }
        #endregion
        #region Zasobniky stringu
        /// <summary>
        /// Returns a new array with pridat after stare. Example: {"a"} and {"b","c"} give
        /// {"a","b","c"}. Either argument being null throws.
        /// </summary>
        public static string[] VratVetsiPole(string[] stare, string[] pridat)
        {
            string[] retPole = new string[stare.Length + pridat.Length];
            stare.CopyTo(retPole, 0);
            pridat.CopyTo(retPole, stare.Length);
            return retPole;
        }
        #endregion
    }
}
