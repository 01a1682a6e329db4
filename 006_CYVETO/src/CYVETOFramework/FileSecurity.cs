/*
 * Computes integrity keys for files and text, makes temp copies and records or restores file
 * timestamps. Two position-weighted sums, getUniqueStringKey over text and GetUniqueFileKey over
 * bytes, back two checks. The first is the "security" attribute that AuthorizeXMLFile writes and
 * CheckXMLSignature verifies. The second is the .crc value that WriteCRC stores and
 * DeCompressDirectoryWithDecryptAndCRC checks. GetDirecroryFilesDate lists last-write times of a
 * tree, and setFilesDate reapplies such a table under another base folder; the unpack routine runs
 * key check, optional decryption, extraction and date restore in that order.
 */
using System;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Security
    /// </summary>
    public class FileSecurity
    {
        public FileSecurity()
        {
        }

       
        /// <summary>
        /// Copies an existing file to a new GUID-named .tmp file in the system temp folder and
        /// returns that path, or returns null when the source does not exist.
        /// </summary>
        public static string ExemptFile(string filename)
        {
			try
			{
                string tempFile = Path.GetTempPath() + Guid.NewGuid().ToString() + ".tmp";

				if (File.Exists(filename))
					File.Copy(filename, tempFile,true);
				else
					tempFile = null;

				return tempFile;
			}
			catch (Exception)
			{
				throw;
			}
        }


        public static bool CheckXMLSignature(string filename)
        {
			try
			{
				XmlDocument xDok =	new XmlDocument();
				xDok.XmlResolver = null;
				xDok.Load(filename);

				if (xDok.DocumentElement.Attributes["security"] != null)
				{
					string crcStored = xDok.DocumentElement.Attributes["security"].Value.ToString();

                    // The stored value was computed without the attribute, so the attribute is
                    // removed before recomputing over InnerXml, and both values are compared as
                    // decimal text. A document without the attribute returns false.
                    xDok.DocumentElement.Attributes.Remove(xDok.DocumentElement.Attributes["security"]);
                    string crcCalc = getUniqueStringKey(xDok.InnerXml).ToString();

					if (crcStored == crcCalc)
						return true;
					else
						return false;
				}
				else
					return false;
			}
			catch (Exception)
			{
				throw;
			}
        }


        public static void AuthorizeXMLFile(string filename)
        {
            XmlDocument dok =	new XmlDocument();
            dok.XmlResolver = null;
            dok.Load(filename);

            AuthorizeXMLFile(dok);

            dok.Save(filename);
        }


        public static void AuthorizeXMLFile(XmlDocument dok)
        {
            // Any old attribute is removed first, so the new key covers exactly what
            // CheckXMLSignature later recomputes after removing it.
            if (dok.DocumentElement.Attributes["security"] != null)
            {
                dok.DocumentElement.Attributes.Remove(dok.DocumentElement.Attributes["security"]);
            }

            uint crcNumber = getUniqueStringKey(dok.InnerXml);
            XmlNode attr = dok.CreateNode(XmlNodeType.Attribute, "security", "");
            attr.Value = crcNumber.ToString();
            dok.DocumentElement.Attributes.SetNamedItem(attr);
        }


       /// <summary>
       /// Paths collected by directoryRecurse; it is static, so all calls share it, and each
       /// listing clears it first.
       /// </summary>
       private static Hashtable directoryHtb = new Hashtable();

        public static uint GetUniqueFileKey(string filename)
        {
			try
			{
	            Stream fs = new FileStream(filename, FileMode.Open);

	            uint Kontrola = 0;
	            uint PorCislo = 0;
	            int Bajt;
	            // Each byte is multiplied by its 1-based position and summed. The final read
	            // returns -1, which as uint adds -(n+1) under C#'s default unchecked arithmetic,
	            // and the step after the loop adds n+1 back. An empty file gives 0xFFFFFFFF + 1 =
	            // 0, which is then flipped to 0xFFFFFFFF.
	            do
	            {
	                PorCislo++;
	                Bajt = fs.ReadByte();
	                Kontrola = Kontrola + (uint)Bajt * PorCislo;
	            }
	            while (Bajt != -1);

	            Kontrola = Kontrola + PorCislo;
	            if (Kontrola == 0) Kontrola = ~Kontrola;
	            fs.Close();

	            return Kontrola;
			}
			catch (Exception)
			{
				throw;
			}
        }

    
        /// <summary>
        /// The same weighting over UTF-16 chars, plus the length: "AB" gives 65·1 + 66·2 + 2 = 199.
        /// An empty string sums to 0 and becomes 0xFFFFFFFF.
        /// </summary>
        private static uint getUniqueStringKey(string str)
        {
            uint Kontrola = 0;
            uint PorCislo = 0;
            char[] ch = str.ToCharArray();

            for (int i = 0; i < ch.Length; i++)
            {
                PorCislo++;
                Kontrola = Kontrola + (uint)ch[i] * PorCislo;
            }

            Kontrola = Kontrola + PorCislo;
            if (Kontrola == 0) Kontrola = ~Kontrola;

            return Kontrola;
        }



        /// <summary>
        /// Depth-first walk that adds each file path under path to directoryHtb once.
        /// </summary>
        private static void directoryRecurse(string path)
        {
            string[] files;
            string[] dirs;

            files = Directory.GetFiles(path);
            foreach(string f in files)
                if (!directoryHtb.ContainsKey(f))
                    directoryHtb.Add(f, f);

            dirs = Directory.GetDirectories(path);
            foreach (string d in dirs)
                directoryRecurse(d);
        }

		public static DataTable GetDirecroryFilesDate(string path)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("file");
			dt.Columns.Add("date", typeof(DateTime));

			directoryHtb.Clear();
            directoryRecurse(path);
            int i = 0;
            string[] arr = new string[directoryHtb.Count];
            foreach (string file in directoryHtb.Keys)
            {
                arr[i] = file.ToString();
                i++;
            }

			// Entries are made relative to the parent of path, so they keep the top folder's name:
			// with C:\data\app, the file C:\data\app\x.dll becomes \app\x.dll. path must contain a
			// backslash, or Substring throws.
			string pathShort = path.Substring(0,path.LastIndexOf(@"\"));
			foreach (string a in arr)
			{
				DataRow dr = dt.NewRow();
				dr["file"] = a.Replace(pathShort,"");
				dr["date"] = File.GetLastWriteTime(a);
				dt.Rows.Add(dr);
			}
			dt.AcceptChanges();

			return dt;
		}


		public static DataTable getFileDateTable(string fileDateTable)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(fileDateTable);
			DataTable dt = ds.Tables[0];
			return dt;
		}


        public static void setFilesDate(string dirPath, DataTable fileDateTable)
        {
			// The base folder is made absolute, ends in one backslash and is "." when dirPath is
			// empty. Each entry is resolved under it, and entries that resolve outside it, such as
			// via "..", are skipped.
			string baseDir = Path.GetFullPath(String.IsNullOrEmpty(dirPath) ? "." : dirPath).TrimEnd('\\', '/') + @"\";
			foreach(DataRow dr in fileDateTable.Rows)
			{
				string file = dr["file"].ToString();
				DateTime date = Convert.ToDateTime(dr["date"].ToString());
				string target = Path.GetFullPath(Path.Combine(baseDir, file.TrimStart('\\', '/')));
				if (!target.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
					continue;
				File.SetLastWriteTime(target, date);
			}
        }

		public static uint WriteCRC(string filePath)
		{
			// The key is written as decimal text beside the source under the same name with a .crc
			// extension, so a\b.zip gives a\b.crc; an existing .crc file is overwritten.
			string crcFile = Path.GetDirectoryName(filePath) + "\\" + Path.GetFileNameWithoutExtension(filePath) + ".crc";

			uint crc = FileSecurity.GetUniqueFileKey(filePath);
			TextWriter tw = File.CreateText(crcFile);
			tw.Write(crc.ToString());
			tw.Close();

			return crc;
	}

		public static void DeCompressDirectoryWithDecryptAndCRC(string zipSourceFile, string destDir, bool withDecrypt)
		{
			string tempPath = Path.GetTempPath();
			// A fixed temp subfolder is wiped and recreated on each call, so no earlier run's
			// files mix in.
			tempPath += @"CYVETO\ZaltevexUtils\CRCDeCompressor"; 

			//temp adresar smazu
			if (Directory.Exists(tempPath))
				Directory.Delete(tempPath, true);
			
			//temp adresar vytvorim
			Directory.CreateDirectory(tempPath);


			//Dekomprimuju soubor file.zip, poté file.zip, což už je dekomprimovaný adresář, který chci!
			Compression.ZipDecompress(zipSourceFile, tempPath);

			//nactu si DataTable s datumama
			DataTable fileDateTable = null;
			// The outer archive must contain a CRCCompressor folder with file.zip and file.crc;
			// fileDateTable.xml is optional.
			if (File.Exists(tempPath + @"\CRCCompressor\fileDateTable.xml"))
					fileDateTable = FileSecurity.getFileDateTable(tempPath + @"\CRCCompressor\fileDateTable.xml");

			//nactu si CRC cislo serveru
			string crcFileName = tempPath + @"\CRCCompressor\file.crc";

			StreamReader sr = new StreamReader(crcFileName);
			string txtCrc32 = sr.ReadToEnd();
			uint srcCrc32 = Convert.ToUInt32(txtCrc32);
			sr.Close();

			string zipFileName = tempPath + @"\CRCCompressor\file.zip";
			// The key is computed over file.zip before decryption; a mismatch throws before
			// anything reaches destDir.
			uint dstCrc32 = FileSecurity.GetUniqueFileKey(zipFileName);

			//tady je to klic, ze se CRC shoduje
			if (dstCrc32 != srcCrc32)
				throw new OnlyMessageBoxException("CRC cislo hfi sourobu nesouhlasi!");
				
			//nejprve nutno rozsifrovat file.zip - jen pokud je crc ok.
			Cipher m_Cipher = new Cipher();
			{
				// Decrypts file.zip in place, only when withDecrypt is set.
				if (withDecrypt)
				m_Cipher.DecryptFile(zipFileName, zipFileName);
			}

			//rozbalim soubor file.zip do cilového adresáře
			Compression.ZipDecompress(zipFileName, destDir);

			//dale je nutno mit s sebou DataTable - setFilesDate nastavi zpatky spravne datumy! Dulezite!
			if (fileDateTable != null)
				FileSecurity.setFilesDate(destDir, fileDateTable);

			//temp adresar smazu, Dulezite!
			Directory.Delete(tempPath, true);
		}


    }
}
