/*
 * Forwards path lookup, length, positioned read and write, and delete to cServerFileStream. On
 * every call, AvTrace.OnlyOneProxy decides where the request goes. It either passes through
 * CallProcedure.Invoke, with the method name and arguments in an object array, or goes to a new
 * cServerFileStream called directly. Results are cast from object to each method's declared type.
 */
using System.IO;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Gateway to CYVETO.CYVETOFramework.cServerFileStream. Files are addressed by the server
    /// path string, so each call stands alone and no stream stays open between calls.
    /// </summary>
    public class cServerFileStream_Proxy
    {
        public static string GetServerFilePath(string filePath, bool temp)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // filePath and the temp flag are passed unchanged, and the returned string is used
                // as is, with no check or caching here.
                return (string)(CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.cServerFileStream), "GetServerFilePath", new object[] { filePath, temp }));
            }
            else
            {
                CYVETO.CYVETOFramework.cServerFileStream cServerFileStream = new cServerFileStream();
                return cServerFileStream.GetServerFilePath(filePath, temp);
            }
        }

        public static long GetLength(string serverFilePath)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // This is an unboxing cast, so the target must return a boxed long; a boxed int of
                // the same value would throw InvalidCastException.
                return (long)(CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.cServerFileStream), "GetLength", new object[] { serverFilePath }));
            }
            else
            {
                CYVETO.CYVETOFramework.cServerFileStream cServerFileStream = new cServerFileStream();
                return cServerFileStream.GetLength(serverFilePath);
            }
        }

        public static byte[] Read(string serverFilePath, FileMode mode, long position, int count)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Arguments go in the order path, mode, position, count; position is a long and
                // count an int, and boxing keeps those exact types for the target.
                return (byte[])(CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.cServerFileStream), "Read", new object[] { serverFilePath, mode, position, count}));
            }
            else
            {
                CYVETO.CYVETOFramework.cServerFileStream cServerFileStream = new cServerFileStream();
                return cServerFileStream.Read(serverFilePath, mode, position, count);
            }
        }

        public static void Write(string serverFilePath, FileMode mode, byte[] array, long position)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // The order differs from Read: the byte array comes before position, so the array
                // must be built as {path, mode, array, position}.
                CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.cServerFileStream), "Write", new object[] { serverFilePath, mode, array, position });
            }
            else
            {
                CYVETO.CYVETOFramework.cServerFileStream cServerFileStream = new cServerFileStream();
                cServerFileStream.Write(serverFilePath, mode, array, position);
            }
        }

        public static void DeleteFile(string serverFilePath)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.cServerFileStream), "DeleteFile", new object[] { serverFilePath });
            }
            else
            {
                CYVETO.CYVETOFramework.cServerFileStream cServerFileStream = new cServerFileStream();
                cServerFileStream.DeleteFile(serverFilePath);
            }
        }
    }
}
