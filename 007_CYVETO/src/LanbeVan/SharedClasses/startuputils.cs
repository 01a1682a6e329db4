using System;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Obsahuje metody spously při startu apliace a po přihlášení
    /// </summary>
    public class StartUpUtils
    {
        /// <summary>
        /// Static, so the startup actions and the login handler hook run once per process however
        /// many instances are created.
        /// </summary>
        private static bool startUpActionsWasStarted = false;

        /// <summary>
        /// v konstruktoru je zavolána metoda která spouští akce
        /// </summary>
        public StartUpUtils()
        {
            // Every construction tries the startup actions; the static flag turns later calls into
            // no-ops.
            doStartUpActions();
        }

        /// <summary>
        /// Spustí metody potřebné po startu aplikace a po přihlášení do aplikace nastaví delegáta na metodu která potřebuje být spuštěna po přihlášení
        /// </summary>
        private void doStartUpActions()
        {
            // Any exception is shown to the user and not rethrown, so construction always
            // completes.
            try
            {
                if (!startUpActionsWasStarted)
                {
                    // nastavení delegáta pro po přihlášení uživatele
                    CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.UserLogin +=
                        new CYVETO.Client.MainMdiContainer.LoginLogoutDelegate(HlavniOknoAplikace_UserLogin);

                    // metody spouštěné po spuštění aplikace
                    spustAutomatickeAkcePoSpusteniAplikace();

                    // The flag is set only after both steps succeed; if one throws, the next
                    // instance tries again and the login handler can be attached a second time.
                    startUpActionsWasStarted = true;
                }
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Called on every user login; an exception is shown to the user and does not reach the
        /// main window's login event.
        /// </summary>
        private void HlavniOknoAplikace_UserLogin()
        {
            try
            {
                // metody spouštěné po přihlášení
                spustAutomatickeAkcePoPrihlaseni();
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
        
        }



        /// <summary>
        /// v metodě je volání metod spouštěných po spuštění aplikace 
        /// </summary>
        private static void spustAutomatickeAkcePoSpusteniAplikace()
        {
        }


        /// <summary>
        /// v metodě je volání metod spouštěných po přihlášení do aplikace 
        /// </summary>
        private static void spustAutomatickeAkcePoPrihlaseni()
        {
        }

    }
}
