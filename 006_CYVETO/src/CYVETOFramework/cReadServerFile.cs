using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Security.Cryptography;

using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Prizpusobeni;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Třída pro čtení souborů na servru
	/// </summary>
    [ServerSide(ServerMode.Pc_HTTP)]
	internal sealed class cReadServerFile: cBaseForSingl
	{
		#region Code updated to read the 2007 DLL from the server

        /// <summary>
        /// Vrací cestu na serveru k zadanému souboru
        /// </summary>
        /// <param name="sRptName">název souboru</param>
        /// <param name="sPath">relativní adresář (včetně název aplikace)</param>
        /// <returns>"0", pokud soubor neexistuje</returns>
        private static string readPath(string sRptName, string sPath)
        {
            string slashy = "\\"; //pokud není path absolutní přidáme lomítko
            string sAppPath = Enviroment.GetAppPath();

            if (sPath.IndexOf(':') >= 0) //absolutni path
            {
                sAppPath = "";
                slashy = "";
            }

            if (File.Exists(sAppPath + slashy + sPath + "\\" + sRptName))
            {
                DirectoryInfo dir = new DirectoryInfo(sAppPath + slashy + sPath + "\\" + sRptName);
                return dir.FullName.Remove(dir.FullName.LastIndexOf(CYVETO.Sys.SharedFramework.CheckSeparatorChars("\\" + sRptName)));
            }

            return "0";
        }

		/// <summary>
		/// Metoda načte soubor přímo z adresáře z aktuální nainstalované aplikace
		/// </summary>
        [MethodSingl]
        public byte[] ReadFile(string sFileName, string sPath)
        {
            string path = readPath(sFileName, sPath);
            if (path == "0")
            {
                Exceptions.FileNotFoundException ex = new Exceptions.FileNotFoundException();
                string fileName = "";
                string dir = "";
                string[] pom = sFileName.Split(Convert.ToChar("\\"));
                if (pom.Length > 0)
                {
                    fileName = pom[pom.Length - 1].ToString();
                    for (int i = 0; i < pom.Length - 1; i++)
                        dir = dir + "\\" + pom[i];
                }
                ex.File = fileName;
                ex.Path = Enviroment.GetAppPath() + "\\" + sPath + dir;

                throw ex;
            }

            return readNew(path + "\\" + sFileName);
        }

		/// <summary>
		/// Metoda čte soubor z adresáře, pokud se verze liší od zaslané z klienstské části,
		/// jinak hodí zprávu, že nic nomuseli posílat. 
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="tmpHash"></param>
		/// <returns></returns>
        [MethodSingl]
        public byte[] ReadFile(string sFileName, byte[] tmpHash, string sPath)
        {
            byte[] nic = new byte[1];
            nic[0] = 0;

            string path = readPath(sFileName, sPath);

            upravCestu(ref sFileName,ref path);

            if (path == "0")
            {
                Exceptions.FileNotFoundException ex = new Exceptions.FileNotFoundException();
                string fileName = "";
                string dir = "";

                string[] pom = sFileName.Split(Convert.ToChar("\\"));
                if (pom.Length > 0)
                {
                    fileName = pom[pom.Length - 1].ToString();
                    for (int i = 0; i < pom.Length - 1; i++)
                        dir = dir + "\\" + pom[i];
                }
                ex.File = fileName;
                ex.Path = Enviroment.GetAppPath() + "\\" + sPath + dir;

                throw ex;
            }

            if (readVersion(tmpHash, path + "\\" + sFileName)==0)
            {
                return readNew(path + "\\" + sFileName);
            }
            return nic;
        }

	
        /// <summary>
        /// tato funkce se stara o moznost nacitat sablony z distribuce podle ID aplikace na proseku
        /// uzivatelska cast
        /// coz resi pripad, kdy si zakaznik nainstaluje verzy podle produktu a
        /// pak upgraduje vse na konkretni verzi - protoze v techto instalacich je vzdy zastavena
        /// uzivatelská sablona
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="serverPath"></param>
        private static void upravCestu(ref string sFileName, ref string serverPath)
        {
            if (Enviroment.JsemNaProseku())
            {
                if (serverPath.ToLower().EndsWith("outputdlls") ||
                    serverPath.EndsWith("OutputDlls\\SablonyRPT", StringComparison.OrdinalIgnoreCase))
                {
                    string cestaZere = null;
                    switch (CYVETOAplication.Instance.ApplicationIdentifier)
                    {
                            case CYVETOAplication.ApplicationIdentifierEnum.LanbevanMaleFirmy:
                            case CYVETOAplication.ApplicationIdentifierEnum.LanbevanMaleFirmy_Vzor:
                            case CYVETOAplication.ApplicationIdentifierEnum.UNIPostPPTProcessMoreUsers:
                            case CYVETOAplication.ApplicationIdentifierEnum.UNIPostMaxiMoreUsers:
                           
                                cestaZere = (serverPath).Replace("OutputDlls", "LanbeVanBusinessClasses");
                                break;
                        case CYVETOAplication.ApplicationIdentifierEnum.CYVETOIsProfin:
                                if (serverPath.ToLower().IndexOf("outputdlls") > -1)
                                {
                                    sFileName=sFileName.Replace("Isprofin\\","");
                                    cestaZere = serverPath.Replace("OutputDlls", "IsprofinBusinessClasses");
                                }
                                break;
                        case CYVETOAplication.ApplicationIdentifierEnum.PPTProcess:
                        case CYVETOAplication.ApplicationIdentifierEnum.PPTProcessMoreUsers:
                        case CYVETOAplication.ApplicationIdentifierEnum.PPTFirma:

                            if (serverPath.ToLower().IndexOf("outputdlls") > -1)
                            {
                                sFileName=sFileName.Replace("EDS\\","");
                                cestaZere = serverPath.Replace("OutputDlls", "EDSBusinessClasses");
                            }
                            break;


                    }

                    //to musi zustat od UNI Maxi pomoci toho zjistim, za se jedna o pruchod sestav, at se to zbytecne nepouzije    
                    if (sFileName.LastIndexOf("GeneratorSestav")==-1)
                        if ( Directory.Exists(cestaZere))
                        {
                            serverPath = cestaZere;
                        }


                }
            }

        }

        /// <summary>
		/// Porovnani soberu souboru na serveru a volajici aplikaci. Pokud je MD5 hash souboru stejny, neposila 
		/// se soubor na stranu klienta., jinak je posilan novy.
		/// </summary>
		/// <param name="tmpHash"></param>
		/// <param name="sFile"></param>
		/// <returns></returns>
		private static int readVersion(byte[] tmpHash, string sFile)
		{
			FileStream	fs		= new FileStream(sFile, FileMode.Open, FileAccess.Read);
			BinaryReader br		= new BinaryReader(fs);
			byte[] buffer		= br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
			fs.Close();
			br.Close();
			
			byte[] curFile		= (new MD5CryptoServiceProvider()).ComputeHash(buffer);
			bool EqualsEntries	= false;

			if (curFile.Length == tmpHash.Length) 
			{
				int i = 0;
				while ((i < curFile.Length) && (curFile[i]==tmpHash[i])) 
				{
					i += 1;
				}
				if (i == curFile.Length) 
				{
					EqualsEntries = true;
				}
			}
			curFile		= null;
			tmpHash		= null;
			if (!EqualsEntries)
			{
				return 0;
			}
			
			return -1;
		}

        /// <summary>
        /// Metoda která vrací poslední verzi souboru
        /// </summary>
        /// <param name="sFile"></param>
        /// <returns></returns>
        private static byte[] readNew(string sFile)
        {
            FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            byte[] data = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));
            fs.Close();
            br.Close();
            return data;

        }

		private static byte[] buffer	= null;
		#endregion

		/// <summary>
		/// Uloží soubor do adresáře, který se nemaže
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="sRelPath"></param>
		/// <param name="buffer"></param>
		/// <param name="createDirectory"></param>
		[MethodSingl]
		public void SaveToDiskToNemazat(string sFileName,string sRelPath,byte[] buffer,bool createDirectory)
		{
			string path = System.IO.Path.Combine(Enviroment.GetAppPath(),Enviroment.AdresarKterySeNemaze);
			if(!string.IsNullOrEmpty(sRelPath))
			{
				path = System.IO.Path.Combine(path,sRelPath);
			}
			if(createDirectory && !System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}
			FileStream	fs		= new FileStream(System.IO.Path.Combine(path,sFileName), FileMode.Create, FileAccess.Write);
            BinaryWriter bw		= new BinaryWriter(fs);
            try
            {
			    bw.Write(buffer);
            } 
            finally
            {
                bw.Close();
                fs.Close();
                buffer = null;
            }
		}

        /// <summary>
        /// na klienstke casti je resena cesta k souboru. Na klientu jsou zobrazeny ukazky (jak sestav, tak i kopetizeru)
        /// a nesmi se problemove menit kvuli tomu lze pouzit jen new sablony
        /// </summary>
        /// <param name="sFileName"></param>
        /// <param name="sPath"></param>
        /// <param name="buffer"></param>
        [MethodSingl]
        public void SaveToDisk(string sFileName, string sPath, byte[] buffer)
        {
            SaveToDisk(sFileName, sPath, buffer, false);
        }

		/// <summary>
		/// Metoda má za úkol vypsat data na disk.
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="sPath"></param>
		/// <param name="buffer"></param>
		/// <param name="createDirectory"></param>
        [MethodSingl]
        public void SaveToDisk(string sFileName, string sPath, byte[] buffer,bool createDirectory)
        {
            string sServerPath="0";
            if (createDirectory)
            {
                string path = Enviroment.GetAppPath() + "\\" + sPath;
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                sServerPath = path;
            }
            else
            {
                sServerPath = readPath(sFileName, sPath);
            }

            upravCestu(ref sFileName, ref sServerPath);

            if (sServerPath == "0")
            {
                Exceptions.FileNotFoundException ex = new Exceptions.FileNotFoundException();
                string fileName = "";
                string dir = "";
                string[] pom = sFileName.Split(Convert.ToChar("\\"));
                if (pom.Length > 0)
                {
                    fileName = pom[pom.Length - 1].ToString();
                    for (int i = 0; i < pom.Length - 1; i++)
                        dir = dir + "\\" + pom[i];
                }
                ex.File = fileName;
                ex.Path = Enviroment.GetAppPath() + "\\" + sPath + dir;

                throw ex;
            }

            FileStream fs = new FileStream(sServerPath + "\\" + sFileName, FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(buffer);
            bw.Close();
            fs.Close();
            buffer = null;
        }

		[MethodSingl]
		public void DeleteFromDisk(string sFileName,string sPath)
		{
            string path = Enviroment.GetAppPath() + "\\" + sPath+ "\\" + sFileName;

		    try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception)
            {
 	            throw;
            }
            
        }

        [MethodSingl]
        public void DeleteFromDiskFullFileName(string sFullFileName)
        {
            try
            {
                if (File.Exists(sFullFileName))
                {
                    File.Delete(sFullFileName);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Metoda pro načtení celeho nazvu DTD.
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        [MethodSingl]
        public string FullNameDTD(string Name)
        {
            string path = Enviroment.GetAppPath() + "\\DTD\\" + Name;
            if (File.Exists(path))
                return path;
            else
                throw new System.Exception("Soubor " + Name + " nebyl nalezen.");
        }

        /// <summary>
        /// Zjistí, zda daný soubor existuje
        /// </summary>
        /// <param name="sRptName"></param>
        /// <param name="sPath"></param>
        /// <returns></returns>
        [MethodSingl]
        public bool FileExists(string sRptName, string sPath)
        {
            string slashy = "\\"; //pokud není path absolutní přidáme lomítko
            string sAppPath = Enviroment.GetAppPath();

            if (sPath.IndexOf(':') >= 0) //absolutni path
            {
                sAppPath = "";
                slashy = "";
            }

            if (File.Exists(sAppPath + slashy + sPath + "\\" + sRptName))
            {
                return true;
            }

            return false;
        }
         

        /// <summary>
        /// Zjistí, zda daný adresář existuje
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        [MethodSingl]
        public bool DirectoryExists(string sPath)
        {
            string slashy = "\\"; //pokud není path absolutní přidáme lomítko
            string sAppPath = Enviroment.GetAppPath();

            if (sPath.IndexOf(':') >= 0) //absolutni path
            {
                sAppPath = "";
                slashy = "";
            }

            if (Directory.Exists(sAppPath + slashy + sPath))
            {
                return true;
            }

            return false;
        }



        /// <summary>
        /// zalozi adresar
        /// </summary>
        /// <param name="sPath"></param>
        [MethodSingl]
        public void DirectoryCreate(string sPath)
        {
            string slashy = "\\"; //pokud není path absolutní přidáme lomítko
            string sAppPath = Enviroment.GetAppPath();

            if (sPath.IndexOf(':') >= 0) //absolutni path
            {
                sAppPath = "";
                slashy = "";
            }

            Directory.CreateDirectory(sAppPath + slashy + sPath);
        }



	}

}
