/*
 * A cParametr whose Hodnota runs through Cipher, encrypting on set and decrypting on get; loading,
 * saving and change detection stay in cParametr.
 */
using System;
using System.Security.Cryptography;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework
{
  [Serializable()]
  public class cParametrPassword : cParametr
  {
     public cParametrPassword(DBGuid sId) : base(sId)
     { }

     private string decrypt(string val)
     {
       Cipher o = new Cipher();
       return o.Decrypt(val);
     }


    
     private string encrypt(string val)
     {
       Cipher o = new Cipher();
       return o.Encrypt(val);
     }


    /// <summary>
    /// hodnota hesla
    /// </summary>
    public DBString Hodnota
    {
       get
       {
          DBString val = null;

          try
          {
             val = decrypt(base.Hodnota.ToString());
          }
          catch
          {
              // hodnota není zašifrovaná - krátkou hodnotu vrátím tak, jak je zadaná
              if ( base.Hodnota.Length < 20 )
              val = base.Hodnota;
           }

          // When decryption fails and the stored value has 20 or more characters, val stays null
          // and null is returned.
          return val;
       }
       set
       {
          // The base class stores only the encrypted text, so ServerSave compares ciphertext.
          base.Hodnota = encrypt(value.ToString());
       }

    }
  }
}
