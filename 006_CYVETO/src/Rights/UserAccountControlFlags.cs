/*
 * Bit values for account control flags that match the userAccountControl bits of Active Directory.
 * Each member is a distinct single bit, so flags combine with bitwise OR and are tested with AND.
 * For example, ACCOUNTDISABLE | NORMAL_ACCOUNT is 0x202, and (0x202 & 2) != 0 shows that the
 * account is disabled.
 */
namespace CYVETO.Rights
{
    using System;

    [Serializable]
    public enum UserAccountControlFlags
    {
        SCRIPT = 1,
        ACCOUNTDISABLE = 2,
        HOMEDIR_REQUIRED = 8,
        LOCKOUT = 0x10,
        PASSWD_NOTREQD = 0x20,
        PASSWD_CANT_CHANGE = 0x40,
        ENCRYPTED_TEXT_PWD_ALLOWED = 0x80,
        TEMP_DUPLICATE_ACCOUNT = 0x100,
        NORMAL_ACCOUNT = 0x200,
        INTERDOMAIN_TRUST_ACCOUNT = 0x800,
        WORKSTATION_TRUST_ACCOUNT = 0x1000,
        SERVER_TRUST_ACCOUNT = 0x2000,
        DONT_EXPIRE_PASSWORD = 0x10000,
        MNS_LOGON_ACCOUNT = 0x20000,
        SMARTCARD_REQUIRED = 0x40000,
        TRUSTED_FOR_DELEGATION = 0x80000,
        NOT_DELEGATED = 0x100000,
        USE_DES_KEY_ONLY = 0x200000,
        DONT_REQ_PREAUTH = 0x400000,
        PASSWORD_EXPIRED = 0x800000,
        TRUSTED_TO_AUTH_FOR_DELEGATION = 0x1000000
    }
}
