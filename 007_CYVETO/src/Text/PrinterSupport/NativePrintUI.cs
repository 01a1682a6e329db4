/*
 * Declares P/Invoke entry points into printui.dll and winspool.drv, plus PortData, a sequential
 * Unicode struct with fixed-size inline string and byte fields for port settings. XcvDataW takes a
 * handle of the kind OpenPrinter returns, which ClosePrinter releases, while PrintUIEntryW works
 * from a command-line string instead. Every import sets SetLastError, so Marshal.GetLastWin32Error
 * reports the error after a failed call.
 */
using System;
using System.Runtime.InteropServices;

namespace CYVETO.Text.PrinterSupport
{
    /// <summary>
    /// DLL a konstanty pro přímé volání metod rozhraní Printer API. Poznámka: C#
    ///    nepodporuje makra, která v tomto rozhraní jsou. Odpovídající funkce jsou po-
    ///    stavena podle stejných postupů a jsou poskytována jako pomocné funkce.
    /// </summary>
    public class NativePrintUI
    {
        #region Konstanty významné pro port tiskárny

        /// <summary>
        /// These sizes are the SizeConst values of PortData and fix its binary layout; for
        /// ByValTStr fields they count characters including the terminating null, so a port name
        /// holds at most 63 characters.
        /// </summary>
        public const int MAX_PORTNAME_LEN = 64;
        public const int MAX_NETWORKNAME_LEN = 49;
        public const int MAX_SNMP_COMMUNITY_STR_LEN = 33;
        public const int MAX_QUEUENAME_LEN = 33;
        public const int MAX_IPADDR_STR_LEN = 16;
        public const int RESERVED_BYTE_ARRAY_SIZE = 540;

        #endregion

        #region Struktury

        /// <summary>
        /// Field order and sizes must not change, because the native side reads this sequential
        /// layout; strings longer than their SizeConst are truncated when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PortData
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PORTNAME_LEN)]
            public string sztPortName;

            public uint dwVersion;

            public uint dwProtocol;

            public uint cbSize;

            public uint dwReserved;

            #region Atributy RAW-TCPIP portu
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_NETWORKNAME_LEN)]
            public string sztHostAddress;     // IP adresa/jméno
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_SNMP_COMMUNITY_STR_LEN)]
            public string sztSNMPCommunity;
            public uint dwDoubleSpool;        // Nevyužito

            #endregion

            #region Atributy LPR-TCPIP portu
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_QUEUENAME_LEN)]
            public string sztQueue;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_IPADDR_STR_LEN)]
            public string sztIPAddress;
            /// <summary>
            /// When marshalled, Reserved must be exactly RESERVED_BYTE_ARRAY_SIZE bytes long, or
            /// the marshaller throws.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = RESERVED_BYTE_ARRAY_SIZE)]
            public Byte[] Reserved;
            public uint dwPortNumber;
            public uint dwSNMPEnabled;
            public uint dwSNMPDevIndex;
            #endregion
        };

        #endregion

        /// <summary>
        /// CharSet.Unicode matches the wide-character W entry point, so lpszCmdLine is passed as a
        /// UTF-16 string.
        /// </summary>
        [DllImport("printui.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void PrintUIEntryW(IntPtr hwnd, IntPtr hinst,
            string lpszCmdLine, int nCmdShow);

        /// <summary>
        /// OpenPrinter and ClosePrinter return a Win32 BOOL as int, nonzero on success; a handle
        /// obtained from OpenPrinter must later be passed to ClosePrinter.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int OpenPrinter(string printerName,
            out IntPtr phPrinter, ref PrinterDefaults printerDefaults);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int ClosePrinter(IntPtr phPrinter);

        /// <summary>
        /// The return value signals whether the call succeeded, while dwStatus carries the status
        /// code of the operation itself and cbOutputNeeded the size the output buffer needs.
        /// InputData and OutputData are unmanaged buffers that the caller allocates.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool XcvDataW(IntPtr hXcv,
            [MarshalAs(UnmanagedType.LPWStr)]String pszDataName,
            IntPtr InputData, uint cbInputData, IntPtr OutputData,
            uint cbOutputData, out uint cbOutputNeeded, out uint dwStatus);
    }
}
