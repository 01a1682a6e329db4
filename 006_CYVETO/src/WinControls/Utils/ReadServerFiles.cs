/*
 * Moves files between the client and the server through static calls on cReadServerFile_Proxy.
 * Uploads read a whole local file into memory and send its bytes to the proxy. ReturnLocation
 * keeps a local copy of a server file current. It downloads the file when no copy exists, and
 * otherwise sends an MD5 hash of the copy and writes the reply only when it holds more than one
 * byte. Downloaded bytes pass through the shared field bNewFile, and saveToDisk clears that field
 * through its ref parameter after writing.
 */
using CYVETO.CYVETOFramework;
using System;
using System.IO;
using System.Security.Cryptography;

namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Summary description for ReadServerFiles.
	/// </summary>
	public class ReadServerFiles
	{
		/// <summary>
		/// Holds the most recently downloaded bytes. It is shared by ReturnLocation and CopyFile
		/// and set to null by saveToDisk once written.
		/// </summary>
		private byte[] bNewFile;

		public ReadServerFiles()
		{
		}

		#region Metody pro pouziti

		public bool FileExistOnServerDisk(string sFileName, string sServerPath)
		{
			return cReadServerFile_Proxy.FileExists(sFileName, sServerPath);
		}

		public void DeleteFromServerDisk(string sFileName, string sServerPath)
		{
			cReadServerFile_Proxy.DeleteFromDisk(sFileName, sServerPath);
		}

		public void DeleteFromServerDiskFullFileName(string sFullFileName)
		{
			cReadServerFile_Proxy.DeleteFromDiskFullFileName(sFullFileName);
		}

		public void SaveToServerDisk(string sFileName, string sLocalPath, string sServerPath)
		{
			// Keeps the same name on the server and treats sLocalPath as relative to the
			// application folder.
			SaveToServerDisk(sFileName, sFileName, sLocalPath, sServerPath, true);
		}
		
		public void SaveToServerDisk(string sFileName, string newFileName, string sLocalPath, string sServerPath, bool replaceDirectory)
		{
            // With replaceDirectory false, sLocalPath is used as given. The negated flag is also
            // the last argument to the proxy.
            if (replaceDirectory)
            {
                sLocalPath = Enviroment.GetAppPath() + "\\" + sLocalPath;
            }

			// DirectoryInfo only splits the path, so sFileName may contain subfolders. For
			// example, local path C:\App\Rep with file sub\a.rpt gives the parent C:\App\Rep\sub
			// and the name a.rpt.
			DirectoryInfo oFileName = new DirectoryInfo(sLocalPath + "\\" + sFileName);
			sLocalPath = oFileName.Parent.FullName;

			FileStream oFileStream = new FileStream(sLocalPath + "\\" + oFileName.Name, FileMode.Open, FileAccess.Read);
			BinaryReader oBinaryReader = new BinaryReader(oFileStream);
			// Convert.ToInt32 on the stream length throws OverflowException for files over
			// int.MaxValue bytes, and the whole file is held in memory.
			byte[] bNewData = oBinaryReader.ReadBytes(Convert.ToInt32(Convert.ToInt32(oBinaryReader.BaseStream.Length)));
			oFileStream.Close();
			oBinaryReader.Close();
           
			cReadServerFile_Proxy.SaveToDisk(newFileName, sServerPath, bNewData, !replaceDirectory);

            
        }

        public void SaveToServerDiskToNemazat(string sLocalFileNameWithFullPath, string sServerFileName, string sServerRelPath, bool createDirectory)
        {
         
            // Only a null server name falls back to the local file name. An empty string is passed
            // on unchanged.
            sServerFileName = sServerFileName ?? Path.GetFileName(sLocalFileNameWithFullPath);

            

            FileStream oFileStream = new FileStream(sLocalFileNameWithFullPath, FileMode.Open, FileAccess.Read);
            BinaryReader oBinaryReader = new BinaryReader(oFileStream);

            // The finally block closes both the stream and the reader even when the read or the
            // proxy call throws.
            try
            {
                byte[] bNewData = oBinaryReader.ReadBytes(Convert.ToInt32(oBinaryReader.BaseStream.Length));

                cReadServerFile_Proxy.SaveToDiskToNemazat(sServerFileName, sServerRelPath, bNewData, createDirectory);
            }
            finally
            {
                if (oFileStream != null)
                {
                    oFileStream.Close();
                }

                if (oBinaryReader != null)
                {
                    oBinaryReader.Close();
                }
            }

        }

		public string ReturnLocation(string sFileName, string sLocalPath, string sServerPath)
		{
			// Unlike SaveToServerDisk, this method has no switch, and the local path is always
			// taken relative to the application folder.
			sLocalPath = Enviroment.GetAppPath() + "\\" + sLocalPath;

			DirectoryInfo oFileName = new DirectoryInfo(sLocalPath + "\\" + sFileName);
			sLocalPath = oFileName.Parent.FullName;

			// When no local file exists, the folder is created if needed and the full file is
			// downloaded with no hash.
			if (!File.Exists(sLocalPath + "\\" + oFileName.Name))
			{
				if (!Directory.Exists(sLocalPath))
				{
					Directory.CreateDirectory(sLocalPath);
				}

				bNewFile = cReadServerFile_Proxy.ReadFile(sFileName, sServerPath);
				saveToDisk(sLocalPath + "\\" + oFileName.Name, ref bNewFile);
			}
			else
			{					
				FileStream oFileStream = new FileStream(sLocalPath + "\\" + oFileName.Name, FileMode.Open, FileAccess.Read);
				BinaryReader oBinaryReader = new BinaryReader(oFileStream);
				byte[] bOldData = oBinaryReader.ReadBytes(Convert.ToInt32(Convert.ToInt32(oBinaryReader.BaseStream.Length)));
				oFileStream.Close();
                oBinaryReader.Close();
                // Only an MD5 hash of the local copy goes to the server, so the server can compare
                // it without the file itself.
                MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
                byte[] hashVal = md5Provider.ComputeHash(bOldData);
                bOldData = null;
				bNewFile = cReadServerFile_Proxy.ReadFile(sFileName, hashVal, sServerPath);

				// A reply of one byte or less is treated as no new content, and the local file is
				// left as it is.
				if (bNewFile.Length > 1)
				{
					saveToDisk(sLocalPath + "\\" + oFileName.Name, ref bNewFile);
				}
			}

			// The local path is returned whether or not the file was refreshed.
			return sLocalPath + "\\" + oFileName.Name;
		}

		private static void saveToDisk(string sPath, ref byte[] buffer)
		{
            // The XOR clears ReadOnly because it runs only when that flag is already set. Without
            // this, FileMode.Create would fail on a read-only file.
            if (File.Exists(sPath) && (File.GetAttributes(sPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                File.SetAttributes(sPath, File.GetAttributes(sPath) ^ FileAttributes.ReadOnly);
            }			

			// FileMode.Create overwrites any existing file completely.
			FileStream oFileStream = new FileStream(sPath, FileMode.Create, FileAccess.Write);
			BinaryWriter oBinaryWriter = new BinaryWriter(oFileStream);
			oBinaryWriter.Write(buffer);
			oBinaryWriter.Close();
			oFileStream.Close();
			// Setting the ref parameter to null also clears the caller's variable, which is
			// bNewFile for every caller in this class.
			buffer = null;
		}

		#region Copy file

		public byte[] ReadFile(string fileName, string serverPath)
		{
			return cReadServerFile_Proxy.ReadFile(fileName, serverPath);
		}

        /// <summary>
        /// Metoda pro kopii souboru
        /// </summary>
        /// <param name="fileName">jmeno souboru v cilove kopii (jmeno bde stejne jako na serveru</param>
        /// <param name="clientFullPath">kompletni cesta na klientu, kam chci kopii souboru</param>
        /// <param name="serverPath">cesta k serveru</param>
		public void CopyFile(string fileName, string clientFullPath, string serverPath)
		{
			// Uses the same name for the server file and the local file.
			CopyFile(fileName, fileName, clientFullPath, serverPath);
		}


        public void CopyFile(string clientFileName, string serverFileName, string clientFullPath, string serverPath)
        {
            bNewFile = cReadServerFile_Proxy.ReadFile(serverFileName, serverPath);
            // The target folder is not created here. A missing clientFullPath makes the FileStream
            // in saveToDisk throw DirectoryNotFoundException.
            saveToDisk(clientFullPath + "\\" + clientFileName, ref bNewFile);
        }

		#endregion
		#endregion		
	}
}
