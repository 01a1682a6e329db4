using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;
using CYVETO.Text.PrinterSupport;

namespace SharedClasses.DokumentyElo
{
    /// <summary>
    /// Contains wrapper functions for calling native methods required to printing
    /// </summary>
    public class NativePrintSupport
    {
        #region DllImports

        /// <summary>
        /// Enumerates jobs of the given Printer
        /// </summary>
        /// <param name="hPrinter">
        /// Handle to the printer, retrieved by 
        /// OpenPrinter API Call
        /// </param>
        /// <param name="FirstJob">The number of the first job to enumerate</param>
        /// <param name="NoJobs">
        /// The number of jobs to be enumerated 
        /// </param>
        /// <param name="Level">
        /// The level of jobs, for Levels see:
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/dd162555(v=vs.85).aspx
        /// </param>
        /// <param name="pJob">A pointer to the memory block to where the result
        /// should be written.</param>
        /// <param name="cbBuf">Size of the buffer (given by Parameter pJob)</param>
        /// <param name="pcbNeeded">Size needed for the structure</param>
        /// <param name="pcReturned">contains the number of the installed printers.</param>
        /// <returns>Returns true on success</returns>
        [DllImport("Winspool.drv", EntryPoint = "EnumJobsW", SetLastError = true)]
        public static extern bool EnumJobs(IntPtr hPrinter, UInt32 FirstJob, UInt32 NoJobs, UInt32 Level
            , IntPtr pJob, UInt32 cbBuf, out UInt32 pcbNeeded, out UInt32 pcReturned);

