using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Static entry points that either route a call through CallProcedure or run it on a new local
	/// cIsprofinMain.
	/// </summary>
	public class cIsprofinMain_Proxy
	{
        /*****************************                   metody pro cBaseForSingl                              *******************************/

        #region /*public int vratRok(DBGuid sID) */
        /// <summary>
        /// Return the year of the request.
        /// </summary>
        /// <param name="sID">The session id</param>
        /// <returns>The year</returns>
        public static int vratRok(DBGuid sID)
        {
            // In single-proxy mode the call goes through CallProcedure and its result is cast
            // back; otherwise it runs in this process.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (int)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "vratRok", sID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.vratRok(sID);
        }
        #endregion /*public int vratRok(DBGuid sID) */

        #region public static int VratRokLimitky(DBGuid sID)
		/// <summary>
		/// Return the year of the request for the limit values
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The year</returns>
        public static int vratRokLimitky(DBGuid sID)
		{
            // The method name string must match the instance method on cIsprofinMain exactly.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (int)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "vratRokLimitky", sID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.vratRokLimitky(sID);
		}
		#endregion

        #region public static System.Guid vratDefaultStat(DBGuid sID)			
		/// <summary>
        /// Return the default state
		/// </summary>
		/// <param name="sID">The session id</param>
		/// <returns>The GUID of the state</returns>
        public static System.Guid vratDefaultStat(DBGuid sID)
		{
            // The boxed result is cast to Guid, so the target must return that type.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (System.Guid)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "vratDefaultStat", sID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.vratDefaultStat(sID);
		}
		#endregion public static System.Guid VratDefaultStat(DBGuid sID)

        #region public static System.Guid vratDefaultMena(DBGuid sID)            
        /// <summary>
        /// Return the default currency.
        /// </summary>
        /// <param name="sID">The session id</param>
        /// <returns>The GUID of the currency</returns>
        public static System.Guid vratDefaultMena(DBGuid sID)
		{
            // The boxed result is cast to Guid, so the target must return that type.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (System.Guid)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "vratDefaultMena", sID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.vratDefaultMena(sID);
		}
		#endregion public static void VratDefaultMena(DBGuid sID)


        #region public bool ExistujeBilance (DBGuid sessionId, string is_Akce_ID)

        /// <summary>
        /// Method for checking the existence of the balance for the action
        /// </summary>
        /// <param name="sessionId">The session id</param>
        /// <param name="is_Akce_ID">The action id</param>
        /// <returns>True when exists</returns>
        public static bool  ExistujeBilance(DBGuid sessionId, string is_Akce_ID)
        {
            // The argument order must match the target method's parameters.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (bool)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujeBilance", sessionId, is_Akce_ID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.ExistujeBilance(sessionId, is_Akce_ID);
        }
        #endregion public bool ExistujeBilance (DBGuid sessionId, string is_Akce_ID)


        #region public bool ExistujeRozpocet (DBGuid sessionId, string is_Akce_ID)

        /// <summary>
        /// Method for cheking the existece of budget for the action
        /// </summary>
        /// <param name="sessionId">The session id</param>
        /// <param name="is_Akce_ID">The action id</param>
        /// <returns>True when exists</returns>
        public static bool  ExistujeRozpocet (DBGuid sessionId, string is_Akce_ID)
        {
            // The argument order must match the target method's parameters.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (bool)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujeRozpocet", sessionId, is_Akce_ID);
            }
            cIsprofinMain temp = new cIsprofinMain();
			return temp.ExistujeRozpocet(sessionId, is_Akce_ID);
        }
        #endregion public bool ExistujeRozpocet (DBGuid sessionId, string is_Akce_ID)

        #region public bool ExistujePrgBilance (DBGuid sessionId, string is_Akce_ID)

        /// <summary>
        /// Method for checking the existence of the program balance
        /// </summary>
        /// <param name="sessionId">The session id</param>
        /// <param name="is_Akce_ID">The action id</param>
        /// <returns>True when exists</returns>
        public static bool  ExistujePrgBilance(DBGuid sessionId, string is_Akce_ID)
        {
            // The argument order must match the target method's parameters.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (bool)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujePrgBilance", sessionId, is_Akce_ID);
            }
            cIsprofinMain temp = new cIsprofinMain();
			return temp.ExistujePrgBilance(sessionId, is_Akce_ID);
        }
        #endregion public bool ExistujePrgBilance (DBGuid sessionId, string is_Akce_ID)

        #region public bool ExistujePrgRozpocet (DBGuid sessionId, string is_Akce_ID)

        /// <summary>
        /// Method for cheking the existece of program budget for the action
        /// </summary>
        /// <param name="sessionId">The session id</param>
        /// <param name="is_Akce_ID">The action id</param>
        /// <returns>True when exists</returns>
        public static bool  ExistujePrgRozpocet(DBGuid sessionId, string is_Akce_ID)
        {
            // The argument order must match the target method's parameters.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {

                return (bool)CYVETOFramework.CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujePrgRozpocet", sessionId, is_Akce_ID);
            }
            cIsprofinMain temp = new cIsprofinMain();
            return temp.ExistujePrgRozpocet(sessionId, is_Akce_ID);
        }
        #endregion public bool ExistujePrgRozpocet (DBGuid sessionId, string is_Akce_ID)

	}
}
