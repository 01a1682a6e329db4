// Stand-in for the TWAIN scanner library (CYVETO.WinControls.TwainLib.Twain over twain_32.dll) and its GDI+
// image saving helper (CYVETO.WinControls.GdiPlusLib.Gdip), written from the callers in
// 010 .../Utils/frmScanner.cs. No scanner can be reached here: no source can be selected, acquiring fails with a message, no
// message belongs to a source and no pictures are transferred.
using System;
using System.Collections;
using System.Windows.Forms;

namespace CYVETO.WinControls.TwainLib
{
	public enum TwainCommand
	{
		Not = -1,
		Null = 0,
		TransferReady = 1,
		CloseRequest = 2,
		CloseOk = 3,
		DeviceEvent = 4
	}

	public class Twain
	{
		/// <summary>
		/// Binds the library to the window that receives the scanner's messages.
		/// </summary>
		public void Init(IntPtr hwndp)
		{
		}

		/// <summary>
		/// Lets the user choose a scanner; none is available, so nothing is selected.
		/// </summary>
		public bool Select()
		{
			return false;
		}

		public void Acquire()
		{
			throw new NotSupportedException("Není dostupný žádný skener (TWAIN).");
		}

		/// <summary>
		/// No window message belongs to a scanner source.
		/// </summary>
		public TwainCommand PassMessage(ref Message m)
		{
			return TwainCommand.Not;
		}

		public ArrayList TransferPictures()
		{
			return new ArrayList();
		}

		public void CloseSrc()
		{
		}

		public void Finish()
		{
		}
	}
}

namespace CYVETO.WinControls.GdiPlusLib
{
	public static class Gdip
	{
		/// <summary>
		/// Saves a device-independent bitmap after asking for the file name; no picture can come from a scanner.
		/// </summary>
		public static bool SaveDIBAs(string picname, IntPtr bminfo, IntPtr pixdat)
		{
			return false;
		}

		public static bool Save(string fileName, IntPtr bminfo, IntPtr pixdat)
		{
			return false;
		}
	}
}
