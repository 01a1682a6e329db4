using System;
using CYVETO.CYVETOFramework;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework.Enums;

namespace CYVETO.Sys.Error
{
  /// <summary>
  /// Celkové informace s výskytu chyby
  /// </summary>
  public class CYVETOErrorInfo
  {
    //----------------- definice členských proměnných ----------------

    /// <summary>
    /// Stack Trace
    /// </summary>
    public static string[,] Stack;

    /// <summary>
    /// Data z výjimky
    /// </summary>
    private string[] exData;

    /// <summary>
    /// Backing fields for the flags below; the constructor sets only Modalni among them.
    /// </summary>
    private bool messageBox;

    private bool modalni;

    private bool zobrazit;

    private bool osetreno;

    private bool logSuccess;

    /// <summary>
    /// ID session v databazi
    /// </summary>
    private DBGuid sessionId;

    /// <summary>
    /// Verze apl.
    /// </summary>
    private string verzeApl;

    private string windowText = "";

    private string textProHlavicku = "";

    private string textProOdeslani = "";

    private string sqlProcName = "";

    private string sqlServer = "";

    private string agendaCaption = "";

    private string errorMessage = "";

    private string procName = "";
    //----------------- definice vlastností ----------------

    /// <summary>
    /// Typ chyby (systémová nebo aplikační)
    /// </summary>
    public ErrorInfoType ErrorType { get; set; }

    /// <summary>
    /// Data z exception objektu
    /// </summary>
    public string[] ExData
    {
      get { return exData; }
      set { exData = value; }
    }

    /// <summary>
    /// Je chyba v hromadné operaci
    /// </summary>
    public bool IsMultiError { get; set; }

    /// <summary>
    /// Zobrazit chybove okno
    /// </summary>
    public bool MessageBox
    {
      get { return messageBox; }
      set { messageBox = value; }
    }

    /// <summary>
    /// Modální chybové okno, nebo ne
    /// </summary>
    public bool Modalni
    {
      get { return modalni; }
      set { modalni = value; }
    }

    /// <summary>
    /// Je schopna agenda změnit popisek
    /// </summary>
    public bool ZmenPopisek { get; set; }

    /// <summary>
    /// Uložit informace do logu
    /// </summary>
    public bool Logovat { get; set; }

    /// <summary>
    /// Zobrazit dialogové okno do uživatele
    /// </summary>
    public bool Zobrazit
    {
      get { return zobrazit; }
      set { zobrazit = value; }
    }

    /// <summary>
    /// Jestli chyba byla locally osetrena (osetrena v nadrazenych objektech traceInfo)
    /// </summary>
    public bool Osetreno
    {
      get { return osetreno; }
      set { osetreno = value; }
    }

    public bool LogSuccess
    {
      get { return logSuccess; }
      set { logSuccess = value; }
    }

    /// <summary>
    /// Lifetime for modal error window
    /// </summary>
    public int LifeTime { get; set; }

    /// <summary>
    /// ID session v DB
    /// </summary>
    public DBGuid SessionId
    {
      get { return sessionId; }
    }

    public Exception Exception { get; set; }

    /// <summary>
    /// Prihlasovaci jmeno uzivatele
    /// </summary>
    public DBString LoginName { get; set; }

    /// <summary>
    /// Titulek u tohoto okna (navíc půjde poslat auto message)
    /// </summary>
    public string WindowText
    {
      get { return windowText; }
      set { windowText = value; }
    }

    /// <summary>
    /// Chybove hlaseni na vrch (do Agendy)
    /// </summary>
    public string TextProHlavicku
    {
      get { return textProHlavicku; }
      set { textProHlavicku = value; }
    }

    /// <summary>
    /// Podrobny popis k mailu, co se po pripadnem odeslani objevi v predmetu
    /// </summary>
    public string TextProOdeslani
    {
      get { return textProOdeslani; }
      set { textProOdeslani = value; }
    }

    /// <summary>
    /// Trida s chybou
    /// </summary>
    public string ErrorClass { get; set; }

