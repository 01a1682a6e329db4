/*
 * Turns a caught exception into a user-facing error window, an optional database error-log record
 * and trace output, choosing the handling by the exception's exact runtime type and, for SQL
 * Server errors, by the error number. The many UserErrors overloads all funnel into the
 * ten-argument overload, which records the time, resolves a server label and port, and parses the
 * stack trace into the static Stack array. It then fills a frmShowError form and runs a chain of
 * type checks guarded by chybaOsetrena, so only the first matching block handles the error.
 * ErrorLog reads the Stack, spid and sqlcmd fields that UserErrors sets, so it must run after
 * them. It reports its outcome through bLogSuccess, which UserErrors reads right after each
 * ErrorLog call.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
  /// <summary>
  /// Class prezentujici information kolem vyskytnuvsi se chyby
  /// </summary>
  /// <remarks></remarks>
  [Serializable]
  public class CYVETOError
  {
    /// <summary>
    /// Parsed stack trace shared by every call, three rows by one column per frame. Row 0 holds the
    /// text before " in ", row 1 the file path, and row 2 the line number or "-". vratStackArray
    /// replaces it on each call, and ErrorLog reuses whatever it last held.
    /// </summary>
    static string[,] Stack;
    /// <summary>
    /// Server process id taken from the error form in the SQL branch and written into the log
    /// record by ErrorLog. Every UserErrors call resets it to null first.
    /// </summary>
    private static DBInt spid;
    /// <summary>
    /// SQL command text for the current error. It is taken from the form for a single SQL error, or
    /// from LastExec when IsMultiError is set, and ErrorLog copies it into the log when a procedure
    /// name is given.
    /// </summary>
    private static DBString sqlcmd;
    /// <summary>
    /// Command text used as the sqlcmd source when UserErrors runs with IsMultiError set. A single
    /// (non-multi) SqlException resets it to null.
    /// </summary>
    public static DBString LastExec = null;
    /// <summary>
    /// Result of the most recent ErrorLog call: true after a successful save, false after any
    /// failure inside it. UserErrors checks it right after logging to add a note to the form title.
    /// </summary>
    private static bool bLogSuccess = true;
    /// <summary>
    /// Variable pro uchovani datumu a casu
    /// </summary>
    /// <remarks></remarks>
    private static System.DateTime dateOffError;

    /// <summary>
    /// Empty method with no callers in this class.
    /// </summary>
    private void InitializeComponent()
    {}

    /// <summary>
    /// All members are static, and this private constructor keeps outside code from creating
    /// instances.
    /// </summary>
    private CYVETOError()
    {}

    /// <summary>
    /// Method pro zalogovani vsech exceptions, ktere se vyskytnout v threadech
    /// </summary>
    /// <param name="ex">
    /// <para>System.Exception</para>
    /// <para>Vypis erroru</para>
    /// </param>
    ///<remarks></remarks>
    public static void ZalogujExceptionANikdyNespadni(System.Exception ex)
    {
      // Every step, including the file write, sits inside a catch-all, so a failure while logging
      // a thread exception is silently dropped.
      try 
      {
        System.Console.WriteLine(ex.ToString());
        // The message is also written to the application trace, prefixed with a fixed label.
        AvTrace.WriteToTrace("Chyba z vlakna " + ex.ToString(), null, AvTrace.TraceType.NumberOfVariables, null);
        
        StreamWriter sw;
        // File.CreateText creates or overwrites threadsError.log in the application folder, so the
        // file keeps only the entry from the latest call.
        sw = File.CreateText(Enviroment.GetAppPath() + "\\threadsError.log");
        try
        {
          // Each entry is the local time followed directly by the full exception text and a CRLF.
          sw.Write((System.DateTime.Now).ToString() + ex.ToString()+"\r\n");
        }
        finally
        {
          // The finally block closes the writer even when Write throws; the outer catch then
          // swallows the error.
          sw.Close();
        }
      }
      catch
      {

      }
    }

    ///<summary>
    ///UserErrors - 
    ///</summary>
    ///<param name="exCollection">
    ///<para>ExceptionCollection</para>
    ///<para></para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para></para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para></para>
    ///</param>
    ///<param name="Agenda">
    ///<para>PraAgenda</para>
    ///<para></para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(ExceptionCollection exCollection, DBGuid session, DBString loginName, PraAgenda Agenda)
    {
      // No dialog is shown once application shutdown has started.
      if (Enviroment.ZaviraniAplikaceZahajenoB)
      {
        return;
      }

      // The multi-error form gets the whole collection and is shown modally, so the caller blocks
      // until the user closes it.
      frmShowMultiError m = new frmShowMultiError(exCollection, Agenda, session, loginName);
      m.ShowDialog();
    }

    ///<summary>
    ///UserErrorsDeveloperOnly - metoda zobrazi chybu pouze pro zvoleneho uzivatele (environment args)
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytle se exception</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrorsDeveloperOnly(Exception ex)
    {
      // Only developer-type users reach the error display; for every other user type this call
      // does nothing.
      if (AvTrace.UserType == AvTrace.UserTypeEnum.Developer)
      {
        // Nine arguments bind to the nine-parameter overload, which forwards to the ten-parameter
        // one.
        UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, true);
      }
    }

    ///<summary>
    ///UserErrors - metoda prekladajici System.Exceptions do CYVETO Messages
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytle se exception</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(Exception ex)
    {
      // The session id and login come from Session.Current. Every other setting uses the defaults
      // shared by the short overloads: modal, no lifetime, logging on and not a multi-error.
      UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null, true, 0, true, false, false, false);
    }

    ///<summary>
    ///UserErrors - metoda prekladajici System.Exceptions do CYVETO Messages
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytle se exception</para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para>ID session</para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para>Login name uzivatele</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName)
    {
      // Same defaults as the one-argument overload, but with the session and login the caller
      // supplies.
      UserErrors(ex, session, loginName, null, true, 0, true, false, false, false);
    }
    ///<summary>
    ///UserErrors - metoda prekladajici System.Exceptions do CYVETO Messages
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytle se exception</para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para>ID session</para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para>Login name uzivatele</para>
    ///</param>
    ///<param name="LifeTime">
    ///<para>int</para>
    ///<para>Doba, po kterou se budou zobrazovat hodnoty u chyby</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, int LifeTime)
    {
      // Passes the caller's LifeTime through; every other setting keeps the defaults.
      UserErrors(ex, session, loginName, null, true, LifeTime, true, false, false, false);
    }
    ///<summary>
    ///UserErrors - metoda prekladajici System.Exceptions do CYVETO Messages
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytla se exception</para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para>ID session</para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para>Login name uzivatele</para>
    ///</param>
    ///<param name="Agenda">
    ///<para>PraAgenda</para>
    ///<para>Agenda, na ktere je volana metoda</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda)
    {
      // Adds the agenda, which supplies the header text, the log's agenda column and the label in
      // suppressed-error traces.
      UserErrors(ex, session, loginName, Agenda, true, 0, true, false, false, false);
    }

    ///<summary>
    ///UserErrors - metoda prekladajici system.exceptions do cyveto messages
    ///</summary>
    ///<param name="ex">
    ///<para>Exception</para>
    ///<para>Vyskytla se exception</para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para>ID session</para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para>Login name uzivatele</para>
    ///</param>
    ///<param name="Agenda">
    ///<para>PraAgenda</para>
    ///<para>Agenda, na ktere je volana metoda</para>
    ///</param>
    ///<param name="LifeTime">
    ///<para>int</para>
    ///<para>Doba, po kterou se budou zobrazovat hodnoty u chyby</para>
    ///</param>
    ///<remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda,int LifeTime)
    {
      // Agenda and LifeTime are both passed through, and the rest use the defaults.
      UserErrors(ex, session, loginName, Agenda, true, LifeTime, true, false, false, false); 
    }

    /// <summary>
    /// Metoda prekladajici System.Exceptions do CYVETO Messages
    /// </summary>
    /// <param name="ex">Vyskytla se exception</param>
    /// <param name="session">ID session</param>
    /// <param name="loginName">Login name uzivatele</param>
    /// <param name="Agenda">Agenda, na ktere je volana metoda</param>
    /// <param name="Modalni">True = modalni okno, false = nemodalni okno</param>
    /// <remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni)
    {
      // The only short overload that lets the caller choose a non-modal window.
      UserErrors(ex, session, loginName, Agenda, Modalni, 0, true, false, false, false);
    }

    /// <summary>
    /// Metoda prekladajici System.Exceptions do CYVETO Messages
    /// </summary>
    /// <param name="ex">Vyskytla se exception</param>
    /// <param name="session">ID session</param>
    /// <param name="loginName">Login name uzivatele</param>
    /// <param name="Agenda">Agenda, na ktere je volana metoda</param>
    /// <param name="Modalni">True = modalni okno, false = nemodalni okno</param>
    /// <param name="LifeTime">Doba, po kterou se budou zobrazovat hodnoty u chyby</param>
    /// <param name="Logovat"></param>
    /// <param name="IsMultiError"></param>
    /// <param name="developerOnly"></param>
    /// <remarks></remarks>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool developerOnly)
    {
      // Forwards to the ten-parameter overload. From LifeTime onward, the arguments passed are
      // fixed literals rather than its own parameters.
      UserErrors(ex, session, loginName, Agenda, Modalni, 0, true, false, false, false);
    }

    /// <summary>
    /// The central handler, which runs in this order: early exits, setup (time, SQL details, server
    /// label, stack parse, form fill), then an ordered chain of exact-type checks. Each check tests
    /// chybaOsetrena, so the first block that handles the error stops the rest. The checks use type
    /// equality, so a subclass of a listed exception skips that block and ends in the generic
    /// fallback at the bottom.
    /// </summary>
    public static void UserErrors(Exception ex, DBGuid session, DBString loginName, PraAgenda Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool developerOnly, bool zmenPopisek)
    {
      // Once shutdown has started, the method returns before anything is logged or shown, so the
      // proxy stack trace cleared at the end is left untouched.
      if (Enviroment.ZaviraniAplikaceZahajenoB)
      {
        return;
      }

      // For end users running under the automat with error suppression on, the error only goes to
      // the trace, for example "Label (chyba potlacena automatem) Timeout", and no window or
      // database log is produced.
      if (AvTrace.UserType == AvTrace.UserTypeEnum.EndUser && AvTrace.Automat.PotlacitVeskereChyby == true)
      {
        String v_msg1 = "";
        if (Agenda != null)
          v_msg1 = Agenda.Label + " ";
        v_msg1 += "(chyba potlacena automatem) " + ex.Message;
        AvTrace.WriteToTrace(v_msg1, null, AvTrace.TraceType.NumberOfVariables, session.ToString());

        return;
      }

      #region INIT PROMENNE
      try
      {
        // Server time is preferred so that the display and the log row share the server clock. Any
        // failure falls back to the local clock.
        dateOffError = Enviroment.ServerInfo.Now;
      }
      catch
      {
        dateOffError = System.DateTime.Now;
      }

      // IsMultiError is reused to decide where the SQL command text comes from, and it is passed
      // on when invocation exceptions are unwrapped.
      bool chybaDatabaze = IsMultiError;
      bool chybaOsetrena = false;
      bool Modalne = Modalni;

      string procName = "";
      DBInt sqlMessageNumber = DBInt.Null;
      // exType and msg are captured before the unwrap below. An unwrapped OnlyInformationException
      // therefore still matches as OnlyInformationException in every type check, while ex, and so
      // the shown messages, become the inner error.
      Type exType = ex.GetType();
      string msg = ex.Message;
      string SQLLocalServerName = "";
      string serverwithport = "";

      // When an informational wrapper carries a main error, the rest of the method displays that
      // inner exception.
      if (exType == typeof(OnlyInformationException) && ((OnlyInformationException)ex).HlavniChyba != null)
      {
        ex = ((OnlyInformationException)ex).HlavniChyba;
      }

      #region // DBG
      // Cleared on every call so that ErrorLog never writes the SPID or command of an earlier
      // error.
      spid = (DBInt)null;
      sqlcmd = (DBString)null;
      // The form is created for every error, before any branch is chosen, because the SQL branch
      // reads SQLCMD and SPID from it. Branches that show nothing either dispose it or leave it
      // unshown.
      frmShowError m = new frmShowError(ex, session);
      #endregion


      if (exType == typeof(SqlException))
      {
        if (!chybaDatabaze)
        {
          // For a single SQL error, the command text comes from the form and LastExec is cleared.
          sqlcmd = m.SQLCMD;
          LastExec = null;          
        }
        else
        { //když je chyba databáze tak bere ze statické proměnné sqlcmd
          sqlcmd = LastExec;
        }


        // The procedure name and error number are kept for the display tabs, the switch below and
        // ErrorLog. The number stays DBInt.Null for non-SQL errors.
        procName = ((SqlException)ex).Procedure;
        sqlMessageNumber = (DBInt)(((SqlException)ex).Number);
      }

      try
      {
        // Invocation exceptions skip the lookup because they are unwrapped and passed back into
        // UserErrors, and that inner call does its own lookup.
        if (exType != typeof(System.Reflection.TargetInvocationException))
        {

          DBString v_dbsServerName = null;
          DBString v_dbsDbName = null;
          Enviroment.ServerInfo.GetUserDbInfo(session, ref v_dbsServerName, ref v_dbsDbName);

          CYVETODataProviders.Utils.SessionConnectInfoCollection v_dbCol = Enviroment.ServerInfo.GetDbCollection();
          // The user's database name is matched case-insensitively against the registered
          // connections. The key of the first match becomes the label, for example a database
          // "Ucto" registered under key "SRV1" gives "SRV1".
          foreach (KeyValuePair<string, CYVETODataProviders.Utils.SessionConnectPublicInfo> v_kpvItem in v_dbCol)
          {
            if (v_dbsDbName.ToString().ToLower().Equals(v_kpvItem.Value.DBName.ToLower()))
            {
              SQLLocalServerName = v_kpvItem.Key;
              break;
            }
          }
          // With no match the label becomes "server/database", for example "SQL01/Ucto". If
          // anything in this block throws, the catch below leaves the label empty.
          if (SQLLocalServerName == null || SQLLocalServerName.Length == 0)
          {
            SQLLocalServerName = v_dbsServerName.ToString() + "/" + v_dbsDbName.ToString();
          }
        }
      }
      catch { }

      serverwithport = UserFunction.GetApplicationPort();


      #region makeStackArray
      // A Crystal Reports exception supplies its own stack text. Both calls are made only for
      // their effect of rebuilding the static Stack; their return values are ignored.
      if (ex is CrystalReportException)
      {
        makeStackArray(((CrystalReportException)ex).NewStackTrace);      
      }
      else
        makeStackArray(ex);     
      #endregion


      #endregion

      #region AGENDOVE PROMENNE
      string ExceptionHeader; 
      if (Agenda != null)
      {
        ExceptionHeader = Agenda.NadpisNadAgendou;
      }
      else
      {
        ExceptionHeader = "";
      }
      // The last column is the final frame listed in the trace. Per the parse in vratStackArray,
      // row 1 holds its file path, so `method` gets the file name after the last backslash,
      // `methodFile` gets row 2 (the line number or "-") and `methodLine` gets row 0 (the method
      // text). For "C:\src\Form1.cs" the result is "Form1.cs". An empty path gives LastIndexOf -1
      // and an empty result.
      string neco = Stack[1,Stack.GetLength(1)-1].ToString();
      string method = neco.Substring(neco.LastIndexOf("\\") + 1, neco.Length - neco.LastIndexOf("\\")-1);
      string methodFile = Stack[2, Stack.GetLength(1) - 1].ToString();
      string methodLine = Stack[0, Stack.GetLength(1) - 1].ToString();
      #endregion		


      // Setup of the form's timer and status picture before any text is filled in. The red
      // traffic-light image is used only if the form loaded one.
      m.SetTimer(2000);
      if (m.icTraficRed != null)
      {
        m.picTrafic.Image = m.icTraficRed;
      }

      // Crystal Reports errors are shown under their own TypeException name instead of the
      // wrapper's CLR type.
      if (ex is CrystalReportException)
      {
        m.FillExceptionData(dateOffError,
                    ((CrystalReportException)ex).TypeException.ToString(),
                    ExceptionHeader, method, methodFile, methodLine, loginName, SQLLocalServerName);
      }
      else
      {
        m.FillExceptionData(dateOffError,
                    exType.ToString(),
                    ExceptionHeader, method, methodFile, methodLine, loginName, SQLLocalServerName);
      }

      // The exception's Data entries go into the stack display as "[key]=value" strings, or null
      // when Data is empty.
      m.FillStack(Stack, vratExceptionDataArray(ex));


      AvTrace.WriteToTrace(ex.Message, "CYVETOError",AvTrace.TraceType.NumberOfVariables , session.ToString());

      #region 1.OBECNA CHYBA SITE
      /* Prvni a nejdulezitejsi checkovani spadi tohle mezi to */
      if (ex.Message.IndexOf("General network error.") > -1)
      {
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = "Obecná chyba sítě.";
        m.AddToTab( new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                      procName, sqlMessageNumber.ToString(), ex.Message,
                                      SQLLocalServerName, exType.ToString(),
                                      session.ToString(), (int)m.SPID, sqlcmd, serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion
      //------------------------------
      #region // 2. SQL Server
      if (!chybaOsetrena && (exType == typeof(SqlException)))
      {
        // The SQL fields are filled before spid is read, and the switch works on the number's
        // string form, so a non-SQL DBInt.Null can never reach it.
        m.FillSqlExceptionData(procName, sqlMessageNumber.ToString(), SQLLocalServerName, session);
        spid = m.SPID;

        //pokud obsahuje zvolenou konstantu
        switch (sqlMessageNumber.ToString())
        {
          //                    User-defined error reported by the server, Může to být user-defined error a bude to vice chyb v jedné zprávě
          case "50000":
            {
              // Error 50000 is the user-defined error raised from the database. For a concurrency
              // conflict, end users see nothing. Other users get a fixed header. For any other
              // message, the header is the message with the trigger-abort sentence removed, plus a
              // cancelled-operation line.
              m.NastavErrorVsInfo(false);

              // fix release 0.1.51
              bool v_bWriteException = true;
              if (ex.Message.ToLower().IndexOf("row changed between retrieve and update.") > -1)
              {
                if (AvTrace.UserType != AvTrace.UserTypeEnum.EndUser)
                {
                  m.TextProHlavicku = "Záznam byl změněn jiným uživatelem.\nOperace byla zrušena.";
                }
                else
                {
                  v_bWriteException = false;
                }
              }
              else
              {
                m.TextProHlavicku = ((((ex.Message.ToString().Replace("The transaction ended in the trigger. The batch has been aborted.", "")) + "\nOperace byla zrušena.")));
              }

              // When the window is suppressed, the 50000 error is neither shown nor logged.
              if (v_bWriteException)
              {
                m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                             procName, sqlMessageNumber.ToString(), ex.Message,
                                             SQLLocalServerName, exType.ToString(),
                                             session.ToString(), (int)m.SPID, sqlcmd, serverwithport));
                m.ZobrazSe(Modalne);
              }

              break;
            }
          case "105":
            {

              // Error 105 keeps the default header unless the caller asked for the replacement
              // text with zmenPopisek.
              if (zmenPopisek)
              {
                m.TextProHlavicku = "Pravděpodobně jste vybrali příliš mnoho výběrových kritérií ve výčtu.";
              }

              m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                           procName, sqlMessageNumber.ToString(), ex.Message,
                                           SQLLocalServerName, exType.ToString(),
                                           session.ToString(), (int)m.SPID, sqlcmd, serverwithport));
              m.ZobrazSe(Modalne);

              break;
            }
          case "515":
            {
              //3. chybna hodnota
              if (Logovat)
              {
                ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, 
                                 SQLLocalServerName, procName, session, loginName, serverwithport);
              }
              m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                           procName, sqlMessageNumber.ToString(), ex.Message,
                                           SQLLocalServerName, exType.ToString(), session.ToString(),
                                           (int)m.SPID, sqlcmd, serverwithport));
              m.ZobrazSe(Modalne);
              
              break;
            }
          case "547":
            {
              // A delete blocked by a reference goes to a plain info window instead of the error
              // form, and the form is never shown. Any other 547 message sets a header: fixed text
              // for the bank-account check constraint, otherwise the server message.
              if (ex.Message.ToLower().IndexOf("delete statement conflicted") > -1)
              {
                InfoWindows.UserInfo("Záznam nebo některý ze závislých záznamů nelze smazat, neboť je již použit.\nOperace byla zrušena", ex.Message, session.ToString());
                Logovat = false;
              }
              else
              {
                if (ex.Message.IndexOf("CK_cBankovniUcet_insert") > -1)
                {
                  m.TextProHlavicku = "Nelze vložit duplicitní záznam bankovního účtu.";
                }
                else
                {
                  m.TextProHlavicku = "Operaci se nepodařilo dokončit.\n" + ex.Message;
                }

                m.NastavErrorVsInfo(false);

                m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                             procName, sqlMessageNumber.ToString(), ex.Message,
                                             SQLLocalServerName, exType.ToString(), session.ToString(),
                                             (int)m.SPID, sqlcmd, serverwithport));
                m.ZobrazSe(Modalne);
              }
              break;
            }
          // Errors 2601 and 2627 both get the same duplicate-code header.
          case "2601":
          case "2627":
            {
              m.NastavErrorVsInfo(false);
              m.TextProHlavicku = "Zadaný kód již existuje.\nOperace byla zrušena";
              m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                           procName, sqlMessageNumber.ToString(), ex.Message,
                                           SQLLocalServerName, exType.ToString(),
                                           session.ToString(), (int)m.SPID, sqlcmd, serverwithport));
              m.ZobrazSe(Modalne);
              break;
            }
          default:
            {
              if (Logovat)
              {
                // Errors whose message names this procedure are shown but not logged. In that case
                // bLogSuccess still holds the result of the previous ErrorLog call.
                if (ex.Message.IndexOf("dsp_cErrorLogChyba_select") == -1)
                {
                  ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                         ex.Message.ToString(), sqlMessageNumber, 
                                         SQLLocalServerName, procName, session, loginName, serverwithport);
                }
                if (!bLogSuccess)                  
                  m.Text += " - chybu nelze zalogovat.";
                
              }
              //POZOR pro klienty ktere jsou pripojeni pres tcp bez encrypce to nema moc smysl + ukazuje casto chyby v databazi.
              //pokud se jedna o ukoncene spojeni tak se neda volat zadne SP
              if (ex.Message.IndexOf("A transport-level error has occurred when sending the request to the server") > -1)
              {
                m.Dispose();
                m = null;
              }
              else
              {
                m.AddToTab(new uExceptionSQL(method, methodFile, methodLine, ExceptionHeader,
                                        procName, sqlMessageNumber.ToString(), ex.Message.ToString(),
                                            SQLLocalServerName, exType.ToString(),
                                            session.ToString(), (int)m.SPID, sqlcmd, serverwithport));
                m.ZobrazSe(Modalne);
              }

              break;
            }
        } // endswitch
        // Marks every SqlException as handled, whichever case ran, so none of the later type
        // blocks see it.
        chybaOsetrena = true;
      }
      #endregion

      // Odchycení chyby přes WCF Proxy
      if (exType.BaseType.FullName.Equals("System.ServiceModel.FaultException") && ex.Message.Contains("Cannot insert duplicate key row"))
      {
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = "Zadaný kód již existuje.\nOperace byla zrušena";
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                             ex.Message.ToString(), exType.ToString(),
                                             session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }

      #region // 3. invocation
      // Wrapper exceptions are handled here: reflection invocation errors, HttpException whose
      // message has "CDO.Message" at index 2 or later, and XML deserialization failures recognised
      // from the stack trace.
      if (!chybaOsetrena && ((exType == typeof(System.Reflection.TargetInvocationException))
        || ((exType == typeof(HttpException)) && ex.Message.IndexOf("CDO.Message") > 1)
        || (exType == typeof(InvalidOperationException) && ex.StackTrace.Length > 0 && ex.StackTrace.IndexOf("System.Xml.Serialization.XmlSerializer.Deserialize") > -1)))
      {
        if (ex.InnerException != null)
        {
          // The chain is followed down to the innermost exception, and that one is passed back
          // through UserErrors so it is classified by its own type. In that case this call's form
          // is never shown.
          System.Exception inner = ex.InnerException;

          while (inner.InnerException != null)
          {
            inner = inner.InnerException;
          }

          UserErrors(inner, session, loginName, Agenda, Modalni, LifeTime, Logovat, chybaDatabaze, false);
        }
        else
        {
          // With no inner exception, the wrapper itself is logged and shown as a general error.
          if (Logovat)
          {
            ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                    ex.Message.ToString(), sqlMessageNumber,
                    SQLLocalServerName, procName, session, loginName, serverwithport);
          }
          m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
          
            (ex.Message.ToString()), exType.ToString(),      
            session.ToString(), serverwithport));
          m.ZobrazSe(Modalne);
        }
        chybaOsetrena = true;

      }
      #endregion

      #region // 5. EXCEPTION
      // Exact type match: only exceptions created as System.Exception itself land here. Derived
      // types continue down the chain.
      if (!chybaOsetrena && exType == typeof(System.Exception))
      {
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, SQLLocalServerName, 
                                 procName, session, loginName, serverwithport);
          if (!bLogSuccess)
            m.Text += " - chybu nelze zalogovat."; 
        }
        
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                       ex.Message.ToString(), exType.ToString(),
                                       session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // 5. CYVETOFrameworkException
      // OnlyErrorLogException is only written to the database log and is never shown. The form is
      // disposed only when logging is enabled.
      if (!chybaOsetrena && exType == typeof(OnlyErrorLogException))
      {
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, SQLLocalServerName, 
                                 procName, session, loginName, serverwithport);
          if (!bLogSuccess)
            m.Text += " - chybu nelze zalogovat.";
          m.Dispose();
          m = null;
        }

        chybaOsetrena = true;
      }
      #endregion

      #region // INVISIBLE EXCEPTION
      // These exceptions produce no window or log. SharedFramework.ResetAbort is called and
      // handling stops.
      if (!chybaOsetrena &&
              ((exType == typeof(InvisibleException))
              || (exType ==typeof(ThreadAbortException ))))
      {
        SharedFramework.ResetAbort();
        chybaOsetrena = true;
      }
      #endregion      

      #region // CR EXCEPTION
      // Logged and shown using the report exception's TypeException and NewMessage instead of the
      // CLR type and Message.
      if (!chybaOsetrena && exType == typeof(CrystalReportException))
      {
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine,
              ((CrystalReportException)ex).TypeException.ToString(),
                    ((CrystalReportException)ex).NewMessage.ToString(), sqlMessageNumber, SQLLocalServerName,
                                 procName, session, loginName, serverwithport);
        }
        //Ukazat chybu s plnym StackTracem
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
          
            ((CrystalReportException)ex).NewMessage.ToString(), ((CrystalReportException)ex).TypeException.ToString(),      
            session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion
             

      #region // Neukončena transakce
      if (!chybaOsetrena && exType == typeof(NeukoncenaTransakceException))
      {
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                            ex.Message.ToString(), exType.ToString(),
                                             session.ToString(), serverwithport));
        // The transaction payload is written raw to "<temp>Transaction.<session>.bin" through the
        // writer's base stream. The form attaches that file and deletes it after the window
        // closes. If the write fails, the attachment path is cleared and the form is shown anyway.
        byte[] b = ((NeukoncenaTransakceException)ex).InnerXmlOfTransaction;
        if (b != null && b.Length > 0)
        {
          try
          {
            string FileName = Enviroment.GetTempPath() + "Transaction." + session.ToString() + ".bin";
            StreamWriter writer = new StreamWriter(FileName, false);
            writer.BaseStream.Write(b, 0, b.Length);
            writer.Flush();
            writer.Close();

            m.CestakSouboruPrilohy = FileName;
            m.PoZavreniOknaVymazatSoubPrilohy = true;
          }
          catch
          {
            m.CestakSouboruPrilohy = null;
          }
        }
        // This is the only branch that passes an extra numeric argument to ZobrazSe.
        m.ZobrazSe(Modalne, 232);
        chybaOsetrena = true;
      }
      #endregion

      #region // AccessDeniedException
      if (!chybaOsetrena && exType == typeof(AccessDeniedException))
      {
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                             ex.Message.ToString(), exType.ToString(),
                                             session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // 6. CO MOJE
      if (!chybaOsetrena && exType == typeof(System.Runtime.InteropServices.COMException))
      {
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = ex.Message.ToString();
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                             ex.Message.ToString(), exType.ToString(),
                                             session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // 7. MESSAGEBOX
      if (!chybaOsetrena &&
              exType == typeof(OnlyMessageBoxException))
      {
        // Non-end users get a message box. End users see nothing, and the error is still marked
        // handled.
        if (AvTrace.UserType != AvTrace.UserTypeEnum.EndUser)
          m.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
        chybaOsetrena = true;
      }
      #endregion

      #region // Informacni Exception
      if (!chybaOsetrena && exType == typeof(OnlyInformationException))
      {
        // For an unwrapped information exception, the displayed type becomes the inner error's
        // type. The header keeps msg, the wrapper's own message captured before the unwrap.
        exType = ex.GetType();
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku =msg;
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                            ex.Message.ToString(), exType.ToString(),
                                            session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // POUzivateleNelzeOdlogovatException
      // Both user-session exceptions below are shown in a message box to every user type, without
      // logging.
      if (!chybaOsetrena && exType == typeof(POUzivateleNelzeOdlogovatException))
      {
        m.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
        chybaOsetrena = true;
      }
      #endregion

      #region // POUzivatelNeprihlasenException
      if (!chybaOsetrena && exType == typeof(POUzivatelNeprihlasenException))
      {
        m.ShowErrorInMessageBox("Upozornění", ex.Message.ToString(), MessageBoxIcon.Asterisk);
        chybaOsetrena = true;
      }
      #endregion

      #region // File not found Exception
      // This is the framework's own FileNotFoundException, qualified to keep it apart from
      // System.IO.FileNotFoundException, which falls through to the generic handling.
      if (!chybaOsetrena && exType == typeof(Exceptions.FileNotFoundException))
      {
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, SQLLocalServerName, 
                                 procName, session, loginName, serverwithport);
          if (!bLogSuccess)
            m.Text += " - chybu nelze zalogovat.";
        }

        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, ex.Message, 
            exType.ToString(), session.ToString(), serverwithport));

        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // NeexistujiciParametrException 
      if (!chybaOsetrena && exType == typeof(NeexistujiciParametrException))
      {
        string strParametr = "";
        // The header names the missing parameter only when the exception carries its name.
        if (((NeexistujiciParametrException)ex).NazevParametru != null)
        {
          strParametr = "\nParametr [" + ((NeexistujiciParametrException)ex).NazevParametru.ToString() + "] není inicializován v tabulce.";
        }
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = "Během načítání parametrů došlo k chybě.\r\nUjistěte se, že výchozí hodnoty v databázi jsou správně vyplněny." + strParametr;
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, ex.Message.ToString(), exType.ToString(), session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // StornoPohybException
      if (!chybaOsetrena && exType == typeof(StornoPohybException))
      {
        m.NastavErrorVsInfo(false);
        m.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";
        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                             ex.Message.ToString(), exType.ToString(), session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion


      #region // DuplicitaHlavickyException 
      if (!chybaOsetrena && exType == typeof(DuplicitaHlavickyException))
      {
        // Duplicate-header errors are shown only to non-end users, but they count as handled for
        // everyone, so end users get neither a window nor a log entry.
        if (AvTrace.UserType != AvTrace.UserTypeEnum.EndUser)
        {
          m.NastavErrorVsInfo(false);
          m.TextProHlavicku = ex.Message.ToString() + "\nOperace byla zrušena";
          m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, ex.Message.ToString(), exType.ToString(), session.ToString(), serverwithport));
          m.ZobrazSe(Modalne);
        }
        chybaOsetrena = true;
      }
      #endregion
      #region // ARGUMENT EXCEPTION
      if (!chybaOsetrena && exType == typeof(System.ArgumentException))
      {
        // Cross-thread control parenting gets a fixed explanatory header. Any other
        // ArgumentException uses its own message as the header.
        if (ex.Message.IndexOf("Controls created on one thread cannot be parented to a control on a different thread") > -1)
        {
          m.TextProHlavicku = "Události v aplikaci doběhly v jiném pořadí než obvykle.\nKontrolka z hlavního vlákna  se snaží upravit kontrolku z vlákna jiného.\nZopakujte akci, prosím.";
        }
        else
        {
          m.TextProHlavicku = ex.Message;
        }
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, SQLLocalServerName, 
                                 procName, session, loginName, serverwithport);
          if (!bLogSuccess)
            m.Text += " - chybu nelze zalogovat."; 
        }

        //Ukazat chybu s plnym StackTracem

        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, ex.Message, exType.ToString(), session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
        chybaOsetrena = true;
      }
      #endregion

      #region // OTHER exception
      if (!chybaOsetrena)
      {
        // Header for all remaining types. The two special cases below override it, and the final
        // fallback keeps it.
        m.TextProHlavicku = ex.Message;
        //mel by byt odchycen pred vyvolani metody, nicmene to lze implementovat i takhle
        if (exType == typeof(System.IO.DirectoryNotFoundException) && ex.Message.Contains("Could not find a part of the path"))
        {
          string sMessage = "";
          // The first single-quoted part of the message is taken, quotes included. For "Could not
          // find a part of the path 'C:\Data\x'." the text becomes "Definovaná cesta nebyla
          // nalezena: 'C:\Data\x'". The header appends the advice directly after it, with no
          // separator, and the detail tab shows only the extracted text.
          System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("'([^']+)'");
          if (pattern.IsMatch(ex.Message))
          {
            System.Text.RegularExpressions.Match regExpMatch = pattern.Match(ex.Message);
            sMessage = "Definovaná cesta nebyla nalezena: " + regExpMatch;
          }
          m.TextProHlavicku = sMessage + "Ujistěte se, že daný adresář na dané cestě existuje.";
          m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, sMessage, exType.ToString(), session.ToString(), serverwithport));
          m.ZobrazSe(Modalne);
          chybaOsetrena = true;
        }
        else if (exType == typeof(System.IO.IOException) && ex.Message.Contains("Zařízení není připraveno"))
        {
          m.TextProHlavicku = ex.Message;
          m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader, ex.Message, exType.ToString(), session.ToString(), serverwithport));
          m.ZobrazSe(Modalne);
          chybaOsetrena = true;
        }
      }

      // Final fallback for anything still unhandled: it is logged when allowed and shown with the
      // exception's message as the header.
      if (!chybaOsetrena)
      {
        if (Logovat)
        {
          ErrorLog(ex, Agenda, dateOffError, method, methodFile, methodLine, exType.ToString(),
                                 ex.Message.ToString(), sqlMessageNumber, SQLLocalServerName, 
                                 procName, session, loginName, serverwithport);
          if (!bLogSuccess)
            m.Text += " - chybu nelze zalogovat."; 
        }

        m.AddToTab(new uExceptionGeneral(method, methodFile, methodLine, ExceptionHeader,
                                           ex.Message.ToString(), exType.ToString(),session.ToString(), serverwithport));
        m.ZobrazSe(Modalne);
      }

      // The proxy stack trace is cleared so that the next error's stack parse does not prepend it
      // again. The early returns at the top skip this line.
      PomocnaXBAP.StackTraceFromProxy = null;
      #endregion      
    }

    ///<summary>
    ///GetExceptionMessageCYVETOPopis -  vraci popis erroru do sslabelu, kdyz je message v erroru prilis dlouha
    ///</summary>
    ///<param name="e">
    ///<para>Exception</para>
    ///<para>Vyskytla se exception</para>
    ///</param>
    ///<returns>string</returns>
    ///<remarks></remarks>
    public static string GetExceptionMessageCYVETOPopis(Exception e)
    {
      // Returns the raw message unchanged for anything that is not a SqlException, or whose number
      // is not listed below.
      string rtnMessage = e.Message;

      if (e is SqlException)
      {
        SqlException ex = (SqlException)e;
        switch (ex.Number)
        {
          // Same texts as the matching UserErrors cases, but without the trigger-sentence removal
          // and without checking the user type.
          case 50000: //User-defined error reported by the server, Může to být user-defined error a bude to vice chyb v jedné zprávě
            {
              if (ex.Message.ToLower().IndexOf("row changed between retrieve and update.") > -1)
              {
                rtnMessage = "Záznam byl změněn jiným uživatelem.\nOperace byla zrušena";  
              }
              else
              {
                rtnMessage = ((ex.Message.ToString()) + "\nOperace byla zrušena");  
              }
              break;
            }
          case 547:
            {
              // The lowercase test covers the delete conflict. The constraint-name test is
              // case-sensitive, so it matches only the exact spelling given here.
              if (ex.Message.ToLower().IndexOf("delete statement conflicted") > -1)
              {
                rtnMessage = "Záznam nebo některý ze závislých záznamů nelze smazat, neboť je již použit.\nOperace byla zrušena";
              }
              else if (ex.Message.IndexOf("ck_cBankovniUcet_insert") > -1)
              {
                rtnMessage = "Nelze vložit duplicitní záznam.\n";
              }
              else
              {
                rtnMessage = "Operaci se nepodařilo dokončit.\n" + ex.Message;
              }
              break;
            }
          case 2601:
            {
              rtnMessage = "Zadaný kód již existuje.\nOperace byla zrušena";  
              break;
            }
          case 2627:
            {
              rtnMessage = "Zadaný kód již existuje.\nOperace byla zrušena";  
              break;
            }
        }

      }
      return rtnMessage;
    }

    ///<summary>
    ///makeStackArray - 
    ///</summary>
    ///<param name="StackTrace">
    ///<para>string</para>
    ///<para>StackTrace</para>
    ///</param>
    ///<returns>string</returns>
    ///<remarks></remarks>
    private static string[,] makeStackArray(string StackTrace)
    {
      // Only a non-empty string counts as a trace. Null or empty gives the one-column placeholder
      // array.
      bool bExistsStackTrace = false;
      if (StackTrace != null && StackTrace.Length > 0)
      {
        bExistsStackTrace = true;       
      }

      return vratStackArray(StackTrace,bExistsStackTrace);
    }

    private static string[,] vratStackArray(string stackTrace, bool bExistsStackTrace)
    {
      if (bExistsStackTrace)
      {
        // When the trace passes through CallProcedure.Invoke and a proxy-side trace was stored,
        // the proxy trace is put in front. The "~~~" join adds separator entries, which parse as
        // blank frames.
        if (stackTrace.IndexOf("CYVETO.CYVETOFramework.CallProcedure.Invoke") > -1 && PomocnaXBAP.StackTraceFromProxy != null && PomocnaXBAP.StackTraceFromProxy != string.Empty)
        {
          stackTrace = PomocnaXBAP.StackTraceFromProxy + "~~~" + stackTrace;
        }
        stackTrace = stackTrace.Replace(" at ", "~");
        stackTrace = stackTrace.Replace(" in ", "#");
        stackTrace = stackTrace.Replace(":line ", "#");

        string[] zaznamy = stackTrace.Split(Convert.ToChar("~"));
        Stack = new string[3, zaznamy.Length];
        for (int x = 0; x < zaznamy.Length; x++)
        {
          string[] d = zaznamy[x].Split(Convert.ToChar("#"));
          // One part means no file information: the path is empty and the line is "-". Two parts
          // keep the path with line "-", and three fill all rows. Entries that split into more
          // than three parts leave their column unfilled.
          if (d.Length == 1)
          {
            Stack[0, x] = d[0].Trim();
            Stack[1, x] = "";
            Stack[2, x] = "-";
          }
          if (d.Length == 2)
          {
            Stack[0, x] = d[0].Trim();
            Stack[1, x] = d[1].Trim();
            Stack[2, x] = "-";
          }
          if (d.Length == 3)
          {
            Stack[0, x] = d[0].Trim();
            Stack[1, x] = d[1].Trim();
            Stack[2, x] = d[2].Trim();
          }

        }
        // The result is also stored in the static Stack, which is what the callers actually use.
        return Stack;
      }
      else
      {
        // Placeholder used when there is no trace: one empty column, so the last-column reads in
        // UserErrors and the loop in ErrorLog still find an element.
        Stack = new string[3, 1];
        Stack[0, 0] = "";
        Stack[1, 0] = "";
        Stack[2, 0] = "";
        return Stack;
      }
    }


    private static string[,] makeStackArray(Exception ex)
    {
      // A null exception, a null trace and an empty trace all select the placeholder array.
      bool bExistsStackTrace = true;
      if (ex == null)
      {
        bExistsStackTrace = false;
      }
      else if (ex.StackTrace == null)
      {
        bExistsStackTrace = false;
      }
      else if (ex.StackTrace.Length == 0)
      {
        bExistsStackTrace = false;
      }
      return vratStackArray(ex.StackTrace,bExistsStackTrace);
    }

    ///<summary>
    ///ErrorLog -
    ///</summary>
    ///<param name="exOld">
    ///<para>Exception</para>
    ///<para></para>
    ///</param>
    ///<param name="agenda">
    ///<para>PraAgenda</para>
    ///<para></para>
    ///</param>
    ///<param name="datum">
    ///<para>DateTime</para>
    ///<para></para>
    ///</param>
    ///<param name="className">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="line">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="procedure">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="errorType">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="errorMessage">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="sqlMessageNumber">
    ///<para>DBInt</para>
    ///<para></para>
    ///</param>
    ///<param name="sqlServer">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="sqlProcName">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<param name="session">
    ///<para>DBGuid</para>
    ///<para></para>
    ///</param>
    ///<param name="loginName">
    ///<para>DBString</para>
    ///<para></para>
    ///</param>
    ///<param name="port">
    ///<para>string</para>
    ///<para></para>
    ///</param>
    ///<returns>string</returns>
    ///<remarks></remarks>
    public static string ErrorLog(Exception exOld, PraAgenda agenda, System.DateTime datum,
                                    string className, string line, string procedure, string errorType, string errorMessage,
                                    DBInt sqlMessageNumber,
                                    string sqlServer, string sqlProcName, DBGuid session, DBString loginName, string port)
    {
      // Builds one cErrorLog record and saves it through ClientSave, returning that call's result.
      // Any failure is swallowed: it returns "" and sets bLogSuccess to false. Text fields have
      // apostrophes doubled, for example O'Neil becomes O''Neil.
      string ret = "";
      try
      {
        cErrorLog v_Local = new cErrorLog(session);
        v_Local.ErrorDateTime = datum;

        v_Local.PCName = System.Environment.MachineName.Replace("'", "''");
        // OS version and current culture name are stored together in one column.
        v_Local.OsVersion = System.Environment.OSVersion.ToString() + " " + System.Globalization.CultureInfo.CurrentCulture.DisplayName.ToString();

        if (!loginName.IsNull)
        {
          v_Local.UserName = loginName.Replace((DBString)"'", (DBString)"''");
        }
        else
        {
          v_Local.UserName = "";
        }

        if (agenda != null)
        {
          v_Local.Agenda = agenda.NadpisNadAgendou;
        }
        else
        {
          v_Local.Agenda = "";
        }

        v_Local.ClassName = className.Replace("'", "''");

        // An empty or null procedure text is stored as a single space.
        if (procedure != null && procedure != "")
        {
          v_Local.ProcName = procedure.Replace("'", "''");
        }
        else
        {
          v_Local.ProcName = " ";
        }

        // The line column stores the number when the text is one. The "-" placeholder from the
        // stack parse, null and empty all store -1.
        if (line != null && line != "" && line != "-")
        {
          v_Local.Line = (DBInt)line;
        }
        else
        {
          v_Local.Line = -1;
        }

        // The server id the client currently sees is compared with the one recorded in the
        // session. If reading the session id throws, a fresh random GUID stands in, so the two
        // never match and the restart note is added. The "ExecSablonaGS" procedure is exempt.
        string serverid = cServerGuid_Proxy.GetCurrentID();
        string sessionApp = System.Guid.NewGuid().ToString();
        try { sessionApp = Session.Current.ServerID.ToString(); }
        catch { }
        //pokud se to nerovna a neni to System Error - je to chyba z restartovane DLL
        if (!serverid.Equals(sessionApp) && procedure != "ExecSablonaGS")
        {
          errorMessage += " (Server byl pravděpodobně restartován)";
        }

        //pokud bylo zahajeno zavirani aplikace
        if ((Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now))
        {
          errorMessage += " [aplikace se ukončuje, čas požadavku na ukončení: " + Enviroment.ZaviraniAplikaceZahajeno + "]";
        }

        v_Local.ErrorType = errorType.Replace("'", "''");
        v_Local.ErrorMessage = errorMessage.Replace("'", "''");

        DBString callStack = (DBString)" ";
        //když pole ještě neexistuje, tak se vyrobí
        if (Stack == null)
        {
          makeStackArray(exOld);
        }

        // Each frame with non-empty method text becomes "line method path" on its own row, so the
        // blank placeholder columns are skipped.
        for (int x = 0; x < Stack.GetLength(1); x++)
        {
          if (Stack[0, x].ToString() != null && Stack[0, x].ToString().Length != 0)
          {
            callStack += Stack[2, x] + " " + Stack[0, x] + " " + Stack[1, x] + "\n";
          }
        }
        v_Local.CallStack = callStack.Replace((DBString)"'", (DBString)"''");
        // The exception's Data entries are appended after the call stack under a fixed heading.
        v_Local.CallStack += "\nException data:\n" + vratExceptionData(exOld);

        v_Local.SqlMessageNumber = sqlMessageNumber;
        v_Local.SqlServer = sqlServer.Replace("'", "''");
        v_Local.Port = port;
        v_Local.SqlProcName = sqlProcName.Replace("'", "''");
        v_Local.Session_ID = session;
        // SPID and SQL command are copied only when a procedure name was passed. In the command
        // text, apostrophes become "^" instead of being doubled.
        if (sqlProcName != null)
        {
          v_Local.SPID = spid;
          if (!sqlcmd.IsNull)
            v_Local.SqlCommand = sqlcmd.ToString().Replace("'", "^");
        }

        ret = v_Local.ClientSave();
        // Set only after ClientSave returns normally. UserErrors reads it to add the "cannot be
        // logged" suffix to the form title.
        bLogSuccess = true;
      }
      catch
      {
        bLogSuccess = false;
      }
      return ret;
    }

    private static string vratExceptionData(Exception ex)
    {
      String s = "";
      // One "[key]=value" line per Data entry, for example "[id]=5\n". An empty Data dictionary
      // gives "".
      if (ex.Data.Keys.Count > 0)
      {
        foreach (DictionaryEntry d in ex.Data)
        {
          s += "[" + d.Key.ToString() + "]=" + d.Value + "\n";
        }
      }

      return s;
    }

    private static string[] vratExceptionDataArray(Exception ex)
    {
      // Same format as vratExceptionData but one array element per entry, without newlines.
      // Returns null rather than an empty array when Data has no entries.
      String[] s = null;
      if (ex.Data.Keys.Count > 0)
      {
        s = new string[ex.Data.Keys.Count];
        int i = 0;

        foreach (DictionaryEntry d in ex.Data)
        {
          s[i] = "[" + d.Key + "]=" + d.Value;
          i++;
        }
      }
      return s;
    }
  }
}
