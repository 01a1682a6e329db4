using System;
using System.IO;
using CYVETO.CYVETOFramework.Attribute;


namespace CYVETO.CYVETOFramework
{
  [ServerSide(ServerMode.ServerOnly)]
  public sealed class cServerFileStream : cBaseForSingl
  {
    #region private members
    private static byte[] emptyBytes = new byte[0];
    #endregion

    // Vrací cestu odpovídající stejnojmennému souboru na serveru.
    // Pokud je flag temp true, je cesta složena s adresářem pro temp soubory.
    // Pokud je flag temp false, je cesta složena s adresářem aplikace, který se nemaže.
    //
    // Hodnota flagu temp by měla vždy souhlasit s hodnotou flagu temp skutečného souboru na straně klienta.
    [MethodSinglAttribute]
    public string GetServerFilePath(string filePath, bool temp)
    {
      // Absolute paths are refused because Path.Combine would return them unchanged, bypassing the
      // base directory.
      if (Path.IsPathRooted(filePath))
      {
        throw new ArgumentException("Cesta nesmí být absolutní (" + filePath + ")");
      }

      string dirPath;
      if (temp)
      {
        dirPath = Enviroment.GetTempPath();

      }
      else
      {
        dirPath = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze);
      }

      string serverFilePath = Path.Combine(dirPath, filePath);
      // Catches relative paths with ".." segments that resolve outside the base directory.
      if (!IsUnderDirectory(dirPath, serverFilePath))
      {
        throw new ArgumentException("Cesta musí ležet v adresáři serveru (" + filePath + ")");
      }
      return serverFilePath;

    }


    // Vrací velikost souboru v bytech; v případě neexistujícího souboru 0
    [MethodSinglAttribute]
    public long GetLength(string serverFilePath)
    {
      // Every public method takes a full server path from the caller, so it is checked again
      // against both allowed roots.
      CheckServerFilePath(serverFilePath);
      FileInfo inf = new FileInfo(serverFilePath);

      if (inf.Exists)
      {
        return inf.Length;
      }

      return 0;
    }


    // Čte obsah souboru na serveru, pokud není co číst, vrací prázdný obsah (délka 0).
    [MethodSinglAttribute]
    public byte[] Read(string serverFilePath, FileMode mode, long position, int count)
    {
      CheckServerFilePath(serverFilePath);
      bool exist = File.Exists(serverFilePath);
      if (!exist)
      {
        // Vytvoříme potřebnou adresařovou strukturu,
        // aby byla připravena pro následující zapisování souboru
        CreateDirectoryStructure(Path.GetDirectoryName(serverFilePath));
      }

      FileStream file = null;
      try
      {
        file = new FileStream(serverFilePath, mode, FileAccess.Read);
        long length = file.Length;

        // A position past the end gives a negative count, which returns the empty array; count is
        // capped at the remaining bytes.
        int cnt = (int)Math.Min(length - position, count);

        if (cnt > 0)
        {
          byte[] bytes = new byte[cnt];

          file.Position = position;
          // A single Read call is relied on to fill the buffer.
          file.Read(bytes, 0, cnt);

          return bytes;
        }
        else
        {
          return emptyBytes;
        }
      }
      catch
      {
        // A file created only by this call (e.g. FileMode.Create with read access failing) is
        // removed so a failed call leaves no empty file behind.
        if (!exist)
        {
          // Soubor předtím neexistoval - smažeme případně vzniklý soubor
          try { File.Delete(serverFilePath); } catch { }
        }
        throw;
      }
      finally
      {
        if (file != null)
          file.Dispose();
      }
    }

    // Zapisuje obsah souboru na server, pokud není dostupná adresářová struktura, je vytvořena.
    [MethodSinglAttribute]
    public void Write(string serverFilePath, FileMode mode, byte[] array, long position)
    {
      CheckServerFilePath(serverFilePath);
      bool exist = File.Exists(serverFilePath);
      if (!exist)
      {
        // Vytvoříme potřebnou adresařovou strukturu,
        // aby byla připravena pro následující zapisování souboru
        CreateDirectoryStructure(Path.GetDirectoryName(serverFilePath));
      }

      FileStream file = null;
      try
      {
        file = new FileStream(serverFilePath, mode, FileAccess.Write);
        // Writing at a position beyond the end extends the file.
        file.Position = position;
        file.Write(array, 0, array.Length);
      }
      catch
      {
        if (!exist)
        {
          // Soubor předtím neexistoval - smažeme případně vzniklý soubor
          try { File.Delete(serverFilePath); } catch { }
        }
        throw;
      }
      finally
      {
        if (file != null)
          file.Dispose();
      }
    }


    // Smaze soubor na serveru, chyby se ignorují.
    [MethodSinglAttribute]
    public void DeleteFile(string serverFilePath)
    {
      try
      {
        CheckServerFilePath(serverFilePath);
        File.Delete(serverFilePath);
      }
      catch { }
    }


    // Ověří, že cesta leží v adresáři pro temp soubory nebo v adresáři aplikace, který se nemaže.
    private static void CheckServerFilePath(string serverFilePath)
    {
      if (!IsUnderDirectory(Enviroment.GetTempPath(), serverFilePath)
        && !IsUnderDirectory(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), serverFilePath))
      {
        throw new ArgumentException("Cesta musí ležet v adresáři serveru (" + serverFilePath + ")");
      }
    }


    // Vrací true, pokud cesta po rozvinutí leží uvnitř zadaného adresáře.
    private static bool IsUnderDirectory(string dirPath, string path)
    {
      // Both paths are fully resolved and trailing separators trimmed so "a\b" and "a\b\" compare
      // equal; the comparison ignores case as Windows paths do.
      string baseFull = Path.GetFullPath(string.IsNullOrEmpty(dirPath) ? Directory.GetCurrentDirectory() : dirPath)
        .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
      string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
      return full.Equals(baseFull, StringComparison.OrdinalIgnoreCase)
        || full.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
    }


    // Vytvoří strukturu adresářů.
    private static void CreateDirectoryStructure(string dirPath)
    {
      if (!Directory.Exists(dirPath))
      {
        string parentDirPath = Path.GetDirectoryName(dirPath);
        string rootPath = Path.GetPathRoot(parentDirPath);
      

        // Recursion stops at the drive root, which cannot be created.
        if (!parentDirPath.Equals(rootPath, StringComparison.OrdinalIgnoreCase))
        {
          CreateDirectoryStructure(parentDirPath);
        }

        // Adresář vytvoříme.
        Directory.CreateDirectory(dirPath);
      }
    }
  }
}
