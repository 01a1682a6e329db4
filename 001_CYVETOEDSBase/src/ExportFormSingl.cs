/*
 * Builds a self-extracting executable that bundles the form program folder of the chosen project
 * type with one supplied data file, and returns the executable's bytes. GetSFXForm writes the data
 * file into a new temporary folder. It then sets up a SelfExtractFile with the extraction target
 * under the user profile, the program to run after extraction, file associations, a Start menu
 * entry and an icon. It creates the .exe in that folder, reads it back and deletes the folder in a
 * finally block. SetAttributesNormal clears file attributes recursively before that deletion.
 */
using System;
using System.IO;
using System.Drawing;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using static CYVETO.CYVETOFramework.Compression;

namespace CYVETO.EDS.Base
{
    [ServerSide(CYVETOFramework.Attribute.ServerMode.LoadOnStartUp)]
    internal class ExportFormSingl : cBaseForSingl
    {
        [MethodSingl]
        public Byte[] GetSFXForm(string dataFileName, Byte[] dataFile, ProjektType projektType)
        {            
            // Only EDS and SMVS are accepted; other ProjektType values such as Formular throw
            // before any file is touched.
            if (projektType != ProjektType.EDS && projektType != ProjektType.SMVS)
                throw new Exception("Zadejte typ projektu "+ProjektType.EDS+" nebo "+ProjektType.SMVS+".");

            Byte[] dataBackup = null;

            //vyrobi unikatni priponu adresare (tim se zbavis potencialni moznosti race condition -
            //servisa se pokousi extrahovat exe zatimco ho uzivatel spousti pres kliknuti na .exe soubor
            String outputFolder = Path.Combine(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze),"Temp")
                , (("SFXProjektTypeForm_").Replace("ProjektType", projektType.ToString())) + Guid.NewGuid().ToString());
            try
            {
                Directory.CreateDirectory(outputFolder);
                // Only the file name part is kept, so any directory parts in the caller's name are
                // dropped and the file is written straight into the temporary folder.
                dataFileName = Path.GetFileName(dataFileName);
                File.WriteAllBytes(Path.Combine(outputFolder, dataFileName), dataFile);

                SelfExtractFile SFXFile = new SelfExtractFile();
                SFXFile.CompressionLevel = CompressionLevelEnum.Highest;
                SFXFile.CompressionMethod = CompressionMethodEnum.Deflated;
                // Every name built from a template with Replace gets the project type name in
                // place of ProjektType; for SMVS the default folder ends in CYVETO, then SMVSForm,
                // and the program run after extraction is SMVSformular.exe.
                SFXFile.DefaultDestUnzipFolder = XceedArchiv.GetSpecialFolderPlaceholder(XceedArchiv.SpecialFolderPlaceholderEnum.USERPROFILE)
                             + Path.DirectorySeparatorChar + "CYVETO" + Path.DirectorySeparatorChar + "ProjektTypeForm".Replace("ProjektType", projektType.ToString());
                // After extraction the form program is started with the data file name and the
                // argument moveEDSFileToDocuments.
                SFXFile.ExecuteAfter.Add(new XceedArchiv.SFXExecuteAfter("ProjektTypeformular.exe".Replace("ProjektType", projektType.ToString())
                                , dataFileName + " moveEDSFileToDocuments"));
                // Two extensions are tied to the form program: the lower-case project type name,
                // for example eds, and dotacniTitul.
                SFXFile.ExtToAssociateWithExe.Add(new XceedArchiv.SFXExtensionsToAssociateWithExe(projektType.ToString().ToLower()
                                , "ProjektTypeformular.exe".Replace("ProjektType", projektType.ToString()), "ProjektType formulář".Replace("ProjektType", projektType.ToString())));
                SFXFile.ExtToAssociateWithExe.Add(new XceedArchiv.SFXExtensionsToAssociateWithExe("dotacniTitul"
                               , "ProjektTypeformular.exe".Replace("ProjektType", projektType.ToString()), "ProjektType formulář".Replace("ProjektType", projektType.ToString())));
                SFXFile.StartMenuProgramGroup.Title = projektType.ToString();
                SFXFile.StartMenuProgramGroup.Items.Add(new XceedArchiv.SFXStartMenuProgramGroupItem("ProjektTypeformular.exe".Replace("ProjektType", projektType.ToString()), "ProjektType Form".Replace("ProjektType", projektType.ToString())));
                SFXFile.SFXTitle = "ProjektType Form".Replace("ProjektType", projektType.ToString()); ;
                // The icon comes from the type's Frm.exe inside the type's _Formular folder next
                // to the application, the same folder that the next line packs into the archive.
                SFXFile.SFXIcon = Icon.ExtractAssociatedIcon(Path.Combine(Enviroment.GetAppPath() + Path.DirectorySeparatorChar + "ProjektType_Formular".Replace("ProjektType", projektType.ToString()), "ProjektTypeFrm.exe".Replace("ProjektType", projektType.ToString())));
                SFXFile.AddFileOrFolderToZip(Enviroment.GetAppPath() + Path.DirectorySeparatorChar + "ProjektType_Formular".Replace("ProjektType", projektType.ToString()),null);
                SFXFile.AddFileOrFolderToZip(Path.Combine(outputFolder, dataFileName));
                // The executable is named after the data file without its extension, e.g.
                // zadost.eds gives zadost.exe, and it is read into memory before the finally block
                // removes the folder.
                SFXFile.CreateSFX(Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(dataFileName) + ".exe"));
                dataBackup = File.ReadAllBytes(Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(dataFileName) + ".exe"));
            }
            finally
            {
              // Attributes are reset first because Directory.Delete fails on read-only files.
              SetAttributesNormal(outputFolder);
              if (Directory.Exists(outputFolder))
                    Directory.Delete(outputFolder, true);
            }
            return dataBackup;
        }

      /// <summary>
      /// Recursively sets every file under path, subfolders included, to FileAttributes.Normal; the
      /// attributes of the folders themselves are left unchanged.
      /// </summary>
      public static void SetAttributesNormal(string path)
      {
        foreach (string file in Directory.GetFiles(path))
        {
          File.SetAttributes(file, FileAttributes.Normal);
        }
        foreach (string subdir in Directory.GetDirectories(path))
        {
          SetAttributesNormal(subdir);
        }
      }
    }
}