    /// <summary>
    /// Line s chybou
    /// </summary>
    public string Line { get; set; }

    /// <summary>
    ///  Port s chybou
    /// </summary>
    public string Port { get; set; }

    /// <summary>
    /// Název SQL procedury s chybou
    /// </summary>
    public string SQLProcName
    {
      get { return sqlProcName; }
      set { sqlProcName = value; }
    }

    /// <summary>
    /// SQLMsgNumber SQL procedury s chybou
    /// </summary>
    public string SQLMsgNumber { get; set; }

    /// <summary>
    /// SQLServer s chybou
    /// </summary>
    public string SQLServer
    {
      get { return sqlServer; }
      set { sqlServer = value; }
    }

    /// <summary>
    /// SPID
    /// </summary>
    public int SPID { get; set; }

    /// <summary>
    /// Pri poruseni konstrukter
    /// </summary>
    public string MessageProOnlyInformationException { get; set; }

    /// <summary>
    /// Agenda s chybou
    /// </summary>
    public PraAgenda Agenda { get; set; }

    /// <summary>
    /// Nadpis agendy s chybou
    /// </summary>
    public string AgendaCaption
    {
      get
      {
        // Keeps the last non-empty agenda heading, so a later empty heading does not wipe the
        // cached caption.
        if (Agenda != null && !string.IsNullOrEmpty(Agenda.NadpisNadAgendou))
        {
          agendaCaption = Agenda.NadpisNadAgendou;
        }

        return agendaCaption;
      }
    }

    /// <summary>
    /// Cesta k dočasnému souboru chyby
    /// </summary>
    public string CestakSouboruPrilohy { get; set; }

    /// <summary>
    /// Po zavření okna vymazat soubor přílohy
    /// </summary>
    public bool PoZavreniOknaVymazatSoubPrilohy { get; set; }

    /// <summary>
    /// Typ výjimky
    /// </summary>
    public Type TypeOfException
    {
      get { return Exception.GetType(); }
    }

    public string ErrorMessage
    {
      get { return errorMessage; }
      set { errorMessage = value; }
    }

    /// <summary>
    /// Typ chyby jako string
    /// </summary>
    public string Typ
    {
      get
      {
        string retVal = "";

        // Report errors carry their own type name instead of the CLR type.
        if (Exception is CrystalReportException)
        {
          retVal = ((CrystalReportException) Exception).TypeException.ToString();
        }
        else
        {
          retVal = TypeOfException.ToString();
        }

        return retVal;
      }
    }

    /// <summary>
    /// Datum a čas vyskytu chyby
    /// </summary>
    public DateTime DateOfError
    {
      get
      {
        try
        {
          // Prefers server time so log entries line up across clients; the local clock is used
          // when the server call fails.
          return Enviroment.ServerInfo.Now;
        }
        catch
        {
          return DateTime.Now;
        }
      }
    }

    /// <summary>
    /// Název procedury, ve které je chyba
    /// </summary>
    public string ProcName
    {
      get { return procName; }
      set
      {
        // Line must be set before ProcName for the prefix to be added; ZpracovaniCallStack keeps
        // that order.
        if (String.IsNullOrEmpty(Line))
          procName = value;
        else
          procName = "line: " + Line + " " + value;
      }
    }

    /// <summary>
    /// Poslední SQL dotaz
    /// </summary>
    public DBString SQLCMD
    {
      get
      {
        string retStr = "Nepodařilo se zjistit poslední dotaz do databáze.";

        try
        {
          // Failures are turned into message text, so this getter never throws; the message is
          // still non-null and later checks treat it as a real command.
          retStr = CYVETODataProviderSingl_Proxy.GetLastExecErrorSqlCommand(sessionId);
        }
        catch (Exception ex)
        {
          retStr = "Nepodařilo se zjistit poslední dotaz do databáze: " + ex.Message;
        }

        return retStr;
      }
    }

