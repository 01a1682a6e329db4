using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Prostředí běžící aplikace: cesty, režim klient/server, formáty kultury, vizuální styl,
    /// čas serveru a příznak ukončování aplikace.
    /// </summary>
    public static class Enviroment
    {
        #region VisualStyleEnum
        /// <summary>
        /// Vizuální styly klienta.
        /// </summary>
        public enum VisualStyleEnum
        {
            Default,
            Normal,
            Standardni,
            Tradicni,
            New,
            XP,
            XPStyle,
            XPComplet,
            W2K_XPStyle,
            OfficeXP,
            Office2010,
            WindowsVista,
            Longhorn,
            Ray,
            CalmLight,
            SunbutHayek,
            StylePolookaMoliPanel,
            ExpressionsBlue,
            ExpressionsBrown,
            ExpressionsDarkTeal
        }

        private static VisualStyleEnum visualStyleClient = VisualStyleEnum.Default;

        /// <summary>
        /// Vizuální styl klienta.
        /// </summary>
        public static VisualStyleEnum VisualStyleClient
        {
            get { return visualStyleClient; }
            set { visualStyleClient = value; }
        }
        #endregion

        #region Cesty
        /// <summary>
        /// Adresář aplikace (bez koncového oddělovače).
        /// </summary>
        public static string GetAppPath()
        {
            return SharedFramework.GetAppPath();
        }

        /// <summary>
        /// Adresář aplikace; s bezUprav=true bez odříznutí podadresářů klienta.
        /// </summary>
        public static string GetAppPath(bool bezUprav)
        {
            return SharedFramework.GetAppPath(bezUprav);
        }

        /// <summary>
        /// Adresář pro dočasné soubory (s koncovým oddělovačem).
        /// </summary>
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Jméno adresáře, který se při aktualizaci nemaže.
        /// </summary>
        public static string AdresarKterySeNemaze
        {
            get { return SharedFramework.CYVETOAdresarKterySeNemaze; }
        }
        #endregion

        #region Režim klient/server
        private static bool bezimClientServer = true;

        /// <summary>
        /// True, když klient volá vzdálený aplikační server; false, když serverový kód běží v procesu klienta.
        /// </summary>
        public static bool BezimClientServer
        {
            get { return bezimClientServer; }
        }

        /// <summary>
        /// Přepne aplikaci do lokálního režimu (serverový kód běží v procesu klienta).
        /// </summary>
        public static void NastavNEBEZIMClientServer()
        {
            bezimClientServer = false;
        }

        /// <summary>
        /// True, když aplikace běží bez databáze.
        /// </summary>
        public static bool BezimBezDatabaze
        {
            get { return AvTrace.BezimBezDatabaze; }
        }

        /// <summary>
        /// Udává, zda se má logovat odhlašování uživatelů.
        /// </summary>
        public static bool LogujOdhlasovani
        {
            get { return AvTrace.LogujOdhlasovani; }
        }

        /// <summary>
        /// True jen na pracovišti vývoje (hlášky "pouze na Proseku").
        /// </summary>
        public static bool JsemNaProseku()
        {
            return false;
        }
        #endregion

        #region Ukončování aplikace
        private static DateTime zaviraniAplikaceZahajeno = DateTime.MaxValue;

        /// <summary>
        /// Čas požadavku na ukončení aplikace; DateTime.MaxValue, dokud se aplikace neukončuje.
        /// </summary>
        public static DateTime ZaviraniAplikaceZahajeno
        {
            get { return zaviraniAplikaceZahajeno; }
        }

        /// <summary>
        /// True, když bylo zahájeno ukončování aplikace.
        /// </summary>
        public static bool ZaviraniAplikaceZahajenoB
        {
            get { return zaviraniAplikaceZahajeno != DateTime.MaxValue; }
        }

        /// <summary>
        /// Zaznamená čas požadavku na ukončení aplikace.
        /// </summary>
        public static void NastavZaviraniAplikaceZahajeno()
        {
            zaviraniAplikaceZahajeno = DateTime.Now;
        }
        #endregion

        #region Formáty a hlavní okno
        private static CultureInfo clientCultureFormat = new CultureInfo(1029, false);
        private static CultureInfo serverCultureFormat = new CultureInfo(1029, false);

        /// <summary>
        /// Formáty čísel a dat na klientovi.
        /// </summary>
        public static CultureInfo ClientCultureFormat
        {
            get { return clientCultureFormat; }
            set { clientCultureFormat = value; }
        }

        /// <summary>
        /// Formáty čísel a dat dat ze serveru.
        /// </summary>
        public static CultureInfo ServerCultureFormat
        {
            get { return serverCultureFormat; }
            set { serverCultureFormat = value; }
        }

        /// <summary>
        /// Formát data dat ze serveru.
        /// </summary>
        public static DateTimeFormatInfo DateTimeFormat
        {
            get { return serverCultureFormat.DateTimeFormat; }
        }

        private static Rectangle mainMdiContainerSize = Rectangle.Empty;

        /// <summary>
        /// Poloha a velikost hlavního okna aplikace.
        /// </summary>
        public static Rectangle MainMdiContainerSize
        {
            get { return mainMdiContainerSize; }
            set { mainMdiContainerSize = value; }
        }
        #endregion

        #region Domácí měna a stát
        /// <summary>
        /// Id domácí měny (parametr OO/GC/CDomaciMena_id).
        /// </summary>
        public static DBGuid GetCDomaciMena_id(DBGuid sId)
        {
            return cParametr.DejHodnotu("OO", "GC", "CDomaciMena_id", sId);
        }

        /// <summary>
        /// Kód domácí měny (parametr OO/GC/KodDomaciMeny).
        /// </summary>
        public static string GetKodDomaciMeny(DBGuid sId)
        {
            return cParametr.DejHodnotu("OO", "GC", "KodDomaciMeny", sId);
        }

        /// <summary>
        /// Id domácího státu (parametr OO/GC/CDomaciStat_id).
        /// </summary>
        public static DBGuid GetCDomaciStat_id(DBGuid sId)
        {
            return cParametr.DejHodnotu("OO", "GC", "CDomaciStat_id", sId);
        }
        #endregion

        #region ServerInfo
        /// <summary>
        /// Údaje o aplikačním serveru: čas serveru, cesta a připojená databáze.
        /// </summary>
        public static class ServerInfo
        {
            private static TimeSpan rozdilCasu = TimeSpan.Zero;

            /// <summary>
            /// Aktuální čas serveru (čas klienta posunutý o poslední zjištěný rozdíl).
            /// </summary>
            public static DateTime Now
            {
                get { return DateTime.Now + rozdilCasu; }
            }

            /// <summary>
            /// Uloží rozdíl mezi časem serveru a klienta.
            /// </summary>
            public static void SesynchronizujCasSeServerem(DateTime casServeru)
            {
                rozdilCasu = casServeru - DateTime.Now;
            }

            /// <summary>
            /// Adresář aplikace na serveru.
            /// </summary>
            public static string GetServerPath
            {
                get { return cServerInfo_Proxy.GetServerPath(); }
            }

            /// <summary>
            /// Vrátí server a databázi, ke kterým je session připojena.
            /// </summary>
            public static void GetUserDbInfo(DBGuid sessionId, ref DBString dbServerName, ref DBString dbName)
            {
                NH_DBString_DBString_ServerDBName info = cServerInfo_Proxy.GetUserDbInfo(sessionId);
                dbServerName = info.DBServerName;
                dbName = info.DBName;
            }

            /// <summary>
            /// Vrátí seznam definovaných databází.
            /// </summary>
            public static CYVETODataProviders.Utils.SessionConnectInfoCollection GetDbCollection()
            {
                return cServerInfo_Proxy.GetDbCollection();
            }
        }
        #endregion
    }
}
