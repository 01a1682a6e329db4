/*
 * Form that acquires images from a TWAIN scanner. SelectScanner must run first, because it
 * initialises TWAIN with this form's window handle. ScanDocument registers the form as an
 * application message filter and starts the acquisition. From then on, every window message goes
 * through PreFilterMessage to twain.PassMessage until a close or transfer command removes the
 * filter and closes the source. Each transferred DIB handle is locked, its pixel start is
 * computed, and it is saved either through a save dialog or to a file, then unlocked and freed.
 * Closing the form also removes the filter and closes the source.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Utils
{
	public class frmScanner : CYVETO.WinControls.BasicForms.frmUlozAPridej, System.Windows.Forms.IMessageFilter
	{
		
		CYVETO.CYVETOFramework.PraAgenda agenda;
		private System.ComponentModel.IContainer components = null;
		private CYVETO.WinControls.TwainLib.Twain twain;
		private int picnumber = 0; // number of received bitmaps
		/// <summary>
		/// Chooses the save path: true uses Gdip.SaveDIBAs with a dialog, false writes a jpg file
		/// directly.
		/// </summary>
		private bool showDialog;  // scann show dialog

		/// <summary>
		/// True while the message filter is registered, so it is added only once and removed only
		/// when present.
		/// </summary>
		private bool msgfilter = false;
		private BITMAPINFOHEADER bmi;
		private Rectangle bmprect;
		private IntPtr dibhand = IntPtr.Zero;
		private IntPtr bmpptr = IntPtr.Zero;
		private IntPtr pixptr = IntPtr.Zero;


		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		internal static extern int SetDIBitsToDevice(IntPtr hdc, int xdst, int ydst,
			int width, int height, int xsrc, int ysrc, int start, int lines,
			IntPtr bitsptr, IntPtr bmiptr, int color);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		internal static extern IntPtr GlobalLock(IntPtr handle);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		internal static extern IntPtr GlobalFree(IntPtr handle);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		internal static extern bool GlobalUnlock(IntPtr handle);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern void OutputDebugString(string outstr);

		/// <summary>
		/// Sequential layout of the 40-byte header at the start of a DIB. As a class it can be
		/// filled in place by PtrToStructure.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 2)]
		internal class BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		public frmScanner(CYVETO.CYVETOFramework.PraAgenda agenda, bool showDialog) : base(agenda)
		{
			this.agenda = agenda;
			this.showDialog = showDialog;
			twain = new CYVETO.WinControls.TwainLib.Twain();
			InitializeComponent();
			
			this.btnUloz.ItemUloz.Click+=new EventHandler(btnUloz_Click);
			this.ClosingForm+=new System.ComponentModel.CancelEventHandler(frmScanner_ClosingForm);
		}

		private void frmScanner_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
		{
			endingScan();
			twain.CloseSrc();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				twain.Finish();
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.DolniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnUloz
			// 
			this.btnUloz.Location = new System.Drawing.Point(90, 9);
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(215, 9);
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 116);
			this.DolniPanel.Size = new System.Drawing.Size(380, 40);
			this.DolniPanel.TabIndex = 1;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Size = new System.Drawing.Size(380, 116);
			this.HorniPanel.TabIndex = 0;
			// 
			// frmDruhSmluv
			// 
			this.Name = "frmDruhSmluv";
			this.Size = new System.Drawing.Size(380, 156);
			this.DolniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		//************ Select the Source ************	
		public bool SelectScanner()
		{
			twain.Init(this.Handle);
			bool ret = twain.Select();
			return ret;
		}

		//************ Scann Document ************
		public bool ScanDocument()
		{
			bool ret = false;

			if(!msgfilter)
			{
				msgfilter = true;
				Application.AddMessageFilter(this);
			}
			twain.Acquire();
			return ret;
		}
		
		private void btnUloz_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		///  Implements a process whenever a windows message is received.
		/// </summary>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			// TwainCommand.Not means the message is not a TWAIN message; returning false lets
			// normal dispatch continue.
			CYVETO.WinControls.TwainLib.TwainCommand res = twain.PassMessage(ref m);
			if(res == CYVETO.WinControls.TwainLib.TwainCommand.Not)
				return false;

			switch (res)
			{
				case CYVETO.WinControls.TwainLib.TwainCommand.CloseRequest:
				{
					endingScan();
					twain.CloseSrc();
					break;
				}

				case CYVETO.WinControls.TwainLib.TwainCommand.CloseOk:
				{
					endingScan();
					twain.CloseSrc();
					break;
				}

				case CYVETO.WinControls.TwainLib.TwainCommand.DeviceEvent:
				{
					break;
				}

				case CYVETO.WinControls.TwainLib.TwainCommand.TransferReady:
				{	
					// The filter is removed and the source closed right after transfer. Each
					// handle in pics is global memory that must be locked before reading and freed
					// afterwards.
					ArrayList pics = twain.TransferPictures();
					endingScan();
					twain.CloseSrc();

					picnumber++;
							
					for(int i = 0; i < pics.Count; ++i)
					{
						IntPtr bi = (IntPtr) pics[i];
						dibhand = bi;
						bmpptr = GlobalLock(dibhand);
						pixptr = getPixelInfo(bmpptr);

						if(showDialog)
						{
							CYVETO.WinControls.GdiPlusLib.Gdip.SaveDIBAs("AAAScann" + i.ToString(), bmpptr, pixptr);
						}
						else
						{
							CYVETO.WinControls.GdiPlusLib.Gdip.Save("C:\\Scan\\00_" + Guid.NewGuid().ToString() + ".jpg", bmpptr , pixptr);
						}

						GlobalUnlock(dibhand);
						GlobalFree(dibhand);

						this.Thisform.Close();
	
					}
					break;
				}
			}
 
			// Returning true consumes every TWAIN message here, so it never reaches the form.
			return true;
		}

		private void endingScan()
		{
			if(msgfilter)
			{
				Application.RemoveMessageFilter(this);
				msgfilter = false;
			}
		}

		/// <summary>
		/// Reads the header and returns the address where the pixel bits begin: header size plus 4
		/// bytes per palette entry.
		/// </summary>
		private IntPtr getPixelInfo(IntPtr bmpptr)
		{
			bmi = new BITMAPINFOHEADER();
			System.Runtime.InteropServices.Marshal.PtrToStructure(bmpptr , bmi);

			// Save the picture size
			bmprect.X = bmprect.Y = 0;
			bmprect.Width = bmi.biWidth;
			bmprect.Height = bmi.biHeight;
			// In some cases the image size in the header is set to zero,
			// which seems to confuse .NET, we calculate it manually in that case.
			if (bmi.biSizeImage == 0)
			{
				// Rows are padded to 4-byte boundaries. For width 101 at 24 bits, (2424+31) & ~31
				// = 2432 bits, which is 304 bytes per row, multiplied by biHeight.
				bmi.biSizeImage = (((bmi.biWidth * bmi.biBitCount + 31) & ~31) >> 3) * bmi.biHeight;
			}
			// Get the number of used colors.
			int clrUsed = bmi.biClrUsed;
			// With no count given, images of 8 bits or less have a full palette of 2^bits entries.
			// For example, 8 bits gives 256 entries, so the pixels start 40 + 1024 = 1064 bytes
			// into the block.
			if (clrUsed == 0 && bmi.biBitCount <= 8)
			{
				// This number is the number of palette's entries, equal to 2^bitcount.
				clrUsed = 1<<bmi.biBitCount;
			}

			clrUsed = (clrUsed * 4) + bmi.biSize + (int) bmpptr;
 
			return (IntPtr) clrUsed;
		}
	}
}
