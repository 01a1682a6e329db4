using System;
using System.Management;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
	/// <summary>
	/// Zajišťuje základní prácí s AvCompConfig (client side)
	/// </summary>
	public class AvCompConfigSingl
	{
        #region  GetProperty and SetProperty

        /// <summary>
        /// Nastaví parametr pro daný User 
        /// </summary>
        /// <param name="ID">ID instance cXmlConfig</param>
        /// <param name="machineName">Jméno počítače pro který se ukládají nastavení.</param>
        /// <param name="FullNodePath"></param>
        /// <param name="NewText"></param>
        public static void SetProperty(DBGuid ID, string machineName, string FullNodePath, string NewText)
        {
            // The ID argument is never read. Per-machine settings are stored under the current
            // user, keyed by machineName.
            string sUzivatel_id = Session.Current.CUzivatel_id.ToString().ToLower();
            // Passing machineName routes the value to this user's per-machine settings instead of
            // the plain user settings.
            cXmlConfigClientCache.SetProperty(sUzivatel_id, FullNodePath, NewText, machineName);
        }

        /// <summary>
        /// Získá požadovaný parametr nebo vrací default textu.
        /// </summary>
        /// <param name="ID">ID instance cXmlConfig</param>
        /// <param name="machineName">Jméno počítače pro který se ukládají nastavení.</param>
        /// <param name="FullNodePath"></param>
        /// <param name="DefaultText"></param>
        /// <returns></returns>
        public static string GetProperty(DBGuid ID, string machineName, string FullNodePath, string DefaultText)
        {            
            string sUzivatel_id = Session.Current.CUzivatel_id.ToString().ToLower();
            // Reads the same user and machine pair that SetProperty writes, so a value saved for
            // one machine does not show up on another.
            return cXmlConfigClientCache.GetProperty(sUzivatel_id, FullNodePath, DefaultText, machineName);
        }

        #endregion  // GetProperty and SetProperty

	}
}
