/*
 * Turns icon images held in streams, files and assembly resources into Bitmap and Icon objects,
 * and draws placeholder bitmaps when a load fails. ICONDIR and ICONDIRENTRY parse the 6-byte ICO
 * header and its 16-byte per-image entries. GetIconByIndex uses them to copy one chosen image into
 * a fresh single-image icon stream. LoadImageFromIconStream tries such an exact-size image first
 * and otherwise scales through an ImageList. The path-based loaders split a backslash path into an
 * assembly name and a dotted manifest resource name, and the ImageList and placeholder caches are
 * static and shared by all callers.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class IcoManager
    {
        /// <summary>
        /// Reused by every fallback call of LoadImageFromIconStream. It is created on first use,
        /// then cleared and resized on each later call, so nothing from an earlier call survives.
        /// </summary>
        private static ImageList imglist = null;

        /// <summary>
        /// Green placeholder returned by LoadBitmapFromIconResource when the assembly loads but the
        /// resource cannot be read. Every such caller gets this same Bitmap instance until the
        /// requested width changes.
        /// </summary>
        private static Bitmap bmpGreen;

        /// <summary>
        /// Red placeholder returned by LoadBitmapFromIconResource when the assembly itself fails to
        /// load; it is shared in the same way as bmpGreen.
        /// </summary>
        private static Bitmap bmpRed;

        /// <summary>
        /// Width of the last placeholder built by LoadBitmapFromIconResource. One value serves both
        /// colours, so a change of width rebuilds only the colour being returned at that moment.
        /// </summary>
        private static int imageSize = 0;

        [DllImport("user32.dll")]
        private static extern IntPtr LoadImage(int Hinstance, string name, int type, int width, int height, int load);

        /// <summary>
        /// Reads the 6-byte header at the current position and then puts the position back. The
        /// stream must therefore be seekable and positioned at the start of the icon data.
        /// </summary>
        public static int GetIconImageCount(Stream s)
        {
            long num = s.Position;
            ICONDIR icondir = new ICONDIR(s);
            s.Position = num;
            return icondir.wCount;
        }

        /// <summary>
        /// Looks for a directory entry whose width and height equal the request and returns that
        /// image through GetIconByIndex. Entries hold each dimension in one byte, so only requests
        /// from 0 to 255 can match exactly. Example: asking for 20x20 from an icon holding 16x16
        /// and 32x32 finds no match and takes the ImageList path below.
        /// </summary>
        public static Bitmap LoadImageFromIconStream(Stream s, int nWidth, int nHeight, int nColorDepth)
        {
            int count = GetIconImageCount(s);
            for (int i = 0; i < count; i++)
            {
                ICONDIRENTRY icondirentry = new ICONDIRENTRY(s, i);
                if ((nWidth == icondirentry.bWidth) && (nHeight == icondirentry.bHeight))
                {
                    return GetIconByIndex(s, i).ToBitmap();
                }
            }
            // No exact match: the shared ImageList is reset and sized to the request. The whole
            // icon is then loaded from the current position and added, and the image the ImageList
            // holds at that size is returned.
            if (imglist == null)
            {
                imglist = new ImageList();
            }
            else
            {
                imglist.Images.Clear();
            }
            imglist.ImageSize = new Size(nWidth, nHeight);
            Icon value = new Icon(s);
            imglist.Images.Add(value);
            return (Bitmap)imglist.Images[0];
        }

        /// <summary>
        /// Builds an in-memory single-image icon from a header with wCount 1, the selected entry
        /// and then that image's bytes. The entry's offset is rewritten to 6 + 16 = 22 because the
        /// image now follows one header and one entry. Example: an entry with offset 374 and 1128
        /// bytes yields a 1150-byte stream whose entry points at 22.
        /// </summary>
        public static Icon GetIconByIndex(Stream s, int nIndex)
        {
            Icon icon = null;
            long position = s.Position;
            Stream stream = new MemoryStream();
            ICONDIR icondir = new ICONDIR
            {
                wCount = 1
            };
            icondir.WriteToStream(stream);
            ICONDIRENTRY icondirentry = new ICONDIRENTRY(s, nIndex);
            // The original offset counts from the start of the icon, which is the saved position.
            // It must therefore be kept before the entry is rewritten, and it is added to that
            // position when seeking.
            long dwImageOffset = icondirentry.dwImageOffset;
            icondirentry.dwImageOffset = icondir.GetInStreamSize() + icondirentry.GetInStreamSize();
            icondirentry.WriteToStream(stream);
            byte[] buffer = new byte[icondirentry.dwBytesInRes];
            s.Position = position + dwImageOffset;
            s.Read(buffer, 0, icondirentry.dwBytesInRes);
            stream.Write(buffer, 0, icondirentry.dwBytesInRes);
            s.Position = position;
            stream.Position = 0L;
            icon = new Icon(stream, icondirentry.bWidth, icondirentry.bHeight);
            return icon;
        }

        public static Bitmap SpojDveIkony(string ico1, string ico2)
        {
            return SpojDveIkony(ico1, ico2, 0x20);
        }

        /// <summary>
        /// Synchronized, so only one thread at a time runs this overload's two loads, which go
        /// through the static ImageList and placeholder caches.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Bitmap SpojDveIkony(string ico1, string ico2, int size)
        {
            return SpojDveIkony(NavalBitmapuZIkony(ico1, size), NavalBitmapuZIkony(ico2, size));
        }

        public static Bitmap SpojDveIkony(Bitmap bitmap1, Bitmap bitmap2)
        {
            return SpojDveIkony(bitmap1, bitmap2, -3, 3);
        }

        public static Bitmap PrevedDoBW(Bitmap bitmap)
        {
            return null;
        }

        /// <summary>
        /// Both layers start from MergeImageParameters.Default, and only the second gets the
        /// offsets. They are passed to cDrawingUtils.MergeImages with the first image first. The
        /// result is cast to Bitmap, so a merge result of another Image type would make the cast
        /// throw.
        /// </summary>
        public static Bitmap SpojDveIkony(Bitmap bitmap1, Bitmap bitmap2, int posunx, int posuny)
        {
            MergeImageParameters parameters = MergeImageParameters.Default;
            parameters.Image = bitmap1;
            MergeImageParameters parameters2 = MergeImageParameters.Default;
            parameters2.Image = bitmap2;
            parameters2.OffsetX = posunx;
            parameters2.OffsetY = posuny;
            return (Bitmap)cDrawingUtils.MergeImages(new MergeImageParameters[] { parameters, parameters2 });
        }

        /// <summary>
        /// When iconName contains a backslash, everything up to and including
        /// "&lt;AssemblyName&gt;\" (matched case-insensitively) is dropped, and the remaining
        /// backslashes become dots. Example: AssemblyName "Images" with @"Images\toolbar\save.ico"
        /// gives resource "Images.toolbar.save.ico". A missing resource falls back to the green
        /// icon from the Framework assembly, and a failed assembly load falls back to the red one.
        /// </summary>
        public static Icon LoadIconFromResource(string AssemblyName, string iconName)
        {
            try
            {
                Assembly assembly = Assembly.Load(AssemblyName);
                Icon icon;
                try
                {
                    if (iconName.IndexOf(@"\") > -1)
                    {
                        string str = AssemblyName.ToLower() + @"\";
                        int num = iconName.ToLower().IndexOf(str);
                        int length = str.Length;
                        iconName = iconName.Substring(num + length, (iconName.Length - num) - length);
                        iconName = iconName.Replace(@"\", ".");
                    }
                    icon = new Icon(assembly.GetManifestResourceStream(AssemblyName + "." + iconName));
                }
                catch
                {
                    return new Icon(Assembly.Load("Framework").GetManifestResourceStream("CYVETO.Sys.green.ico"));
                }
                return icon;
            }
            catch
            {
                return new Icon(Assembly.Load("Framework").GetManifestResourceStream("CYVETO.Sys.red.ico"));
            }
        }

        /// <summary>
        /// Uses the same name mapping as LoadIconFromResource. Any failure, whether loading the
        /// assembly or reading the resource, returns a new blank 100x100 bitmap.
        /// </summary>
        public static Bitmap LoadBitmapFromResource(string AssemblyName, string bitmapName)
        {
            Bitmap bitmap;
            try
            {
                Assembly assembly = Assembly.Load(AssemblyName);
                try
                {
                    if (bitmapName.IndexOf(@"\") > -1)
                    {
                        string str = AssemblyName.ToLower() + @"\";
                        int num = bitmapName.ToLower().IndexOf(str);
                        int length = str.Length;
                        bitmapName = bitmapName.Substring(num + length, (bitmapName.Length - num) - length);
                        bitmapName = bitmapName.Replace(@"\", ".");
                    }
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName));
                }
                catch
                {
                    bitmap = new Bitmap(100, 100);
                }
            }
            catch
            {
                bitmap = new Bitmap(100, 100);
            }
            return bitmap;
        }

        public static Bitmap NavalBitmapuZIkony(string fileName, int size)
        {
            return NavalBitmapuZIkony(fileName, size, false);
        }

        /// <summary>
        /// Outside WebAdmin a relative name is first joined to the application path, and the
        /// application path plus backslash is then stripped again, so both forms end up relative.
        /// The first segment becomes the assembly name when the name has more than 7 characters and
        /// contains a backslash; otherwise "Images" is used. Example: @"Icons\menu\open.ico" loads
        /// resource "Icons.menu.open.ico" from assembly "Icons".
        /// </summary>
        public static Bitmap NavalBitmapuZIkony(string fileName, int size, bool relativePath)
        {
            if (relativePath && (Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani != Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.WebAdmin))
            {
                fileName = Path.Combine(CYVETOFramework.Enviroment.GetAppPath(), fileName);
            }
            if (Prizpusobeni.CYVETOAplication.Instance.CYVETORozhrani != Prizpusobeni.CYVETOAplication.CYVETOTypRozhrani.WebAdmin)
            {
                fileName = fileName.Replace(CYVETOFramework.Enviroment.GetAppPath() + @"\", "");
            }
            if (fileName.IndexOf(@"\") == 0)
            {
                fileName = fileName.Remove(0, 1);
            }
            string assemblyName = "Images";
            if (((fileName != null) && (fileName.Length > 7)) && (fileName.IndexOf(@"\") != -1))
            {
                assemblyName = fileName.Substring(0, fileName.IndexOf(@"\"));
            }
            return LoadBitmapFromIconResource(assemblyName, fileName, size, size, 0);
        }

        /// <summary>
        /// Returns null when Bitmap.FromHicon rejects the handle with an ArgumentException; other
        /// exceptions still propagate.
        /// </summary>
        public static Bitmap NavalBitmapuZIkony(IntPtr handle)
        {
            Bitmap bitmap = null;
            try
            {
                bitmap = Bitmap.FromHicon(handle);
            }
            catch (ArgumentException)
            {
            }
            return bitmap;
        }

        /// <summary>
        /// Does no path mapping: "AssemblyName.bitmapName" must match a manifest resource name
        /// exactly, case included. A missing name gives a new green 32-pixel placeholder and any
        /// exception a new red one; neither is cached.
        /// </summary>
        public static Bitmap LoadBitmapFromDll(string AssemblyName, string bitmapName)
        {
            bool flag;
            Bitmap bitmap;
            try
            {
                Assembly assembly = Assembly.Load(AssemblyName);
                string[] manifestResourceNames = assembly.GetManifestResourceNames();
                flag = false;
                foreach (string str in manifestResourceNames)
                {
                    if (str.Equals(AssemblyName + "." + bitmapName))
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    return EmptyBitmap(Color.Green, 0x20);
                }
                Bitmap bitmap1 = new Bitmap(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName));
                bitmap = bitmap1;
            }
            catch
            {
                bitmap = EmptyBitmap(Color.Red, 0x20);
            }
            return bitmap;
        }

        /// <summary>
        /// Applies the same backslash-to-dot mapping, then decodes the resource through
        /// LoadImageFromIconStream. On failure it returns the cached green placeholder if the
        /// assembly loaded, or the cached red one if it did not.
        /// </summary>
        public static Bitmap LoadBitmapFromIconResource(string AssemblyName, string bitmapName, int nWidth, int nHeight, int nColorDepth)
        {
            Bitmap bitmap;
            try
            {
                Assembly assembly = Assembly.Load(AssemblyName);
                try
                {
                    if (bitmapName.IndexOf(@"\") > -1)
                    {
                        int num = bitmapName.ToLower().IndexOf(AssemblyName.ToLower() + @"\");
                        int length = (AssemblyName + @"\").Length;
                        bitmapName = bitmapName.Substring(num + length, (bitmapName.Length - num) - length);
                        bitmapName = bitmapName.Replace(@"\", ".");
                    }
                    bitmap = LoadImageFromIconStream(assembly.GetManifestResourceStream(AssemblyName + "." + bitmapName), nWidth, nHeight, nColorDepth);
                }
                catch
                {
                    // The placeholder is rebuilt when the width differs from imageSize. It is also
                    // built when still null, because imageSize starts at 0 and may already equal
                    // nWidth after the other colour was built.
                    if (!imageSize.Equals(nWidth))
                    {
                        imageSize = nWidth;
                        bmpGreen = EmptyBitmap(Color.Green, nWidth);
                    }
                    if (bmpGreen == null)
                    {
                        bmpGreen = EmptyBitmap(Color.Green, nWidth);
                    }
                    return bmpGreen;
                }
            }
            catch
            {
                if (!imageSize.Equals(nWidth))
                {
                    imageSize = nWidth;
                    bmpRed = EmptyBitmap(Color.Red, nWidth);
                }
                if (bmpRed == null)
                {
                    bmpRed = EmptyBitmap(Color.Red, nWidth);
                }
                return bmpRed;
            }
            return bitmap;
        }

        /// <summary>
        /// Draws a framed X: a 1-pixel border and two diagonals in the given colour over white.
        /// Each column is filled first and its diagonal pixels are set afterwards, so later columns
        /// never overwrite them.
        /// </summary>
        private static Bitmap EmptyBitmap(Color barva, int size)
        {
            Bitmap bitmap = new Bitmap(size, size);
            int width = bitmap.Width;
            int height = bitmap.Height;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    Color color;
                    if ((((i < 1) || (i > (width - 2))) || (j < 1)) || (j > (height - 2)))
                    {
                        color = barva;
                    }
                    else
                    {
                        color = Color.White;
                    }
                    bitmap.SetPixel(i, j, color);
                }
                // In a square bitmap the diagonals are (i, i) and (i, size - i). In column 0 the
                // second point is (0, size), one past the last row, so SetPixel throws and the
                // empty catch skips it. Example with size 32: column 5 sets (5, 5) and (5, 27).
                try
                {
                    bitmap.SetPixel(i, (width * i) / height, barva);
                    bitmap.SetPixel(i, height - ((height * i) / width), barva);
                }
                catch
                {
                }
            }
            return bitmap;
        }

        /// <summary>
        /// The ICO header is three little-endian 16-bit values, and wType 1 marks an icon. The
        /// default constructor gives the empty header that GetIconByIndex fills in.
        /// </summary>
        public class ICONDIR
        {
            public short wReserved;
            public short wType;
            public short wCount;

            public ICONDIR()
            {
                this.wCount = this.wReserved = 0;
                this.wType = 1;
            }

            public ICONDIR(Stream s)
            {
                this.ReadFromStream(s);
            }

            public void ReadFromStream(Stream s)
            {
                // The reader is left undisposed; disposing it would close the underlying stream
                // that callers keep using.
                BinaryReader reader = new BinaryReader(s);
                this.wReserved = reader.ReadInt16();
                this.wType = reader.ReadInt16();
                this.wCount = reader.ReadInt16();
            }

            public void WriteToStream(Stream s)
            {
                BinaryWriter writer = new BinaryWriter(s);
                writer.Write(this.wReserved);
                writer.Write(this.wType);
                writer.Write(this.wCount);
            }

            public int GetInStreamSize()
            {
                return 6;
            }
        }

        public class ICONDIRENTRY
        {
            public byte bWidth;
            public byte bHeight;
            public byte bColorCount;
            public byte bReserved;
            public short wPlanes;
            public short wBitCount;
            public int dwBytesInRes;
            public int dwImageOffset;

            public ICONDIRENTRY(Stream s)
            {
                this.ReadFromStream(s);
            }

            /// <summary>
            /// Reads entry nIndex of the icon that starts at the current position. It skips the
            /// 6-byte header and 16 bytes per earlier entry, then restores the position. Example:
            /// nIndex 2 reads the 16 bytes at start + 38.
            /// </summary>
            public ICONDIRENTRY(Stream s, int nIndex)
            {
                long position = s.Position;
                new ICONDIR(s);
                s.Position += this.GetInStreamSize() * nIndex;
                this.ReadFromStream(s);
                s.Position = position;
            }

            public void ReadFromStream(Stream s)
            {
                BinaryReader reader = new BinaryReader(s);
                this.bWidth = reader.ReadByte();
                this.bHeight = reader.ReadByte();
                this.bColorCount = reader.ReadByte();
                this.bReserved = reader.ReadByte();
                this.wPlanes = reader.ReadInt16();
                this.wBitCount = reader.ReadInt16();
                this.dwBytesInRes = reader.ReadInt32();
                this.dwImageOffset = reader.ReadInt32();
            }

            public void WriteToStream(Stream s)
            {
                BinaryWriter writer = new BinaryWriter(s);
                writer.Write(this.bWidth);
                writer.Write(this.bHeight);
                writer.Write(this.bColorCount);
                writer.Write(this.bReserved);
                writer.Write(this.wPlanes);
                writer.Write(this.wBitCount);
                writer.Write(this.dwBytesInRes);
                writer.Write(this.dwImageOffset);
            }

            public int GetInStreamSize()
            {
                return 0x10;
            }
        }
    }
}
