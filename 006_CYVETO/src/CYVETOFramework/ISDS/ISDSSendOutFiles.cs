/*
 * Collects files to send in an outgoing data message, and writes the files of a received message
 * to disk. ISDSSendOutFiles reads each file into a tFilesArrayDmFile record with its metadata and
 * keeps a matching list of paths. GetFiles returns the records as an array. ISDSDeliveredFiles
 * holds records that are set from inside the assembly, and saves them into a directory using each
 * record's description as the file name.
 */
using System;
using System.Collections;


namespace CYVETO.CYVETOFramework.ISDS
{
    public class ISDSSendOutFiles
    {

        /// <summary>
        /// Created together with FullFileNames on the first AddFile, so both lists always grow in
        /// step. Null means no file has been added yet.
        /// </summary>
        private ArrayList FileInfos;
        private ArrayList FullFileNames;
        /// <summary>
        /// Reads the whole file into memory, so the record holds the file's content rather than its
        /// path. A missing file throws before either list changes.
        /// </summary>
        public void AddFile(string FullFileName, string MimeType, tFilesArrayDmFileDmFileMetaType MetaType, string Guid, string UpFileGuid, string FileDescr, string Format)
        {
            tFilesArrayDmFile SouborInfo = new tFilesArrayDmFile();

            SouborInfo.dmFileDescr = FileDescr;
            SouborInfo.dmFileGuid = Guid;
            SouborInfo.dmFileMetaType = MetaType;
            SouborInfo.dmFormat = Format;
            SouborInfo.dmMimeType = MimeType;
            SouborInfo.dmUpFileGuid = UpFileGuid;
            SouborInfo.Item = System.IO.File.ReadAllBytes(FullFileName);
            if (FileInfos == null)
            {
                FileInfos = new ArrayList();
                FullFileNames = new ArrayList();
            }
            FileInfos.Add(SouborInfo);
            FullFileNames.Add(FullFileName);
        }
        /// <summary>
        /// The first file added becomes the main document and every later one an enclosure. The
        /// description is the bare file name, so C:\out\report.pdf gives report.pdf. The other
        /// metadata is left empty.
        /// </summary>
        public void AddFile(string FullFileName)
        {
            tFilesArrayDmFileDmFileMetaType MetaType;
            if (FileInfos == null)
            {
                MetaType = tFilesArrayDmFileDmFileMetaType.main;
            }
            else
            {
                MetaType = tFilesArrayDmFileDmFileMetaType.enclosure;
            }
            AddFile(FullFileName, "", MetaType, "", "", System.IO.Path.GetFileName(FullFileName), "");
        }
        /// <summary>
        /// Call this only after at least one AddFile, because FileInfos stays null until then.
        /// </summary>
        internal tFilesArrayDmFile[] GetFiles()
        {
            return (tFilesArrayDmFile[])FileInfos.ToArray(typeof(tFilesArrayDmFile));
        }
    }
    public class ISDSDeliveredFiles
    {
        /// <summary>
        /// When this is null, SaveFilesToDirectory writes nothing.
        /// </summary>
        internal tFilesArrayDmFile[] Files;

        public void SaveFilesToDirectory(string DirectoryName)
        {
            if (Files != null)
            {
                foreach (tFilesArrayDmFile oFile in Files)
                {
                    // An empty description leaves no file name, so the save stops here. Files
                    // earlier in the array have already been written.
                    if (oFile.dmFileDescr == "")
                    {
                        throw new Exception("Ve zprávě není uveden název připojeného souboru");
                    }
                    // Both paths are normalised. Under C:\out, a description of ..\a.txt resolves
                    // to C:\a.txt, which fails the prefix test against C:\out\ and throws. A name
                    // that resolves to the directory itself fails the length test.
                    string baseDirectory = System.IO.Path.GetFullPath(DirectoryName + "\\");
                    string targetPath = System.IO.Path.GetFullPath(DirectoryName + "\\" + oFile.dmFileDescr);
                    if (!targetPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase) || targetPath.Length == baseDirectory.Length)
                    {
                        throw new Exception("Název připojeného souboru ve zprávě není platný");
                    }
                    // An existing file with the same name is overwritten.
                    System.IO.File.WriteAllBytes(targetPath, (byte[])oFile.Item);
                }
            }
        }
        public tFilesArrayDmFile[] GetDeliveredFiles()
        {
            return Files;
        }
    }
}
