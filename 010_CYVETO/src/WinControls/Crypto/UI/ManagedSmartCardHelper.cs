/*
 * Declares PC/SC entry points of winscard.dll and the SCARD_READERSTATE layout needed to call them
 * from managed code. Each function returns the PC/SC status code, where 0 means success. Context
 * and card handles are passed as uint.
 */
using System;
using System.Runtime.InteropServices;

namespace CYVETO.WinControls.Crypto.UI
{
	/// <summary>
	/// Volani PC/SC (winscard.dll) pro SmartCardAPIRev2; handly kontextu a karty jsou uint.
	/// </summary>
	public class ManagedSmartCardHelper
	{
		/// <summary>
		/// Stav jedne ctecky pro SCardGetStatusChange (SCARD_READERSTATE).
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct SCard_ReaderState
		{
			public string m_szReader;
			public IntPtr m_pvUserData;
			public uint m_dwCurrentState;
			public uint m_dwEventState;
			public uint m_cbAtr;
			/// <summary>
			/// Marshalled as exactly 36 inline bytes, matching the fixed ATR buffer of the native
			/// structure.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
			public byte[] m_rgbAtr;
		}

		/// <summary>
		/// phContext points to memory the caller provides, and the new context handle is written
		/// there.
		/// </summary>
		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardEstablishContext(uint dwScope, IntPtr pvReserved1, IntPtr pvReserved2, IntPtr phContext);

		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardReleaseContext(uint hContext);

		/// <summary>
		/// Following the PC/SC pattern, a zero mszReaders asks only for the needed length in
		/// pcchReaders. The names come back as a double-null-terminated ANSI list.
		/// </summary>
		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardListReaders(uint hContext, string mszGroups, IntPtr mszReaders, out uint pcchReaders);

		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardConnect(uint hContext, string szReader, uint dwShareMode, uint dwPreferredProtocols, IntPtr phCard, IntPtr pdwActiveProtocol);

		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardDisconnect(uint hCard, uint dwDisposition);

		/// <summary>
		/// [In, Out] copies the array back, so after the call each entry's m_dwEventState holds the
		/// new reader state.
		/// </summary>
		[DllImport("winscard.dll", CharSet = CharSet.Ansi)]
		public static extern int SCardGetStatusChange(uint hContext, uint dwTimeout, [In, Out] SCard_ReaderState[] rgReaderStates, uint cReaders);
	}
}
