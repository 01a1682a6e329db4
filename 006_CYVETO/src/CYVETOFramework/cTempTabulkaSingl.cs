using System.Collections;
using System.Text;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Třída definující chování tempTabulky
    /// </summary>
	[ServerSideAttribute(ServerMode.ServerOnly)]
    internal class cTempTabulkaSingl : cBaseForSingl
	{
        /// <summary>
        /// Konstruktor
        /// </summary>
		public cTempTabulkaSingl()
		{                  
		}

        /// <summary>
        /// Do temptabulky dá seznam onačených záznamů klienta.
        /// </summary>
        /// <param name="sId">Unikátní ID klienta</param>
        /// <param name="sData">Pole označených cizích klíčů.</param>
        /// <param name="sField">Druh cizího klíče.</param>
        /// <param name="vymazatPredNaplnenim">Jestli se má tabulka před naplněním vymazat.</param>
        /// <param name="znacka">Vlastní název příznaku.</param>
        /// <param name="vymazatJenZnacku">Jestli ostatní příznaky mají zůstat dál.</param>
		[MethodSinglAttribute]
		public void NaplnTempTabulku(DBGuid sId, string[] sData, string sField, bool vymazatPredNaplnenim, string znacka, bool vymazatJenZnacku )
		{			
			// A null array does nothing at all: the table is not cleared even if
			// vymazatPredNaplnenim is true. An empty array still calls the procedure with an empty
			// ROOT element.
			if (sData != null)
			{
                StringBuilder sBuilder = new StringBuilder();
                // The declared encoding must agree with what the procedure expects when it parses
                // XMLDOC.
                sBuilder.Append("<?xml version=\"1.0\" encoding=\"windows-1250\"?><ROOT>");
				foreach (string tID in sData)
				{
                    // IDs are inserted as text without escaping, so each one must not contain
                    // quotes, ampersands or angle brackets, or the document becomes invalid XML.
                    sBuilder.Append("<IDs ID=\"" + tID + "\"/>");
				}
                sBuilder.Append("</ROOT>");
                                                
                System.Collections.Hashtable sPar = new System.Collections.Hashtable();
                sPar.Add("znacka", znacka);
                sPar.Add("fillCol", sField);
                sPar.Add("XMLDOC", sBuilder.ToString());
                sPar.Add("vymazat", vymazatPredNaplnenim);
                // vymazatZnacku is added only when true, so the procedure sees it missing rather
                // than false and must fall back to its own default.
                if (vymazatJenZnacku)
                    sPar.Add("vymazatZnacku", vymazatJenZnacku);
                cBaseDataCommunication.SpustSQLProceduru("dsp_cTempFill_Insert", sId.ToString(), null, sPar);
                sPar = null;
                sBuilder = null;
			}
		}
	}
}
