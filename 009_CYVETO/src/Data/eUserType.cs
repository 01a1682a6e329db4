using System;
using CYVETO.Sys;

namespace CYVETO.Data
{
    /// <summary>
    /// Starsi jmena typu uzivatele; odkazuji na hodnoty AvTrace.UserTypeEnum, se kterymi se porovnavaji.
    /// </summary>
    public static class eUserType
    {
        /// <summary>
        /// Vyvojar (AvTrace.UserTypeEnum.Developer).
        /// </summary>
        public const AvTrace.UserTypeEnum UserDeveloper = AvTrace.UserTypeEnum.Developer;
    }
}
