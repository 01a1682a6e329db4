// Stand-in for the Windows printing support types (PRINTER_DEFAULTS of the print spooler API):
// the structure passed by reference to OpenPrinter in winspool.drv.
using System;
using System.Runtime.InteropServices;

namespace CYVETO.Text.PrinterSupport
{
	/// <summary>
	/// Výchozí hodnoty pro otevření tiskárny nebo monitoru portů (OpenPrinter).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PrinterDefaults
	{
		// Datový typ a DEVMODE se nenastavují (zůstávají nulové), struktura je jen kvůli pořadí polí.
		private IntPtr pDatatype;
		private IntPtr pDevMode;

		/// <summary>
		/// Požadovaný přístup
		/// </summary>
		public SharedClasses.DokumentyElo.PrinterAccess DesiredAccess;
	}
}
