/*
 * Converts between dBASE-style DBF files and DataTables. VratTabulkuZDBF reads the 32-byte header,
 * then 32-byte field descriptors up to the 0x0D terminator, builds typed columns, seeks to
 * headerLen and decodes each fixed-length record into a row. VytvorSoubor goes the other way. It
 * first checks that the target path stays under the application's kept directory. It then fills a
 * DBFHeader and one FieldDescriptor per FieldDescription, and writes the header, the descriptors
 * with their terminator, the records and the 0x1A end marker, in that order. Two small helpers map
 * a code page to the header's language byte and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework {
  [ServerSideAttribute(ServerMode.MultipleCall)]
  class DBF_worker : cBaseForSingl {
    public DBF_worker() { }

    /// <summary>
    /// Metoda načte dbf soubor ze zadané cesty do System.Data.DataTable. Záhlaví si metoda zjišťuje ze zadaného souboru.
    /// </summary>
    /// <param name="_fileName"></param>
    /// <param name="vzitKodovaniZHlavicky">Jestli se má převzít header ze zdrojového souboru.</param>
    /// <param name="_kodovani"></param>
    /// <param name="nacistISmazaneZaznamy"></param>
    /// <returns></returns>
    [MethodSinglAttribute]
    public DataTable VratTabulkuZDBF(string _fileName, bool vzitKodovaniZHlavicky, Encoding _kodovani, bool nacistISmazaneZaznamy) {
      DataTable _dt = new DataTable();

      #region Tests
      // The existence check runs before any reader is opened, so a missing file throws here and
      // the finally block has nothing to close.
      if (!File.Exists(_fileName)) { throw new Exception("Neexistuje soubor pro načtení DBF."); }
      #endregion

      BinaryReader sr = null;

      try {
        #region Header
        //Define hlavička
        DBFHeader _header = new DBFHeader();
        // One reader serves header, descriptors and records from the same sequential stream, so
        // these reads must happen in exactly this order.
        sr = new BinaryReader(File.OpenRead(_fileName));

        //Načítanítím hlavičky
        byte[] buffer = sr.ReadBytes(Marshal.SizeOf(typeof(DBFHeader)));

        //Zpracování rozřazení vondavky k strukturám
        NactiHlavicku(ref _header, buffer);

        // When the flag is set, the caller's encoding is replaced by the one mapped from the
        // header's language byte; bytes other than 100 and 200 fall back to code page 1250.
        if (vzitKodovaniZHlavicky) {
          _kodovani = prevedDBFLanguageNaEncoding(_header.language);
        }
        #endregion

        #region Fields
        //Definice záznamů
        List<FieldDescriptor> _fields = new List<FieldDescriptor>();

        // PeekChar does not advance the stream, so the 0x0D terminator itself is left unread here;
        // the seek to headerLen below skips past it.
        while (sr.PeekChar() != 0x0d) {
          buffer = sr.ReadBytes(Marshal.SizeOf(typeof(FieldDescriptor)));

          NactiPopisZaznamu(ref _fields, buffer);
        }

        #endregion


        //Platí i pro memo soubory
        DataColumn _dc = null;
        // Only N, C, D and L fields get a column; M and any other type produce none, but they stay
        // in _fields so their bytes are still skipped in every record.
        foreach (FieldDescriptor fld in _fields) {
          _dc = null;
          #region Přiřazení typu záznamu do DBF
          switch (fld.fieldType) {
            case 'N': _dc = new DataColumn(fld.fieldName, typeof(decimal)); break;
            case 'C': _dc = new DataColumn(fld.fieldName, typeof(string)); break;
            case 'D': _dc = new DataColumn(fld.fieldName, typeof(DateTime)); break;
            case 'L': _dc = new DataColumn(fld.fieldName, typeof(bool)); break;
            //Nenacítají se, nejsou realizovány
            case 'M': break;
          }
          #endregion
          if (_dc != null) {
            _dt.Columns.Add(_dc); //Add new column to table
          }
        }

        //Přechod na databázi
        ((FileStream)sr.BaseStream).Seek(_header.headerLen, SeekOrigin.Begin);  //Move to the first record after header

        #region Data - rádky
        // The preceding seek puts the stream at headerLen, the first record. The loop runs
        // numRecords times, so zero records yields a table with columns and no rows. Each record
        // is read whole, recordLen bytes, and parsed from its own MemoryStream.
        for (int count = 0; count <= _header.numRecords - 1; count++) {
          //Načtení řádky
          buffer = sr.ReadBytes(_header.recordLen);

          //Rozřazení dat 
          BinaryReader line = new BinaryReader(new MemoryStream(buffer));

          // Byte 0 of every record is the deletion flag; 42 is the ASCII asterisk that dBASE uses
          // for a deleted record, and any other value counts as live.
          byte deletionLen = line.ReadByte();
          bool jeDeleted = false;

          //definice mazaného bajtu v tabulce
          if (deletionLen == 42) { jeDeleted = true; };
          //načítat i smazané záznamy? 
          if (nacistISmazaneZaznamy || !jeDeleted) {
            // When nacistISmazaneZaznamy is true, deleted records are added like live ones; the
            // table has no column that tells them apart.
            DataRow dr = _dt.NewRow();

            //Rozřazení do sloupců
            foreach (FieldDescriptor fld in _fields) {
              switch (fld.fieldType) {
                #region Použité datové typy
                case 'N':
                  // Example: bytes " 12,50" lose nulls and spaces, the comma becomes a dot, and
                  // "12.50" parses with the invariant culture to 12.50. A blank or unparsable
                  // field leaves desetinneCislo at 0, so the cell is 0, never DBNull.
                  string tmpN = Encoding.ASCII.GetString(line.ReadBytes(fld.fieldLen)).Trim('\0');

                  tmpN = tmpN.Trim().Replace(",", ".");
                  decimal desetinneCislo = 0;
                  decimal.TryParse(tmpN, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out desetinneCislo);

                  dr[fld.fieldName] = desetinneCislo; break;
                case 'C':
                  // Text is decoded with the chosen encoding, then surrounding whitespace is
                  // trimmed, then null bytes.
                  dr[fld.fieldName] = _kodovani.GetString(line.ReadBytes(fld.fieldLen)).Trim().Trim('\0'); break;
                // A date always consumes exactly 8 bytes as YYYYMMDD. The cell starts as DBNull
                // and becomes a date only if the year exceeds 1900 and the parts form a valid
                // date; blank fields or a month of 13 throw inside the try and stay DBNull.
                case 'D':
                  string Year = Encoding.ASCII.GetString(line.ReadBytes(4));
                  string Month = Encoding.ASCII.GetString(line.ReadBytes(2));
                  string Day = Encoding.ASCII.GetString(line.ReadBytes(2));
                  dr[fld.fieldName] = DBNull.Value;
                  try {
                    if (Int32.Parse(Year) > 1900) {
                      dr[fld.fieldName] = new DateTime(Int32.Parse(Year), Int32.Parse(Month), Int32.Parse(Day));
                    }
                  } catch { }
                  break;

                case 'L':
                  // True only when the byte is Y, y, T or t; F, N, ?, a space or anything else
                  // gives false.
                  dr[fld.fieldName] = "YyTt".IndexOf((char)line.ReadByte()) > -1; break;
                #endregion

                //Nenacítají se, nejsou realizovány
                case 'M': line.ReadBytes(fld.fieldLen); break;
                // Fields of any other type are skipped by their declared length, so the fields
                // after them still start at the right offset.
                default: line.ReadBytes(fld.fieldLen); break;
              }
            }
            line.Close();
            _dt.Rows.Add(dr); //Přidání nového řádku
          }
        }
        #endregion

      } catch (Exception) {
        // The exception is rethrown unchanged; the finally block closes the reader whether reading
        // succeeded or not.
        throw;
      } finally {
        //Closing the BinaryReader
        if (sr != null) {
          sr.Close();
        }
      }
      return _dt;
    }

    /// <summary>
    /// Metoda Writes to the DataTable.    At this point the dbf DDL is ported only as needed by this project. The function accepts an enumerated list of objects
    /// that need to match what is on the DT in the order that you would like them written to disk.   The order of operation is:
    /// 1)  Write the header
    /// 2)  Write the header descriptor
    /// 3)  Write the data rows
    /// 4)  Write the EOF
    /// </summary>
    /// <param name="_dt_import"></param>
    /// <param name="_nazev"></param>
    /// <param name="_adresar"></param>
    /// <param name="_list_FieldDescription"></param>
    /// <param name="_kodovani"></param>
    [MethodSinglAttribute]
    public void VytvorSoubor(DataTable _dt_import, String _nazev, string _adresar, List<FieldDescription> _list_FieldDescription, Encoding _kodovani) {
      // All three paths are made absolute with GetFullPath, which resolves ".." segments before
      // the containment check below compares them.
      string _zakladniAdresar = Path.GetFullPath(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze));
      string _cilovyAdresar = Path.GetFullPath(Path.Combine(_zakladniAdresar, _adresar));
      string _outFilePath = Path.GetFullPath(Path.Combine(_cilovyAdresar, _nazev));

      // Both the directory and the final file must lie under the base; a _nazev such as "..\x.dbf"
      // resolves outside it and throws.
      if (!jeVAdresari(_cilovyAdresar, _zakladniAdresar) || !jeVAdresari(_outFilePath, _zakladniAdresar)) {
        throw new Exception("Cesta k souboru DBF je mimo povolený adresář.");
      }

      // The directory is checked and created through cReadServerFile_Proxy using the path relative
      // to the application root rather than the full _cilovyAdresar.
      if (!cReadServerFile_Proxy.DirectoryExists(Path.Combine(Enviroment.AdresarKterySeNemaze, _adresar))) {
        cReadServerFile_Proxy.DirectoryCreate(Path.Combine(Enviroment.AdresarKterySeNemaze, _adresar));
      }

      FileStream writeStream = null;

      try {
        #region Calculations/Preparation

        //Hlavička pro Promaster
        //headerLen recLen
        //1569		169

        //Popis hlavičky
        //Byte	article
        //0	    version
        //1-3	update (YMD)
        //4-7	numRecords
        //8-9	headerLen
        //10-11	recordLen
        //12-13	reserved
        //14	incompleteTrans
        //15	encryptionFlag
        //16-27	reserved
        //28	MDX
        //29	language
        //30-31	reserved

        //Popis datových polí (pouze CELKOVÉ DBF)
        //Bytes	article
        //0-10	fieldName
        //11	fieldType
        //12-15	address
        //16	fieldLen
        //17	count
        //18-19	reserved
        //20	workArea
        //21-22	reserved
        //23	flag
        //24-30	reserved
        //31	indexFlag

        short address = 1;
        List<FieldDescriptor> _list_FieldStructure = new List<FieldDescriptor>();
        DBFHeader _header;
        _header = new DBFHeader();

        //promaster ma defaultní 100 - mel by mít 200 - kvuli diakritice češtiny
        byte _encode = prevedEncodingNaDBFLanguage(_kodovani);

        // The header is built in two steps. VytvorHlavicku sets version, date and language with
        // zero lengths, and the three assignments below fill in the counts once the descriptors
        // are known.
        VytvorHlavicku(ref _header, _encode);
        // address comes back as the record length. It starts at 1 for the deletion flag and grows
        // by each FieldLen; fields C 10 and N 20 give 31.
        VytvorPopisZaznamu(ref _list_FieldStructure, ref address, _list_FieldDescription);

        // ZapisDat writes every row of _dt_import, so this count matches the records written.
        _header.numRecords = _dt_import.Rows.Count;
        _header.recordLen = address;
        // 32 bytes of header, 32 per descriptor and 1 terminator byte; 12 fields give 13 * 32 + 1
        // = 417. Convert.ToInt16 throws OverflowException once this exceeds 32767.
        _header.headerLen = Convert.ToInt16((_list_FieldDescription.Count + 1) * 32 + 1);

        #endregion

        #region Writing
        // Open write stream (create/overwrite existing)
        writeStream = new FileStream(_outFilePath, System.IO.FileMode.Create);

        //Zapis hlavicky DBF
        ZapisHlavicku(_header, writeStream);

        //Zapis Fieldu(Pojmenování, typ, ...)
        ZapisPopisuZaznamu(_list_FieldStructure, writeStream);

        //Zapis dat
        ZapisDat(writeStream, _list_FieldDescription, _dt_import, _kodovani);

        //Clean up
        writeStream.Flush();
        // On success the stream is closed here; the catch below closes it on failure and rethrows.
        writeStream.Close();
        #endregion
      } catch (Exception) {
        if (writeStream != null) { writeStream.Close(); }
        throw;
      }
    }

    /// <summary>
    /// Both strings get exactly one trailing separator before an ordinal, case-insensitive prefix
    /// test. Example: base "C:\app\data" becomes "C:\app\data\", so "C:\app\data2\x" fails while
    /// "C:\app\data" itself and anything beneath it pass.
    /// </summary>
    private static bool jeVAdresari(string cesta, string zakladniAdresar) {
      string zaklad = zakladniAdresar.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      return (cesta.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(zaklad, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns a fixed list of twelve descriptions, in the order their fields would be laid out in
    /// each record.
    /// </summary>
    private List<FieldDescription> createFieldDescriptors() {
      List<FieldDescription> _list_FieldDescription = new List<FieldDescription>();
      _list_FieldDescription.Add(new FieldDescription("EVID_CIS", "Evid_cis", 'C', 10));
      _list_FieldDescription.Add(new FieldDescription("NAZEV", "Nazev", 'C', 150));
      _list_FieldDescription.Add(new FieldDescription("KOD_RA", "Kod_ra", 'C', 5));
      _list_FieldDescription.Add(new FieldDescription("R", "R", 'N', 20, 3));
      _list_FieldDescription.Add(new FieldDescription("DATZAP", "Datzap", 'D', 8));
      _list_FieldDescription.Add(new FieldDescription("ICO", "Ico", 'C', 8));
      _list_FieldDescription.Add(new FieldDescription("ROD_CIS", "Rod_cis", 'C', 10));
      _list_FieldDescription.Add(new FieldDescription("INVESTOR", "Ucastnik", 'C', 150));
      _list_FieldDescription.Add(new FieldDescription("ROK", "Rok", 'N', 5));
      _list_FieldDescription.Add(new FieldDescription("UZEMI", "Uzemi", 'C', 6));
      _list_FieldDescription.Add(new FieldDescription("ALOKACE", "Alokace", 'C', 1));
      _list_FieldDescription.Add(new FieldDescription("DATVYP", "Datvyp", 'D', 8));

      return _list_FieldDescription;
    }

    private void VytvorHlavicku(ref DBFHeader hlavicka, byte language) {
      DateTime now = DateTime.Now;                        //datum a čas zápisu
      string year = now.Year.ToString();
      // Only the last two digits of the year are kept, so the stored year byte is 0 to 99.
      year = year.Substring(year.Length - 2, 2);

      hlavicka.version = 0x03;
      // GetBytes(...)[0] takes the lowest byte on a little-endian machine, which holds the whole
      // value because year, month and day all fit in one byte.
      hlavicka.updateYear = System.BitConverter.GetBytes(int.Parse(year))[0];
      hlavicka.updateMonth = System.BitConverter.GetBytes(now.Month)[0];
      hlavicka.updateDay = System.BitConverter.GetBytes(now.Day)[0];
      hlavicka.numRecords = 0x00000000;
      hlavicka.headerLen = 0x0000;
      hlavicka.recordLen = 0x0000;
      hlavicka.reserved1 = 0x0000;
      hlavicka.incompleteTrans = 0x00;
      hlavicka.encryptionFlag = 0x00;
      hlavicka.reserved2 = 0x00000000;
      hlavicka.reserved3 = 0x0000000000000000;
      hlavicka.MDX = 0x00;
      hlavicka.language = language;
      hlavicka.reserved4 = 0x0000;
    }

    /// <summary>
    /// The 32 header bytes are read in the struct's declared order; BinaryReader reads multi-byte
    /// values as little-endian.
    /// </summary>
    private void NactiHlavicku(ref DBFHeader hlavicka, byte[] buffer) {
      BinaryReader line = new BinaryReader(new MemoryStream(buffer));

      hlavicka.version = line.ReadByte();
      hlavicka.updateYear = line.ReadByte();
      hlavicka.updateMonth = line.ReadByte();
      hlavicka.updateDay = line.ReadByte();
      hlavicka.numRecords = line.ReadInt32();
      hlavicka.headerLen = line.ReadInt16();
      hlavicka.recordLen = line.ReadInt16();
      hlavicka.reserved1 = line.ReadInt16();
      hlavicka.incompleteTrans = line.ReadByte();
      hlavicka.encryptionFlag = line.ReadByte();
      hlavicka.reserved2 = line.ReadInt32();
      hlavicka.reserved3 = line.ReadInt64();
      hlavicka.MDX = line.ReadByte();
      hlavicka.language = line.ReadByte();
      hlavicka.reserved4 = line.ReadInt16();
    }

    /// <summary>
    /// Writes the same 32 bytes in the same order NactiHlavicku reads them; BitConverter uses the
    /// machine's byte order, which matches on little-endian platforms.
    /// </summary>
    private void ZapisHlavicku(DBFHeader hlavicka, FileStream writeStream) {
      writeStream.WriteByte(hlavicka.version);
      writeStream.WriteByte(hlavicka.updateYear);
      writeStream.WriteByte(hlavicka.updateMonth);
      writeStream.WriteByte(hlavicka.updateDay);
      writeStream.Write(BitConverter.GetBytes(hlavicka.numRecords), 0, 4);
      writeStream.Write(BitConverter.GetBytes(hlavicka.headerLen), 0, 2);
      writeStream.Write(BitConverter.GetBytes(hlavicka.recordLen), 0, 2);
      writeStream.Write(BitConverter.GetBytes(hlavicka.reserved1), 0, 2);
      writeStream.WriteByte(hlavicka.incompleteTrans);
      writeStream.WriteByte(hlavicka.encryptionFlag);
      writeStream.Write(BitConverter.GetBytes(hlavicka.reserved2), 0, 4);
      writeStream.Write(BitConverter.GetBytes(hlavicka.reserved3), 0, 8);
      writeStream.WriteByte(hlavicka.MDX);
      writeStream.WriteByte(hlavicka.language);
      writeStream.Write(BitConverter.GetBytes(hlavicka.reserved4), 0, 2);
    }

    /// <summary>
    /// The name is the first 11 bytes as ASCII with trailing nulls removed; ReadChar consumes one
    /// byte for an ASCII type letter, and the remaining reads follow the 32-byte descriptor layout.
    /// </summary>
    private void NactiPopisZaznamu(ref List<FieldDescriptor> _list_FieldDescriptor, byte[] buffer) {
      FieldDescriptor _fldDesc = new FieldDescriptor();
      BinaryReader line = new BinaryReader(new MemoryStream(buffer));
      string fldName;
      fldName = Encoding.ASCII.GetString(line.ReadBytes(11)).Trim('\0');
      _fldDesc.fieldName = fldName;
      _fldDesc.fieldType = line.ReadChar();
      _fldDesc.address = line.ReadInt32();
      _fldDesc.fieldLen = line.ReadByte();
      _fldDesc.count = line.ReadByte();
      _fldDesc.reserved1 = line.ReadInt16();
      _fldDesc.workArea = line.ReadByte();
      _fldDesc.reserved2 = line.ReadInt16();
      _fldDesc.flag = line.ReadByte();
      _fldDesc.reserved3 = line.ReadBytes(7);
      _fldDesc.indexFlag = line.ReadByte();

      _list_FieldDescriptor.Add(_fldDesc);
    }

    private void VytvorPopisZaznamu(ref List<FieldDescriptor> _list_FieldDescriptor, ref Int16 address, List<FieldDescription> _list_FieldDescription) {
      // Offsets start at 1 because byte 0 of every record holds the deletion flag.
      address = 1;
      foreach (FieldDescription field in _list_FieldDescription) {
        //Popis datových polí (pouze CELKOVÉ DBF)
        //Zastoupeno "tlustýma" datovýma typama do DBF, ostatní jsou doplněné.
        //Byte	article
        //0-10	    fieldName
        //11	    fieldType
        //12-15	    address
        //16	    fieldLen
        //17	    count
        //18-19	    reserved
        //20	    workArea
        //21-22	    reserved
        //23	    flag
        //24-30	    reserved
        //31	    indexFlag

        FieldDescriptor _fld;
        _fld = new FieldDescriptor();

        _fld.fieldName = field.FieldName;
        _fld.fieldType = field.FieldType;
        // address is this field's offset within the record, taken before its own length is added.
        _fld.address = address;
        // Only the lowest byte of FieldLen and Count is stored, so values above 255 do not
        // survive.
        _fld.fieldLen = BitConverter.GetBytes(field.FieldLen)[0];
        _fld.count = BitConverter.GetBytes(field.Count)[0];
        _fld.reserved1 = 0x02;
        _fld.workArea = 0x00;
        _fld.reserved2 = 0x00;
        _fld.flag = 0x00;

        byte[] _reserved = new byte[7]; _reserved[0] = 0x00; _reserved[1] = 0x00; _reserved[2] = 0x00; _reserved[3] = 0x00; _reserved[4] = 0x00; _reserved[5] = 0x00; _reserved[6] = 0x00;

        _fld.reserved3 = _reserved;
        _fld.indexFlag = 0x00;

        _list_FieldDescriptor.Add(_fld);
        // The running total is what VytvorSoubor later stores as recordLen.
        address += field.FieldLen;                       // Add in the FieldSize
      }
    }

    private void ZapisPopisuZaznamu(List<FieldDescriptor> _list_FieldDescriptor, FileStream writeStream) {
      foreach (FieldDescriptor descriptor in _list_FieldDescriptor) {
        // Write Field Descriptors
        writeStream.Write(System.Text.Encoding.ASCII.GetBytes(descriptor.fieldName.PadRight(11, '\x00')), 0, 11);
        // BitConverter gives two bytes for a char; only the first, the ASCII code of the type
        // letter on little-endian machines, is written.
        writeStream.Write(BitConverter.GetBytes(descriptor.fieldType), 0, 1);
        writeStream.Write(BitConverter.GetBytes(descriptor.address), 0, 4);
        writeStream.WriteByte(descriptor.fieldLen);
        writeStream.WriteByte(descriptor.count);
        writeStream.Write(BitConverter.GetBytes(descriptor.reserved1), 0, 2);
        writeStream.WriteByte(descriptor.workArea);
        writeStream.Write(BitConverter.GetBytes(descriptor.reserved2), 0, 2);
        writeStream.WriteByte(descriptor.flag);
        writeStream.Write(descriptor.reserved3, 0, 7);
        writeStream.WriteByte(descriptor.indexFlag);
      }

      // Write the end of the DBF header (13 byte)
      writeStream.WriteByte(0x0D);
    }

    /// <summary>
    /// !!!! U stringu kde je datovy typ "CHAR"  patvat se to nesmi orezavat, protože by se to uřízlo šikmo!!!!
    /// </summary>
    /// <param name="writerStream"></param>
    /// <param name="_list_FieldDescription"></param>
    /// <param name="dt"></param>
    /// <param name="_kodovani"></param>
    private void ZapisDat(FileStream writerStream, List<FieldDescription> _list_FieldDescription, DataTable dt, Encoding _kodovani) {
      byte[] stringBuffer = null;
      string mystring = "";
      string desetina;
      DateTime datum;
      decimal desetinneCislo;
      bool logicka;
      int tecka;

      #region Write field's data
      // Fields are written in _list_FieldDescription order, which must match the descriptor order
      // written before, or values land in the wrong columns.
      foreach (DataRow dataRow in dt.Rows) {
        // Write empty byte to indicate this record is not deleted
        writerStream.WriteByte(0x20);
        foreach (FieldDescription dataColumn in _list_FieldDescription) {
          switch (dataColumn.FieldType) {
            case 'C':
              // Padding and then cutting makes the text exactly FieldLen characters: "ABC" with
              // length 5 becomes "ABC  ", and longer text is cut on the right.
              mystring = dataRow[dataColumn.DtColumnName].ToString().PadRight(dataColumn.FieldLen, ' ').Substring(0, dataColumn.FieldLen);
              stringBuffer = _kodovani.GetBytes(mystring);
              break;
            case 'D':
              if (DateTime.TryParse(dataRow[dataColumn.DtColumnName].ToString(), out datum)) {
                // Dates are written as 8 characters YYYYMMDD. A value that does not parse, DBNull
                // included since its text is empty, becomes FieldLen spaces.
                mystring = datum.Year.ToString().PadLeft(4, '0') + ((datum.Month.ToString().PadLeft(2, '0'))) + datum.Day.ToString().PadLeft(2, '0');
              } else {
                mystring = " ".PadRight(dataColumn.FieldLen, ' ');
              }
              stringBuffer = _kodovani.GetBytes(mystring);
              break;
            case 'N':
              // Example with Count 2: 12.3456 rounds to 12.35, the text splits at the last comma
              // or dot into "12" and "35", and "12.35" is then right-aligned. Math.Round on
              // decimal rounds halves to even, so 2.345 gives 2.34. With Count 0, 7.6 becomes "8".
              if (decimal.TryParse(dataRow[dataColumn.DtColumnName].ToString(), out desetinneCislo)) {
                desetinneCislo = Convert.ToDecimal(dataRow[dataColumn.DtColumnName]);
                decimal desetinneCisloZaokrouhlene = Math.Round(desetinneCislo, dataColumn.Count);
                mystring = desetinneCisloZaokrouhlene.ToString();
                tecka = mystring.LastIndexOfAny(",.".ToCharArray());
                if (tecka > -1) {
                  desetina = mystring.Substring(tecka + 1);
                  mystring = mystring.Substring(0, tecka);
                } else {
                  desetina = "";
                }
                if (dataColumn.Count > 0) {
                  mystring = mystring + "." + desetina.PadRight(dataColumn.Count, '0');
                }
              } else {
                // A value that is not a number becomes a single space, padded to FieldLen below.
                mystring = " ";
              }
              mystring = mystring.PadLeft(dataColumn.FieldLen, ' ');
              // Text that cannot fit is replaced by FieldLen asterisks; with length 5, "123456.00"
              // is written as "*****".
              if (mystring.Length > dataColumn.FieldLen) {
                mystring = new string('*', dataColumn.FieldLen);
              }
              stringBuffer = _kodovani.GetBytes(mystring);
              break;
            case 'L':
              // Only text that bool.TryParse accepts ("True" or "False", any case) gives T or F;
              // DBNull and everything else give "?".
              if (bool.TryParse(dataRow[dataColumn.DtColumnName].ToString(), out logicka)) {
                mystring = logicka ? "T" : "F";
              } else {
                mystring = "?";
              }
              stringBuffer = _kodovani.GetBytes(mystring.PadRight(dataColumn.FieldLen, ' '));
              break;
          }

          // Write the buffer to the file
          writerStream.Write(stringBuffer, 0, stringBuffer.Length);
        }
      }
      #endregion
      // Write EOF
      writerStream.WriteByte(0X1A);
    }

    /// <summary>
    /// Převádí Encoding na dbf language pole. Důležité pro FoxPro 
    /// </summary>
    /// <param name="kodovani"></param>
    /// <returns></returns>
    private byte prevedEncodingNaDBFLanguage(Encoding kodovani) {
      byte retVal = 0;
      // Code page 852 maps to 100 and 1250 to 200; any other encoding leaves the byte at 0.
      if (kodovani == Encoding.GetEncoding(852)) { retVal = 100; }
      if (kodovani == Encoding.GetEncoding(1250)) { retVal = 200; }

      return retVal;
    }

    private Encoding prevedDBFLanguageNaEncoding(byte dbfLanguage) {
      // The reverse mapping: 100 gives code page 852, and every other byte, 0 and 200 included,
      // gives 1250.
      Encoding retVal = Encoding.GetEncoding(1250);   //default hodnota
      switch (dbfLanguage) {
        case 100: retVal = Encoding.GetEncoding(852); break;
        case 200: retVal = Encoding.GetEncoding(1250); break;
      }

      return retVal;
    }

    #region DBF struktura dat

    /* * * * * * * * 
     *  DBF 3.0    * 
     * * * * * * * */

    /* Notes from the dbf DDL.doc file
    
          Byte        article
          0           version
          1-3         update (YMD)
          4-7         numRecords
          8-9         headerLen
          10-11       recordLen
          12-13       reserved
          14          incompleteTrans
          15          encryptionFlag
          16-27       content is MultiUser dependent
          28          MDX file flag (7th bit set)
          29          language
          30-31       reserved
    
    */

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct DBFHeader {
      /// <summary>
      /// Pack = 1 leaves no padding, so Marshal.SizeOf returns 32, the byte count VratTabulkuZDBF
      /// reads for the header.
      /// </summary>
      public byte version;
      public byte updateYear;
      public byte updateMonth;
      public byte updateDay;
      public int numRecords;
      public short headerLen;
      public short recordLen;
      public short reserved1;
      public byte incompleteTrans;
      public byte encryptionFlag;
      public int reserved2;
      public long reserved3;
      public byte MDX;
      public byte language;
      public short reserved4;
    }

    /* ************************************************
     * Descriptor array
     * ************************************************ */
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    private struct FieldDescriptor {
      /// <summary>
      /// SizeConst 11 matches the 11-byte name slot that NactiPopisZaznamu reads and
      /// ZapisPopisuZaznamu writes.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
      public string fieldName;
      public char fieldType;
      public int address;
      public byte fieldLen;
      public byte count;
      public short reserved1;
      public byte workArea;
      public short reserved2;
      public byte flag;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
      public byte[] reserved3;
      public byte indexFlag;
    }
    #endregion
  }
}