    /// <summary>
    /// Verze aplikace a verze databáze
    /// </summary>
    public string VerzeApl
    {
      get
      {
        // Cached after the first read so the database version is asked for only once per instance.
        if (verzeApl == null)
        {
          verzeApl = VersionInfo.Aplikace;
          string DbVerze = VersionInfo.Databaze();
          if (DbVerze != null && DbVerze != "")
          {
            verzeApl += "  (" + DbVerze + ")";
          }
        }
        return verzeApl;
      }
    }

    //----------------- konstruktory ----------------

    /// <summary>
    /// Konstruktor naplní celý objekt jak informacemi o chybě,
    /// tak informacemi o systému a spuštění aplikace při chybě
    /// </summary>
    /// <param name="ex">Výjimka, kterou zpracovat</param>
    /// <param name="sessionId">Session v DB</param>
    /// <param name="loginName">Přihlasovací jméno uživatele</param>
    /// <param name="agenda">Agenda, od které chyba vznikla</param>
    /// <param name="modalni">Chybové okno bude modální, nebo ne</param>
    /// <param name="lifeTime">Doba zobrazení modálního chybového okna</param>
    /// <param name="logovat">Chyba bude zaznamenána do logu na serveru</param>
    public CYVETOErrorInfo(
      Exception ex, DBGuid sessionId, DBString loginName, object agenda, bool modalni, int lifeTime, bool logovat,
      bool isMultiError, bool zmenPopisek)
    {
      this.Exception = ex;
      this.sessionId = sessionId;
      this.LoginName = loginName;
      // Any agenda that is not a PraAgenda is stored as null.
      this.Agenda = (agenda is PraAgenda ? (PraAgenda) agenda : null);
      this.ZmenPopisek = zmenPopisek;
      this.Logovat = logovat;
      this.Modalni = modalni;
      this.LifeTime = lifeTime;
      this.IsMultiError = isMultiError;
    }

    //----------------- public metody ----------------

    public bool IsTypeOf(Type exType)
    {
      return (TypeOfException == exType);
    }

    public static string[,] MakeStackArray(string StackTrace)
    {
      bool obsahuje = false;
      
      if (StackTrace != null && StackTrace.Length > 0)
      {
        obsahuje = true;
      }

      return vratStackArray(StackTrace, obsahuje);
    }

    public static string[,] MakeStackArray(Exception ex)
    {
      bool obsahuje = true;

      if (ex == null)
      {
        obsahuje = false;
      }
      else if (ex.StackTrace == null)
      {
        obsahuje = false;
      }
      else if (ex.StackTrace.Length == 0)
      {
        obsahuje = false;
      }

      return vratStackArray(ex != null ? ex.StackTrace : null, obsahuje);
    }

    private static string[,] vratStackArray(string stackTrace, bool bExistsStackTrace)
    {
      if (bExistsStackTrace)
      {
        // Calls routed through CallProcedure.Invoke get the proxy-side trace put in front, joined
        // by "~~~", which later splits into empty rows.
        if(stackTrace.Contains("CYVETO.CYVETOFramework.CallProcedure.Invoke") && PomocnaXBAP.StackTraceFromProxy != null &&
          PomocnaXBAP.StackTraceFromProxy != string.Empty)
        {
          stackTrace = PomocnaXBAP.StackTraceFromProxy + "~~~" + stackTrace;
        }

        // Turns the framework's " at X in File:line N" text into '~'-separated frames with
        // '#'-separated fields: method, file, line.
        stackTrace = stackTrace.Replace(" at ", "~");
        stackTrace = stackTrace.Replace(" in ", "#");
        stackTrace = stackTrace.Replace(":line ", "#");

        string[] radky = stackTrace.Split(Convert.ToChar("~"));
        
        // Stored in the shared static Stack, so each call overwrites the trace that FillStack,
        // ErrorLog and SaveErrorFile read later.
        Stack = new string[3, radky.Length];

        for(int i = 0; i < radky.Length; i++)
        {
          string[] radek1 = radky[i].Split(Convert.ToChar("#"));

          // Frames without a file or line get "-" as their line so the columns stay aligned.
          if (radek1.Length == 1)
          {
            Stack[0, i] = radek1[0].Trim();
            Stack[1, i] = "";
            Stack[2, i] = "-";
          }
          if (radek1.Length == 2)
          {
            Stack[0, i] = radek1[0].Trim();
            Stack[1, i] = radek1[1].Trim();
            Stack[2, i] = "-";
          }
          if (radek1.Length == 3)
          {
            Stack[0, i] = radek1[0].Trim();
            Stack[1, i] = radek1[1].Trim();
            Stack[2, i] = radek1[2].Trim();
          }
        }

        return Stack;
      }
      else
      {
        // With no trace, a single all-empty frame keeps later [x, Length-1] indexing in range.
        Stack = new string[3, 1];
        Stack[0, 0] = "";
        Stack[1, 0] = "";
        Stack[2, 0] = "";

        return Stack;
      }
    }

