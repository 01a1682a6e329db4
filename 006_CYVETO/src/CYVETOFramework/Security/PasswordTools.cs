using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Nástroje pro hesla na straně serveru.
    /// </summary>
    public class PasswordTools
    {
        public PasswordTools() { }

        #region GetHash
        /// <summary>
        /// Vrátí hash, který se ukládá do cUzivatel.heslo: hash (Password.Hash) hesla spojeného s loginem.
        /// Heslo přichází jako hash z klienta (Password.Hash), login celý (i s doménou), takže změna
        /// loginu zneplatní uložený hash.
        /// </summary>
        /// <param name="heslo">hash hesla z klienta</param>
        /// <param name="login">přihlašovací jméno</param>
        public string GetHash(string heslo, string login)
        {
            Password password = new Password(heslo + login);
            return password.Hash.ToString();
        }
        #endregion
    }
}
