using System;
using System.Management;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
	/// <summary>
	/// Zajišťuje základní prácí s AvClientAppConfig (client side)
	/// </summary>
	public class AvClientAppConfigSingl
	{
		/// <summary>
        /// Nastaví nový text pro daný parametr.
		/// </summary>
		/// <param name="FullNodePath"></param>
		/// <param name="NewText"></param>
		public static void SetProperty(string FullNodePath, string NewText)
		{
            // Application-wide settings are stored under the empty Guid as the user key, so they
            // sit apart from every real user's settings in the same cache.
            cXmlConfigClientCache.SetProperty(Guid.Empty.ToString(), FullNodePath, NewText, null);        
		}
		
    
		/// <summary>
        /// Získá požadovaný parametr nebo vrací default textů.
		/// </summary>
		/// <param name="FullNodePath"></param>
		/// <param name="DefaultText"></param>
		/// <returns></returns>
		public static string GetProperty(string FullNodePath, string DefaultText)
		{
            // Reads from the same empty-Guid bucket that SetProperty writes to; a null machine
            // name keeps the lookup off per-machine settings.
            return cXmlConfigClientCache.GetProperty(Guid.Empty.ToString(), FullNodePath, DefaultText, null);	
		}
	}
}