    public static string[] VratExceptionDataArray(Exception ex)
    {
      string[] exData = null;

      // Throws on a null exception; returns null, not an empty array, when Data is empty, and
      // callers check for that.
      if(ex.Data.Keys.Count > 0)
      {
        exData = new string[ex.Data.Keys.Count];
        
        int j = 0;
        foreach(DictionaryEntry entry in ex.Data)
        {
          exData[j] = "[" + entry.Key + "]=" + entry.Value;
          j++;
        }

      }

      return exData;
    }

    /// <summary>
    /// Do errorInfo vlozi trida, procedura a radek, odkud je callstack
    /// </summary>
    /// <param name="errorInfo"></param>
    public static void ZpracovaniCallStack(CYVETOErrorInfo errorInfo)
    {
      string[,] stack;

      if(errorInfo.Exception is CrystalReportException)
      {
        stack = CYVETOErrorInfo.MakeStackArray(((CrystalReportException) errorInfo.Exception).NewStackTrace);
      }
      else
      {
        stack = CYVETOErrorInfo.MakeStackArray(errorInfo.Exception);
      }

      // třída s chybou
      errorInfo.ErrorClass = stack[1, stack.GetLength(1) - 1].ToString(); // spodni radek stacku je odkaz na chybu

      // odstranění adresáře před názvem chybové třídy
      errorInfo.ErrorClass = errorInfo.ErrorClass.Substring(
        errorInfo.ErrorClass.LastIndexOf(@"\") + 1,
        errorInfo.ErrorClass.Length - errorInfo.ErrorClass.LastIndexOf(@"\") - 1);

      // řádek s chybou
      errorInfo.Line = stack[2, stack.GetLength(1) - 1].ToString(); // spodni radek stacku je odkaz na chybu

      // procedura s chybou
      errorInfo.ProcName = stack[0, stack.GetLength(1) - 1].ToString(); // spodni radek stacku je odkaz na chybu
    }

    /// <summary>
    /// Vratí textový string, do stejného formátu, jaký používají
    /// requestError soubory (key=value)
    /// </summary>
    /// <param name="ex"></param>
    /// <returns></returns>
    private static string vratExceptionData(Exception ex)
    {
      string stackData = "";

      if (ex.Data.Keys.Count > 0)
      {
        foreach (DictionaryEntry entry in ex.Data)
        {
          // Entry values are not checked for null, so a null value in Data throws here.
          stackData += "[" + entry.Key.ToString() + "]=" + entry.Value.ToString() + "\n";
        }
      }

      return stackData;
    }

    /// <summary>
    /// Vrací pole obsahující Stack Trace
    /// </summary>
    /// <returns></returns>
    public string[] FillStack()
    {
      string[] a = null;

      exData = VratExceptionDataArray(Exception);

      if (exData != null)
      {
        // One header row, then one row per frame, then one per Data entry.
        a = new string[Stack.GetLength(1) + 1 + exData.Length];
      }
      else
      {
        a = new string[Stack.GetLength(1) + 1];
      }
      
      a[0] = "[Line] [Procedure] [Class]";

      int j = 1;
      for(int i = 0; i < Stack.GetLength(1); i++)
      {
        a[j] = Stack[2, i] + " " + Stack[0, i] +  " " + Stack[1, i];
        j++;
      }

      if (exData != null)
      {
        for (int i = 0; i < exData.Length; i++)
        {
          a[j] = exData[i];
          j++;
        }
      }

      return a;
    }

    /// <summary>
    /// Vrací string obsahující chybovou zprávu
    /// </summary>
    /// <returns></returns>
    public string ErrorLog()
    {
      string msgNumber = "";
     
      // Only runs when logging is asked for and not in the test-database mode; otherwise the
      // message number comes back empty.
      if(Logovat && !AvTrace.TestujuAppleDatabazi)
      {
        try
        {
          cErrorLog errorLog = new cErrorLog(SessionId);

          // čas chyby
          errorLog.ErrorDateTime = (DBDateTime) DateOfError;

          // počítač
          errorLog.PCName = (DBString) Environment.MachineName.Replace("'", "''");

          // os + aktuální culture
          errorLog.OsVersion = (DBString) (Environment.OSVersion + " " +
                                           System.Globalization.CultureInfo.CurrentCulture.DisplayName.ToString());

          // uživatel
          if (!LoginName.IsNull)
          {
            errorLog.UserName = LoginName.Replace("'", "''");
          }
          else
          {
            errorLog.UserName = "";
          }

          // agenda
          if(Agenda != null)
          {
            errorLog.Agenda = Agenda.NadpisNadAgendou;
          }
          else
          {
            errorLog.Agenda = "";
          }

          // třída s chybou
          errorLog.ClassName = ErrorClass.Replace("'", "''");

          // procedura ve třídě s chybou
          if(!string.IsNullOrEmpty(ProcName))
          {
            errorLog.ProcName = ProcName.Replace("'", "''");
          }
          else
          {
            errorLog.ProcName = " ";
          }

          // radek s chybou
          if(!string.IsNullOrEmpty(Line) && Line != "-")
          {
            errorLog.Line = Line;
          }
          else
          {
            errorLog.Line = -1;
          }
          
          // provedeno restartování serveru
          string aktualniServerId = cServerGuid_Proxy.GetCurrentID();
          string sessionServerId = null;
          
          try
          {
            // A failing session lookup leaves sessionServerId null, so the check below reports a
            // restart.
            sessionServerId = Session.Current.ServerID.ToString();
          }
          catch
          {

          }

          // Different server IDs suggest the server restarted since login; ExecSablonaGS is left
          // out of this note.
          if(!aktualniServerId.Equals(sessionServerId) && ProcName != "ExecSablonaGS")
          {
            ErrorMessage += " (Server byl pravděpodobně restartován)";
          }

          // Notes that shutdown had begun; this relies on ZaviraniAplikaceZahajeno staying in the
          // future until shutdown is asked for.
          if(Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now)
          {
            ErrorMessage += " [aplikace se ukončuje, čas požadavku na ukončení: " +
                            Enviroment.ZaviraniAplikaceZahajeno.ToString() + "]";
          }

          // typ chyby
          errorLog.ErrorType = Typ.Replace("'", "''");
          errorLog.ErrorMessage = (ErrorMessage).Replace("'", "''");

          // vytvoření cesty
          DBString stackString = " ";

          // The result is not assigned because MakeStackArray fills the static Stack itself.
          if(Stack == null)
          {
            MakeStackArray(Exception);
          }

          for(int i = 0; i < Stack.GetLength(1); i++)
          {
            if(Stack[0, i] != null && Stack[0, i].ToString().Length > 0)
            {
              stackString += Stack[2, i] + " " + Stack[0, i] + " " + Stack[1, i] + "\n";
            }
          }
          errorLog.CallStack = stackString.Replace("'", "''");
          errorLog.CallStack += "\nException data:\n" + vratExceptionData(Exception);

          // informace o SQL chybě v agendě
          errorLog.SqlMessageNumber = (DBInt) SQLMsgNumber;
          errorLog.SqlServer = SQLServer.Replace("'", "''");
          errorLog.Port = Port;
          errorLog.SqlProcName = SQLProcName.Replace("'", "''");
          errorLog.Session_ID = SessionId;

          // informace o SQL chybě v kolekci
          if(SQLProcName != null)
          {
            errorLog.SPID = SPID;
            if(!SQLCMD.IsNull)
            {
              // Quotes in the SQL text are turned into '^' instead of being doubled.
              errorLog.SqlCommand = SQLCMD.ToString().Replace("'", "^");
            }
          }

          msgNumber = errorLog.ClientSave();

          // Set only after ClientSave returns; any earlier exception leaves it false.
          LogSuccess = true;
        }
        catch
        {
          LogSuccess = false;
        }
        finally
        {
          // Tells the user in the window title that the error was not stored.
          if(!LogSuccess)
          {
            WindowText += " - chybu nelze zalogovat.";
          }
        }
      }

      return msgNumber;
    }

    public void SaveErrorFile(string oddelovac, string kam, string errorFileName)
    {
        // vytvoření souboru s chybou a vložení chyby do souboru
        using (System.IO.StreamWriter file = new System.IO.StreamWriter(new System.IO.FileStream(errorFileName, FileMode.OpenOrCreate)))
        {
          string loginName1 = !LoginName.IsNull ? LoginName.ToString() : "Nezalogován";

          string machineName = Environment.MachineName != null ? Environment.MachineName.ToString() : "";

          file.WriteLine("Čas chyby:" + oddelovac + DateOfError);
          if (Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now)
          {
            file.WriteLine("Čas požadavku na ukončení aplikace:" + oddelovac + Enviroment.ZaviraniAplikaceZahajeno);
          }
          
          file.WriteLine("Počítač/uživatel:" + oddelovac + machineName.ToUpper() + "/" + loginName1.ToUpper());
          file.WriteLine("Port:" + oddelovac + Port);
          file.WriteLine("SQL server:" + oddelovac + SQLServer);
          file.WriteLine("OS: " + oddelovac + Environment.OSVersion + " " + System.Globalization.CultureInfo.CurrentCulture.DisplayName.ToString());
          file.WriteLine("");

          // "mail" adds separators so the columns line up in the mail body; every other target
          // gets the file layout.
          if (kam == "mail")
          {
              file.WriteLine("Agenda:" + oddelovac + oddelovac + oddelovac + ErrorClass);
          }
          else
          {
              file.WriteLine("Agenda:" + oddelovac + oddelovac + "  " + ErrorClass);
          }

          if (kam == "mail")
          {
              file.WriteLine("Class:" + oddelovac + oddelovac + oddelovac + "   " + ErrorClass);
          }
          else
          {
              file.WriteLine("Class:" + oddelovac + oddelovac + "  " + ErrorClass);
          }

          file.WriteLine("Procedure:" + oddelovac + "  " + ProcName);
          file.WriteLine("Session:" + oddelovac + oddelovac + "  " + SessionId);

          // Here the extra separator goes with "file" rather than "mail", so any target other than
          // these two takes the else branch.
          if (kam == "file")
          {
              file.WriteLine("Verze apl.:" + oddelovac + oddelovac + "  " + VerzeApl);
          }
          else
          {
              file.WriteLine("Verze apl.:" + oddelovac + "  " + VerzeApl);
          }
          file.WriteLine("");

          if (TextProHlavicku != null)
          {
            file.WriteLine(TextProHlavicku);
          }

          file.WriteLine("");

          file.WriteLine("Exception: ");
          file.WriteLine(oddelovac + "Exception type: " + TypeOfException);

          string serverId = cServerGuid_Proxy.GetCurrentID();
          // As in ErrorLog, a failing session lookup leaves sessionServerId null.
          string sessionServerId = null;
          try
          {
            sessionServerId = Session.Current.ServerID.ToString();
          }
          catch
          {
          }
          string exceptionMsg = "";
          
          if (Exception is SqlException)
          {
            SqlException sqlEx = (SqlException)Exception;

            // SQL Server error 217 is the limit on nested procedure, function or trigger calls.
            if (sqlEx.Number == 217)
            {
              string proc = sqlEx.Procedure;

              if (proc != null)
              {
                //rekvrzivni volani
                exceptionMsg = oddelovac + "Exception body: Chyba SQL, rekursivní volání funkce " + proc + " překročilo povolený limit.";
              }
              else
              {
                //rekvrzivni volani
                exceptionMsg = oddelovac + "Exception body: Chyba SQL, rekursivní volání funkce překročilo povolený limit.";
              }
            }
            else if (!serverId.Equals(sessionServerId))
            {
              // v aplikaci docházelo k více SqlChybám kvůli DataTable
              exceptionMsg = oddelovac + "Exception body: " + Exception.Message + " (Server byl pravděpodobně restartován)";
            }
            else
            {
              exceptionMsg = oddelovac + "Exception body: " + Exception.Message;
            }

          }
          else if (Exception is IndexOutOfRangeException && Exception.Source.Equals("System.Data") && Exception.Message.IndexOf("There is no row at position") > -1)
          {
            // pokud se na server posle BaseBusinessObject v DS jako param a nenajde se, vznikne tato chyba
            exceptionMsg = oddelovac + "Exception body: Požadovaný záznam nebyl nalezen.( " + Exception.Message + " )";
          }
          else if (Exception is CrystalReportException)
          {
            exceptionMsg = oddelovac + "Exception body: " + ((CrystalReportException)Exception).NewMessage;
          }
          else if (!serverId.Equals(sessionServerId))
          {
            // v aplikaci docházelo k více SqlChybám kvůli DataTable
            exceptionMsg = oddelovac + "Exception body: " + Exception.Message + " (Server byl pravděpodobně restartován)";
          }
          else
          {
            exceptionMsg = oddelovac + "Exception body: " + Exception.Message;
          }

          if (exceptionMsg != null && exceptionMsg != "")
          {
            file.WriteLine(exceptionMsg);
          }

          file.WriteLine(oddelovac + "Exception call stack: ");
          file.WriteLine(oddelovac + " [Line]" + oddelovac + "[Procedure]" + oddelovac + "[Class]");
          // Depends on Stack already being filled by an earlier MakeStackArray or
          // ZpracovaniCallStack; Stack is null until then.
          for (int i = 0; i < Stack.GetLength(1); i++)
          {
            if (Stack[0, i].ToString() != null && Stack[0, i].ToString().Length > 0)
            {
              file.WriteLine(oddelovac + " " + Stack[2, i] + oddelovac + Stack[0, i] + oddelovac + Stack[1, i]);
            }
          }

          if (ExData != null)
          {
            file.WriteLine(oddelovac + "Exception data: ");
            for (int i = 0; i < ExData.Length; i++)
            {
              file.WriteLine(oddelovac + ExData[i]);
            }
          }

          if (SQLProcName != null)
          {
            file.WriteLine("");
            file.WriteLine(oddelovac + "Exception other source: ");
            // The SPID is always written as not found, even when SPID is set.
            file.WriteLine(oddelovac + oddelovac + "SPID" + oddelovac + " - nezjištěn");
            if (SQLCMD.IsNull)
            {
              file.WriteLine(oddelovac + oddelovac + "SQL cmd" + oddelovac + " - nezjištěn");
            }
            else
            {
              file.WriteLine(oddelovac + oddelovac + "SQL cmd" + oddelovac + SQLCMD);
            }

            file.WriteLine(oddelovac + oddelovac + "SQL procedure" + oddelovac + SQLProcName);
            file.WriteLine(oddelovac + oddelovac + "SQL err.message" + oddelovac + SQLMsgNumber);
          }

          file.WriteLine("");
          file.WriteLine("Informace:");
          file.WriteLine(TextProHlavicku);
          
          file.WriteLine("");

          file.Close();
        }
      }
  }
}
