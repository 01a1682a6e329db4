/*
 * Saves arrays of DataSets to encrypted files and reads them back. Each DataSet is written as XML
 * with its schema into its own zip entry in memory, and the whole zip is encrypted with Cipher
 * before being written to disk. Reading reverses this, and SpocitatDDS counts the entries so
 * PreulozitDoXML can size the array it loads into.
 */
using System;
using System.IO;
using System.Text;
using System.Data;

using CYVETO.CYVETOFramework.Security;

using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;


namespace CYVETO.EDS.Base
{
    public class cFileDataEDS
    {
        /// <summary>
        /// Each entry is named after its DataSetName and written as UTF-16 XML through one shared
        /// writer. The zip uses level 9 compression with Zip64 turned off.
        /// </summary>
        static public void UlozitDDS( string fileName, DataSet[] dds)
        {
            MemoryStream msm;
            ZipOutputStream zipout;
            StreamWriter sw;
            msm = new MemoryStream(65536);
            zipout = new ZipOutputStream( msm );
            zipout.SetComment( "Northwind Data a.s." );

            sw = new StreamWriter( zipout, Encoding.Unicode );
            zipout.SetLevel(9);
            zipout.UseZip64 = UseZip64.Off;
            foreach( DataSet d in dds)
            {
                zipout.PutNextEntry( new ZipEntry( d.DataSetName ) );
                d.WriteXml( sw, XmlWriteMode.WriteSchema);
            }
            sw.Flush();
            sw.Close();
            zipout.Flush();
            zipout.Close();
            msm.Close();

            Cipher cip = new Cipher();
            FileStream fsw = new FileStream( fileName, FileMode.Create );
            BinaryWriter bw = new BinaryWriter(fsw);
            // ToArray still returns the buffered bytes after the MemoryStream is closed, so the
            // encrypted zip can be written out here.
            bw.Write( cip.EncryptBytes( msm.ToArray() ) );

            bw.Close();
            fsw.Close();
        }
        /// <summary>
        /// count must be at least the number of zip entries, or the array index overflows. With
        /// fewer entries than count, the remaining slots stay null. Entries fill the array in file
        /// order.
        /// </summary>
        static public DataSet[] NacistDDS( string fileName, int count )
        {
            DataSet[] dds = new DataSet[count];
            int ctrl=0;
            byte[] temp_buff;
            FileStream fs = new FileStream( fileName, FileMode.Open, FileAccess.Read );
            BinaryReader br = new BinaryReader(fs);

            temp_buff=new byte[fs.Length];
            br.Read( temp_buff, 0, temp_buff.Length );
            br.Close();
            fs.Close();
            Cipher cip = new Cipher();
            MemoryStream msm = new MemoryStream ( cip.DecryptBytes( temp_buff ));
            ZipInputStream zis = new ZipInputStream( msm );
            StreamReader sr = new StreamReader( zis, Encoding.Unicode );

            while( zis.GetNextEntry() != null )
            {
                dds[ctrl] = new DataSet();

                dds[ctrl].ReadXml( sr );
                ctrl++;
            }
            zis.Close();
            return dds;
        }
        static public void PreulozitDoXML( string fileName)
        {
            Console.WriteLine( fileName);
            // The array always has at least two slots, and only the second DataSet is exported.
            DataSet[] dds = NacistDDS( fileName, Math.Max( 2, SpocitatDDS( fileName ) ) );
            Console.WriteLine("Data načtena");
            // For example, data.bin becomes data.XML in the same folder, and an existing file of
            // that name is overwritten.
            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileName) + ".XML";
            string combinedPlusExtension = Path.Combine( Path.GetDirectoryName(fileName), fileNameWithoutExtension );
            StreamWriter sw = new StreamWriter( combinedPlusExtension, false );
            Console.WriteLine( "Data uložena do " + combinedPlusExtension);
            dds[1].WriteXml(sw);
            sw.Close();
        }
        /// <summary>
        /// Reads and decrypts the whole file the same way NacistDDS does, but only counts the zip
        /// entries.
        /// </summary>
        private static int SpocitatDDS( string fileName )
        {
            FileStream fs = new FileStream( fileName, FileMode.Open, FileAccess.Read );
            BinaryReader br = new BinaryReader(fs);
            byte[] temp_buff = new byte[fs.Length];
            br.Read( temp_buff, 0, temp_buff.Length );
            br.Close();
            fs.Close();
            Cipher cip = new Cipher();
            ZipInputStream zis = new ZipInputStream( new MemoryStream( cip.DecryptBytes( temp_buff ) ) );
            int count = 0;
            while( zis.GetNextEntry() != null )
                count++;
            zis.Close();
            return count;
        }

    }
}
