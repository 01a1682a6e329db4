using System;
using System.Text;
using System.Data;
using System.Security.Cryptography;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Security
{
  public class Password
  {
    private DBString password = (DBString)(string)null;

    public Password() { }

    public Password(string pValue)
    {
      password = (DBString)pValue;
    }

    public Password(DBString pValue)
    {
      password = pValue;
    }
    /// <summary>
    /// Each byte becomes two uppercase hex digits plus a space, and the final space is cut off, so
    /// {0x0A, 0xFF} gives "0A FF". Null or empty input throws.
    /// </summary>
    private string byteArrayToHexString(byte[] bytes)
    {
      if (bytes == null || bytes.Length == 0)
      {
        throw new ArgumentException("Cannot convert null or 0 bytes to HexString.");
      }

      StringBuilder sb = new StringBuilder(3 * bytes.Length);

      for (int i = 0; i < bytes.Length; i++)
      {
        sb.AppendFormat("{0:X2} ", bytes[i]);
      }

      return sb.ToString(0, sb.Length - 1);
    }

    /// <summary>
    /// Two MD5 rounds. The first digest, folded to 7-bit values, is decoded back to text and fed
    /// into the second round together with the data and the second salt. Empty data returns null.
    /// </summary>
    protected string MD5Hash(string data)
    {
      string str = null;
      byte[] b, tempByt;
      string salt1 = "<SALT1_PLACEHOLDER>";
      string salt2 = "<SALT2_PLACEHOLDER>";
      if (data.Length > 0)
      {
        // Now that we have a byte array we can ask the CSP to hash it
        MD5 md5 = new MD5CryptoServiceProvider();
        ASCIIEncoding asen = new ASCIIEncoding();
        tempByt = asen.GetBytes(data + salt1);
        b = md5.ComputeHash(tempByt);
        // ASCII decoding would replace bytes above 127, so folding them first lets each of the 16
        // bytes map to its own character.
        b = upravOutpuvNa127(b);
        //vytvořím z hashe password, tj. celýška 
        str = asen.GetString(b);
        tempByt = asen.GetBytes(data + str + salt2);
        b = md5.ComputeHash(tempByt);
        str = byteArrayToHexString(b);
      }
      return str;
    }

    /// <summary>
    /// Metoda uprav bytové pole tak, aby v něm žádný prvek neměl hodnotu >127. 
    /// </summary>
    /// <param name="input"></param>
    private byte[] upravOutpuvNa127(byte[] input)
    {
      // output is the same array as input, so the caller's array is changed in place. For example,
      // 200 becomes 72 and 127 stays 127.
      byte[] output = input;
      //ze vstupního pole provede úpravy a ty zapíše do pole výstupního
      for (int i = 0; i < input.Length; i++)
      {
        if (input[i] > 127)
        {
          input[i] = (byte)(input[i] - 128);
        }
      }
      //výstup
      return output;
    }

    public DBString Value
    {
      set { password = value; }
      get { return password; }
    }

    public DBString Hash
    {
      get
      {
        // A null or empty password yields a null hash, never a hash of the empty string.
        if (password.IsNull || (password == (DBString)"").ToBoolean())
          return (DBString)(string)null;
        else
          return (DBString)MD5Hash(password.ToString());
      }
    }
  }
}