        /// <summary>
        /// Runs a PrintUI command line to install, delete or change printers without showing a
        /// window. It returns nothing, so success is read from the last Win32 error.
        /// </summary>
        [DllImport("PrintUI.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void PrintUIEntryW(IntPtr hwnd, IntPtr hinst, string lpszCmdLine, int nCmdShow);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int OpenPrinter(string printerName, out IntPtr phPrinter, ref PrinterDefaults printerDefaults);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int ClosePrinter(IntPtr phPrinter);

        /// <summary>
        /// Sends a named command, such as AddPort or DeletePort, to a port monitor opened through
        /// OpenPrinter. dwStatus carries the monitor's own result code.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool XcvDataW(
            IntPtr hXcv,
            [MarshalAs(UnmanagedType.LPWStr)] string pszDataName,
            IntPtr InputData,
            UInt32 cbInputData,
            IntPtr OutputData,
            UInt32 cbOutputData,
            out UInt32 cbOutputNeeded,
            out UInt32 dwStatus);

        #endregion

        #region Structures

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/dd162806(v=vs.85).aspx
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct JOB_INFO_1
        {
            /// <summary>
            /// The identifier of the print job. This identifier distinguishes the job 
            /// from any other job sent to the printer.
            /// Do not assume that this value is the job's index within the print spooler queue. 
            /// </summary>
            public Int32 JobId;

            /// <summary>
            /// Pointer to a null-terminated string value specifying the name of the 
            /// printer associated with the job.
            /// </summary>
            public String pPrinterName;

            /// <summary>
            /// Pointer to a null-terminated string value specifying the name of the 
            /// computer that submitted the job.
            /// </summary>
            public String pMachineName;

            /// <summary>
            /// Pointer to a null-terminated string value specifying the name of the 
            /// user who submitted the job.
            /// </summary>
            public String pUserName;

            /// <summary>
            /// Pointer to a string value specifying the name of the job.
            /// </summary>
            public String pDocument;

            /// <summary>
            /// Pointer to a string value specifying the data type of the job.
            /// </summary>
            public String pDatatype;

            /// <summary>
            /// Pointer to a null-terminated string value that specifies the status of the 
            /// print job.
            /// </summary>
            public String pStatus;

            /// <summary>
            /// The job’s current status. This member can be one or more of the following values:
            /// See <see cref="PrinterStatus"/>
            /// </summary>
            public Int32 Status;

            /// <summary>
            /// The job's priority. Priorities can range from 1 (lowest) to 99 (highest).
            /// </summary>
            public Int32 Priority;

            /// <summary>
            /// The job's position in the print queue. For example, a value of 1 
            /// identifies the job that is next to be printed. If two jobs have the same 
            /// value, see the StartTime member for the print order.
            /// Note that this member indicates the order in which the jobs will be printed, 
            /// which may differ from the sequence shown in the print queue. To display the jobs, 
            /// use the EnumJobs or GetJob function. They use the default ordering of the 
            /// print queue.
            /// </summary>
            public Int32 Position;

            /// <summary>
            /// The print job’s total number of pages.
            /// </summary>
            public Int32 TotalPages;

            /// <summary>
            /// The number of electronic pages that the job spooled. This is typically greater 
            /// than the number of pages in the job.
            /// </summary>
            public Int32 PagesPrinted;

            /// <summary>
            /// The current time as reported by the server where the printer resides.
            /// </summary>
            public SYSTEMTIME Submitted;
        }

        /// http://msdn.microsoft.com/en-us/library/windows/desktop/dd162567(v=vs.85).aspx 
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PortData
        {
            /// <summary>
            /// Fixed-size inline strings must keep these exact lengths and order so the struct
            /// matches the native port layout.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NativePrintSupport.MAX_PORTNAME_LEN)]
            public string sztPortName;

            // INIT_VERSION = 1
            public uint dwVersion;

            // The protocol in use - PROTOCOL_RAWTCP_TYPE or PROTOCOL_LPR_TYPE.
            public uint dwProtocol;

            public uint cbSize;

            public uint dwReserved;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NativePrintSupport.MAX_NETWORKNAME_LEN)]
            public string sztHostAddress;      // LPR or RAW

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NativePrintSupport.MAX_SNMP_COMMUNITY_STR_LEN)]
            public string sztSNMPCommunity;

            // Indicates whether double spooling is to be done for LPR jobs.
            public uint dwDoubleSpool;         // LPR NOT SUPPORTED

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NativePrintSupport.MAX_QUEUENAME_LEN)]
            public string sztQueue;             // LPR 

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = NativePrintSupport.MAX_IPADDR_STR_LEN)]
            public string sztIPAddress;

            /// <summary>
            /// Reserved block of fixed size; it is kept so that the fields after it land at the
            /// native offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = NativePrintSupport.RESERVED_BYTE_ARRAY_SIZE)]
            public byte[] Reserved;

            public uint dwPortNumber;

            // Current value of RAW from the UI
            public uint dwSNMPEnabled;

            // Device Index, 1 is default for all known devices 
            public uint dwSNMPDevIndex;        // SNMP extended port only
        }

        /// <summary>
        /// Buffer lengths used by PortData; they set the size of each inline string.
        /// </summary>
        public const int MAX_PORTNAME_LEN = 64;
        public const int MAX_NETWORKNAME_LEN = 49;
        public const int MAX_SNMP_COMMUNITY_STR_LEN = 33;
        public const int MAX_QUEUENAME_LEN = 33;
        public const int MAX_IPADDR_STR_LEN = 16;
        public const int RESERVED_BYTE_ARRAY_SIZE = 540;

        #endregion


        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/ms724950(v=vs.85).aspx
        /// </summary>
        public struct SYSTEMTIME
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }



        /// <summary>
        /// Reports whether the most recent native call that set the last error finished without
        /// error.
        /// </summary>
        private static bool LastActionWasSuccess
        {
            get
            {
                bool bRetOK = false;

                // Success is read from the message text of the last Win32 error code. Only the two
                // texts below count as success, so the result depends on the system language. Read
                // this right after the native call, before anything else can change the last
                // error.
                var szMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;

                // Check if last action was successfull 
                if (szMessage == "The operation completed successfully" || szMessage == "Operace byla dokončena úspěšně")
                {
                    bRetOK = true;
                }

                return bRetOK;
            }
        }

        /// <summary>
        /// Deletes the local file port named by the full path of temp.ps under the
        /// registry-configured folder. Throws when the monitor reports a status other than 0 or
        /// 183.
        /// </summary>
        public static bool RemovePostScriptPort()
        {
            bool bRetOK = false;
            const string szTempPS = "temp.ps";

            var szTempPSFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(PDFConvertNG.GetFromWinReg(), szTempPS));

            IntPtr ptrPortName = Marshal.StringToHGlobalUni(szTempPSFilePath);

            IntPtr hXcv;

            uint dwNeeded;
            uint dwStatus;
            uint nMemSize;

            var printerDefaults = new PrinterDefaults { DesiredAccess = PrinterAccess.ServerAdmin };

            // Ports are deleted through the Xcv interface of the local port monitor, opened with
            // server admin access.
            OpenPrinter(",XcvMonitor Local Port", out hXcv, ref printerDefaults);

            if (LastActionWasSuccess == true)
            {
                dwNeeded = 0;
                dwStatus = 0;
                // The buffer size counts bytes of the UTF-16 path plus its two-byte terminator.
                // For example, a 12-character path gives 12 * 2 + 2 = 26 bytes.
                nMemSize = (uint)(szTempPSFilePath.Length * 2 + 2); // The string is zero terminated WChar therefore the 2 multiplier

                XcvDataW(hXcv, "DeletePort", ptrPortName, nMemSize, IntPtr.Zero, 0, out dwNeeded, out dwStatus);

                // Status 0 and 183 (ERROR_ALREADY_EXISTS) are both accepted, so deleting a port is
                // treated as done when the monitor reports either of these. Any other status
                // throws.
                if (dwStatus != 0 && 183 != dwStatus)
                {
                    throw new Exception("PS port was not deleted successfully, reported error is:" +
                                        dwStatus.ToString() + ".");
                }
            }

            ClosePrinter(hXcv);

            return bRetOK;
        }


        /// <summary>
        /// Creates the local file port named by the full path of temp.ps under the
        /// registry-configured folder. A port that already exists is accepted.
        /// </summary>
        public static bool AddPostScriptPort()
        {
            bool bRetOK = false;
            const string szTempPS = "temp.ps";

            var szTempPSFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(PDFConvertNG.GetFromWinReg(), szTempPS));


            IntPtr ptrPortName = Marshal.StringToHGlobalUni(szTempPSFilePath);

            IntPtr hXcv;

            uint dwNeeded;
            uint dwStatus;
            uint nMemSize;

            var printerDefaults = new PrinterDefaults { DesiredAccess = PrinterAccess.ServerAdmin };

            // Opening the local port monitor through the Xcv interface needs server admin access.
            // Only when the open succeeds is the port command sent.
            OpenPrinter(",XcvMonitor Local Port", out hXcv, ref printerDefaults);

            if (LastActionWasSuccess == true)
            {
                dwNeeded = 0;
                dwStatus = 0;
                // The port name passed in is the full path of the temp.ps file, sized in bytes
                // including the terminating wide null.
                nMemSize = (uint)(szTempPSFilePath.Length * 2 + 2); // The string is zero terminated WChar therefore the 2 multiplier

                XcvDataW(hXcv, "AddPort", ptrPortName, nMemSize, IntPtr.Zero, 0, out dwNeeded, out dwStatus);

                // Status 183 (ERROR_ALREADY_EXISTS) is accepted so that adding a port that is
                // already there does not throw. This lets AddPSPrinter and ModifyPSPrinter call
                // this method every time.
                if (dwStatus != 0 && 183 != dwStatus)
                {
                    throw new Exception("PS port was not created successfully, reported error is:" +
                                        dwStatus.ToString() + ".");
                }
            }

            ClosePrinter(hXcv);

            return bRetOK;
        }


        /// <summary>
        /// Removes the PostScript printer by name through PrintUI.
        /// </summary>
        public static bool RemovePostScriptPrinter()
        {
            bool bRetOK = false;

            // /dl deletes the local printer of the given name, and /q suppresses error messages.
            const string strCmdLine = "/dl /q /n \"CYVETO PS Printer\"";

            PrintUIEntryW(
                IntPtr.Zero,  // hwnd              // handle to parent window
                IntPtr.Zero,  // hinst             // handle to instance of module
                strCmdLine,
                0);           // nCmdShow          // show state of window

            // Check if last action was successfull 

            if (LastActionWasSuccess)
            {
                bRetOK = true;
            }

            return bRetOK;
        }

        /// <summary>
        /// Ensures the file port exists, then points the printer's port at it.
        /// </summary>
        public static bool ModifyPSPrinter()
        {
            bool bRetOK = false;
            const string szTempPS = "temp.ps";
            var identity = WindowsIdentity.GetCurrent();
            // The current identity is impersonated for the PrintUI call and undone before
            // returning.
            WindowsImpersonationContext impersonatedUser = identity.Impersonate();

            var szTempPSFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(PDFConvertNG.GetFromWinReg(), szTempPS));

            // The file port has to exist before the printer can be moved onto it.
            AddPostScriptPort();

            // /Xs sets a printer setting; here the PortName of the named printer becomes the
            // temp.ps file path.
            var strCmdLine = "/Xs /q /n \"CYVETO PS Printer\" PortName \"" + szTempPSFilePath + "\"";

            PrintUIEntryW(
                IntPtr.Zero,  // hwnd              // handle to parent window
                IntPtr.Zero,  // hinst             // handle to instance of module
                strCmdLine,
                0);           // nCmdShow          // show state of window


            // Check if last action was successfull 

            if (LastActionWasSuccess)
            {
                bRetOK = true;
            }
            impersonatedUser.Undo();

            return bRetOK;
        }

        /// <summary>
        /// Installs the PostScript printer on the temp.ps file port, using a driver model chosen
        /// from client parameters by Windows version.
        /// </summary>
        public static bool AddPSPrinter()
        {
            bool bRetOK = false;

            const string szTempPS = "temp.ps";
            var identity = WindowsIdentity.GetCurrent();
            // The current identity is impersonated for the PrintUI call and undone before
            // returning.
            WindowsImpersonationContext impersonatedUser = identity.Impersonate();

            var szTempPSFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(PDFConvertNG.GetFromWinReg(), szTempPS));

            CYVETO.LanbeVan.SpisovaSluzba.cParamClient current = new CYVETO.LanbeVan.SpisovaSluzba.cParamClient(CYVETO.CYVETOFramework.Session.Current.ID);
            current = (CYVETO.LanbeVan.SpisovaSluzba.cParamClient)current.ClientLoad(null);
            var winxp = "\"" + current.Windows2000PS + "\"";
            var win2k = "\"" + current.WinXPPS + "\"";
            var win7 = "\"" + current.Win7PS + "\"";
            string driverModel = null;
            // The driver model is chosen by the Windows version string. For versions not listed,
            // driverModel stays null and the /m argument is empty.
            switch (PDFConvertNG.GetOSInfo())
            {
                case "XP":
                    driverModel = win2k;
                    break;
                case "2000":
                    driverModel = winxp;
                    break;
                case "Vista":
                case "7":
                    driverModel = win7;
                    break;
            }
            // Create printer port first (only if not already created)
            AddPostScriptPort();

            // /if installs from ntprint.inf, /r sets the port to the temp.ps file path, /b sets
            // the printer name and /m the driver model. The :WINDIR: placeholder is replaced next
            // with the Windows directory.
            var strCmdLine = "/if /f :WINDIR:\\inf\\ntprint.inf /r \"" + szTempPSFilePath + "\" /Y /q /z /b\"CYVETO PS Printer\" /m " + driverModel;
            strCmdLine = strCmdLine.Replace(":WINDIR:",
                                            Environment.GetEnvironmentVariable("windir"));
            PrintUIEntryW(
                IntPtr.Zero,  // hwnd              // handle to parent window
                IntPtr.Zero,  // hinst             // handle to instance of module
                 strCmdLine,
                0);           // nCmdShow          // show state of window


            // Check if last action was successfull
            if (LastActionWasSuccess)
            {
                bRetOK = true;
            }
            impersonatedUser.Undo();
            return bRetOK;
        }


        /// <summary>
        /// Sets the printer comment to PostScript through PrintUI.
        /// </summary>
        public static bool QueuePostScriptPrinter()
        {
            bool bRetOK = false;

            // /Xs sets the printer comment on the named printer and leaves its other settings
            // unchanged.
            const string strCmdLine = "/Xs /q /n \"CYVETO PS Printer\" comment \" PostScript \" ";

            PrintUIEntryW(
                IntPtr.Zero,  // hwnd              // handle to parent window
                IntPtr.Zero,  // hinst             // handle to instance of module
                strCmdLine,
                0);           // nCmdShow          // show state of window

            // Check if last action was successfull 

            if (LastActionWasSuccess)
            {
                bRetOK = true;
            }

            return bRetOK;
        }
    }
}
