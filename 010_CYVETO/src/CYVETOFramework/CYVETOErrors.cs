/*
 * Static entry points for showing error windows. Every overload ends in CYVETOError.UserErrors,
 * called between CekaciOkno.HideAllWorkingWindow and ShowAllWorkingWindow, so wait windows are
 * hidden while the error is shown and put back afterwards. The Hashtable returned by the hide call
 * holds what was hidden and must be handed back to the show call. Shorter exception overloads fill
 * in defaults and pass down a chain to the nine-argument overload. The private constructor keeps
 * the class from being instantiated.
 */
using System;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.BasicForms;
using CYVETO.Prizpusobeni.Messages;
using CYVETO.WinControls.Messages;
using CYVETO.Sys;
using CYVETO.WinControls.AvDevExpress;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// A dále dva druhy oken pro chybová hlášení
	/// </summary>
	public class CYVETOErrors
	{
		private CYVETOErrors() {}

		#region UserErrors

		/// <summary>
		/// Mělo by nahradit i UserErrorsBastl(Exception);
		/// Je vhodné předávat agendu, pokud je k dispozici
		/// </summary>
		/// <param name="exCollection"></param>
		/// <param name="session"></param>
		/// <param name="loginName"></param>
		/// <param name="Agenda"></param>
		
		public static void UserErrors(ExceptionCollection exCollection, DBGuid session, DBString loginName, PraAgenda Agenda)
		{
			System.Collections.Hashtable pom = CYVETO.WinControls.Custom.CekaciOkno.HideAllWorkingWindow();
			CYVETOError.UserErrors(exCollection, session, loginName, Agenda);
			CYVETO.WinControls.Custom.CekaciOkno.ShowAllWorkingWindow(pom);
		}
		
		
		
		/// <summary>
		/// Mělo by nahradit UserErrorsBastl(Exception).
		/// Lze použít pro debug, kdy potřebujeme vidět chybu pouze u developera
		/// </summary>
		/// <param name="ex"></param>


		public static void UserErrorsDeveloperOnly(System.Exception ex)
		{
			// Only a developer user sees anything; for every other user type the call does
			// nothing.
			if (AvTrace.UserType == AvTrace.UserTypeEnum.Developer)
			{
				System.Collections.Hashtable pom = CYVETO.WinControls.Custom.CekaciOkno.HideAllWorkingWindow();
				CYVETOError.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, true);
				CYVETO.WinControls.Custom.CekaciOkno.ShowAllWorkingWindow(pom);
			}
		}
		
		/// <summary>
		/// Mělo by nahradit UserErrorsBastl(Exception);
		/// </summary>
		/// <param name="ex"></param>

		public static void UserErrors(System.Exception ex)
		{
			
			// Takes the session ID and login name from Session.Current. The default chain is no
			// agenda, modal, LifeTime 0, logging on, not a multi-error, and zmenPopisek false.
			UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false);
		}
		
		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName)
		{
			UserErrors(ex, session, loginName, null, true, 0, true, false);
		}

		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, int LifeTime)
		{
			UserErrors(ex, session, loginName, null, true, LifeTime, true, false);
		}


		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda)
		{
			UserErrors(ex, session, loginName, Agenda, true, 0, true, false);
		}
		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, int LifeTime)
		{
			UserErrors(ex, session, loginName, Agenda, true, LifeTime, true, false);
		}
		
		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni)
		{
			UserErrors(ex, session, loginName, Agenda, Modalni, 0, true, false);
		}
		/// <summary>
		/// Every shorter exception overload in this class arrives here, and this one adds
		/// zmenPopisek = false.
		/// </summary>
		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError)
		{
			UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, false);
		}	
		
		public static void UserErrors(System.Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool zmenPopisek)
		{
			System.Collections.Hashtable pom = CYVETO.WinControls.Custom.CekaciOkno.HideAllWorkingWindow();
			CYVETOError.UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, false, zmenPopisek);
			CYVETO.WinControls.Custom.CekaciOkno.ShowAllWorkingWindow(pom);
		}					
		#endregion	
	}
}
