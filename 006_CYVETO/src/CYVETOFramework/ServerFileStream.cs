using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml.Schema;
using Microsoft.Win32;
using System.Security;
using System.Resources;
using System.Management;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework {
	/// <summary>
	/// Stream na server
	/// </summary>
	public class ServerFileStream : Stream {

		/// <summary>
		/// Position lives only in this object. Every Read and Write sends it to the proxy, so no
		/// server handle stays open between calls.
		/// </summary>
		private long position;
		private string serverFilePath;
		private FileMode mode;
		private FileAccess access;
		/// <summary>
		/// This stays false until the first Read or Write. Only that first call uses the caller's
		/// FileMode; later calls use Open or Append, so a Create or Truncate mode cannot wipe
		/// chunks already transferred.
		/// </summary>
		private bool triedReadingOrWriting;

		/// <summary>
		/// Vrátí novou instanci třídy ServerFileStream
		/// </summary>
		/// <param name="filePath">Cesta k souboru</param>
		/// <param name="isServerPath">Jednotky, odkud se pracuje jsou v rámci serveru</param>
		/// <param name="temp">Používá se dočasný adresář pro práci se souborem</param>
		/// <param name="mode">Režim práce se souborem</param>
		/// <param name="access">Role, v jaké se s souborem pracuje</param>
		public ServerFileStream(string filePath, bool isServerPath, bool temp, FileMode mode, FileAccess access) {
			// není možné při nastavení režimu otevírání Truncate, CreateNew,Create nebo Append, nastavit v parametru access FileAccess.Write
			if ((access & FileAccess.Write) != FileAccess.Write) {
				// Truncate, CreateNew, Create and Append create or shorten the file, so they are
				// rejected unless access includes Write.
				if(mode == FileMode.Truncate || mode == FileMode.CreateNew || mode == FileMode.Create ||  mode == FileMode.Append) {
					throw new ArgumentException("Neplatná kombinace FileMode a FileAccess");
				}
			}
			this.mode = mode;
            this.access = access;
			
			if(isServerPath) {
				// A server path is used as given, only expanded to a full path.
				serverFilePath = Path.GetFullPath(filePath);
			} else {
                // A client path is mapped to its server location by the proxy; temp selects the
                // temporary directory.
                serverFilePath = cServerFileStream_Proxy.GetServerFilePath(filePath, temp);
			}
		}

		/// <summary>
		/// Vrací celou cestu k souboru
		/// </summary>
		public string ServerFilePath {
			get { return serverFilePath; }
		}

		/// <summary>
		/// Vrací příznak, že se z streamu může číst
		/// </summary>
		public override bool CanRead {
			get { return (access & FileAccess.Read) == FileAccess.Read; }
        }

		/// <summary>
		/// Vrací příznak, že v streamu je možné se pohybovat 
		/// </summary>
		public override bool CanSeek {
			get  { return true; }
		}

		/// <summary>
		/// Vrací příznak, že se do streamu dá zapisovat 
		/// </summary>
		public override bool CanWrite {
			get{ return (access & FileAccess.Write) == FileAccess.Write; }
		}

		/// <summary>
		/// Má demonstrativní funkci 
		/// </summary>
		public override void Flush() {}

		/// <summary>
		/// Vrací délku souboru
		/// </summary>
		public override long Length {
            // The length is asked from the server on every access and never cached here.
            get { return cServerFileStream_Proxy.GetLength(serverFilePath); }
		}

		/// <summary>
		/// Vrací či vkládá innformaci o pozici v souboru
		/// </summary>
		public override long Position {
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Umožňuje pohyb v souboru
		/// </summary>
		/// <param name="offset">Posun v souboru</param>
		/// <param name="origin">Počátek pohybu v souboru</param>
		/// <returns>Pozice v souboru</returns>
		public override long Seek(long offset, SeekOrigin origin) {
			long length;

			switch(origin) {
				case SeekOrigin.Begin:
					if(offset < 0) {
						throw new ArgumentOutOfRangeException("offset");
					}
					position = offset;
					break;
				case SeekOrigin.End:
					length = Length;

					// From End the offset must not reach before the start. With length 100, offset
					// -30 gives 70, while -120 throws.
					if(-offset > length) {
						throw new ArgumentOutOfRangeException("offset");
					}
					position = length + offset;
					break;
				case SeekOrigin.Current:
					// From Current the same limit applies. At position 10, offset -4 gives 6,
					// while -11 throws.
					if(-offset > position) {
						throw new ArgumentOutOfRangeException("offset");
					}
					position += offset;
					break;
				default:
					throw new ArgumentOutOfRangeException("origin");
			}
			return position;

		}

		/// <summary>
		/// Metoda pro čtení z vytvořeného streamu
		/// </summary>
		/// <param name="buffer">Pole bytů, na kterém se čte</param>
		/// <param name="offset">Výchozí pozice pro načitání</param>
		/// <param name="count">Počet bytů, které mají být načteny</param>
		/// <returns>Počet načtených bytů</returns>
		public override int Read(byte[] buffer, int offset, int count) {
			FileMode openMode;

			if(!CanRead) {
				throw new InvalidOperationException("CanRead == false");
			}

			// After the first call the file already exists or was prepared by the original mode,
			// so it is simply opened.
			openMode = !triedReadingOrWriting ? mode : FileMode.Open;
            byte[] result = cServerFileStream_Proxy.Read(serverFilePath, openMode, position, count);
			int byteNumber = result.Length;
			// Only the bytes actually returned are copied, which may be fewer than count.
			Buffer.BlockCopy(result, 0, buffer, offset, byteNumber);
			position += count;
			triedReadingOrWriting = true;
			return byteNumber;
		}

		/// <summary>
		/// Metoda pro zápis do streamu
		/// </summary>
		/// <param name="buffer">Pole bytů, které se má zapsat na server</param>
		/// <param name="offset">Pozice v buffstu</param>
		/// <param name="count">Počet bytů, které se mají zapsat</param>
		public override void Write(byte[] buffer, int offset, int count) {
			FileMode writeFileMode;

			if(!CanWrite) {
				throw new InvalidOperationException("CanWrite == false");
			}

			// Pokud offset je zadán tak, že se neposílají všechny byty,
			// zkopíruje se buffer do kratší pole se zkráceným počtem byte.
			writeFileMode = !triedReadingOrWriting || mode == FileMode.Append ? mode : FileMode.Open;

			// The proxy takes a whole array, so a partial range is copied out first. Offset 2 and
			// count 5 from a 10-byte buffer sends exactly 5 bytes.
			if(offset > 0 || count < buffer.Length) {
				byte[] tempBuffer;
				tempBuffer = new byte[count];
				Buffer.BlockCopy(buffer, offset, tempBuffer, 0, count);
				buffer = tempBuffer;
			}
            // The first call uses the constructor's mode; later calls use Open (or Append when that
            // was the constructor's mode) so each chunk lands at the tracked position.
            cServerFileStream_Proxy.Write(serverFilePath, writeFileMode, buffer, position);
			position += count;
			triedReadingOrWriting = true;
		}

		/// <summary>
		/// (Ve skutečnosti) Neimplementovaná metoda pro nastavení délky pole bytů
		/// </summary>
		/// <param name="value">Délka pole bytů</param>
		public override void SetLength(long value) {
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Přenese celý soubor z adresáře serveru na client, jeho cesta je predaná parametrem serverFilePath
		/// </summary>
		/// <param name="temp">Příznak, jestli se používá temp adresář</param>
		/// <param name="clientFileMode">Režim, jakým se otvírá/zakládá soubor na clientu</param>
		/// <returns>Název souboru na cilovem disku</returns>
		public static string WriteFileToClient(string serverFilePath, string clientFilePath, bool temp, ServerFileStreamFileMode clientFileMode) {
			string clientFileFullPath;

			// The server file is opened with Open and read-only access, so it must already exist.
			ServerFileStream serverFileStream = new ServerFileStream(serverFilePath, false, false, FileMode.Open, FileAccess.Read);

			clientFileFullPath = null;

			// A relative client path is placed under the temp directory or the application
			// directory.
			if(Path.IsPathRooted(clientFilePath)) {
				clientFileFullPath = clientFilePath;
			} else {
				if(temp) {
					clientFileFullPath = Enviroment.GetTempPath();
				} else {
					clientFileFullPath = Enviroment.GetAppPath(true);
				}
				clientFileFullPath = Path.Combine(clientFileFullPath, clientFilePath);
			}

			// Pokud je soubor z a do stejneho umisteni nedelam nic, jen zpracuji vystupni promennou
			bool okKopirovat = true;
			// Paths are compared only when BezimClientServer is false. If both full paths match,
			// ignoring case, nothing is copied, because the file would be read and written onto
			// itself.
			if (!Enviroment.BezimClientServer) {
				okKopirovat = !(string.Compare(clientFileFullPath, serverFileStream.ServerFilePath, StringComparison.OrdinalIgnoreCase) == 0);
			}

			if(okKopirovat) {
				using(FileStream fileStream = new FileStream(clientFileFullPath, (FileMode)clientFileMode)) {
					// Transfers go in chunks of at most 16777216 bytes (16 MiB). A smaller file
					// gets a buffer of exactly its length.
					int READ_ = 16777216;

					if(serverFileStream.Length < READ_) {
						READ_ = (int)serverFileStream.Length;
					}

					byte[] buffer = new byte[READ_];
					int i;
					while((i = serverFileStream.Read(buffer, 0, READ_)) > 0) {
						fileStream.Write(buffer, 0, i);
					}
				}
			}
			return clientFileFullPath;
		}

		/// <summary>
		/// Přenese celý soubor z adresáře clientu do serveru, jeho cesta je predaná parametrem clientFileFullPath
		/// </summary>
		/// <param name="serverFileMode">Režim, jakým se otvírá soubor na serveru</param>
		/// <param name="clientFileFullPath">Plná cesta k souboru na clintuost</param>
		/// <returns>Cesta k vytvořenému souboru na serveru</returns>
		public static string WriteFileToServer(string serverFilePath, ServerFileStreamFileMode serverFileMode, string clientFileFullPath) {
			ServerFileStream serverFileStream;

			// The client file is checked before the server stream is created, so a missing source
			// never touches the server.
			if (!File.Exists(clientFileFullPath))
				throw new FileNotFoundException("Nenalezen soubor " + clientFileFullPath);

			// ServerFileStreamFileMode is cast straight to FileMode, so its values have to match
			// FileMode's.
			serverFileStream = new ServerFileStream(serverFilePath, false, false, (FileMode)serverFileMode, FileAccess.Write);

			// Pokud je soubor z a do stejneho umisteni nedelam nic, jen zpracuji vystupni promennou
			bool okKopirovat = true;
			if (!Enviroment.BezimClientServer) {
				okKopirovat = !(string.Compare(clientFileFullPath, serverFileStream.ServerFilePath, StringComparison.OrdinalIgnoreCase) == 0);
			}

			if(okKopirovat) {
				using(FileStream fileStream = new FileStream(clientFileFullPath, FileMode.Open, FileAccess.Read)) {
					int READ_ = 16777216;

					if(fileStream.Length < READ_) {
						READ_ = (int)fileStream.Length;
					}

					byte[] buffer = new byte[READ_];
					int i;

					while((i = fileStream.Read(buffer, 0, READ_)) > 0) {
						serverFileStream.Write(buffer, 0, i);
					}
				}
			}
			return serverFileStream.ServerFilePath;
		}
	}
}
