/*
 * Masked text boxes. IsTextBoxMask adds a replaceable error message and a decimal view of the
 * numeric value. txtEvidencniCisloEDS uses a mask of a three-character part, a six-character part,
 * "-" and "$$$$". The Kapitola and FunkceStatu setters write the two leading parts into the mask,
 * and the Text property joins them with the typed text. IsValid requires both parts to be filled.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Textbox s maskou, dpoluuje definici chybové hlášky.
	/// </summary>
	public class IsTextBoxMask : AvTextBoxMask, IErrorMessage
	{
		String errorMessage = "Špatně či neúplně vyplněno.";

		public IsTextBoxMask()
			: base()
		{

		}

		[DefaultValue("Špatně či neúplně vyplněno.")]
		public override String ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get
			{
				return this.errorMessage;
			}
		}
		public void SetErrorMessageToolTipNadVykricnikemProNevyplneny(String text)
		{
			this.errorMessage = text;
		}

		/// <summary>
		/// Číselná hodnota pole s číselnou maskou (např. '%#18,9kl ').
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public decimal Hodnota
		{
			get
			{
				return (decimal)this.CiselnaHodnota;
			}
			set
			{
				this.CiselnaHodnota = (double)value;
			}
		}

	}

	public class txtEvidencniCisloEDS : IsTextBoxMask
	{
		const string maskaCislaBezTypuVydaje = "$$$$";
		const string maskaOdelovac = "-";
		const string maskaKapitola = "KKK";
		const string maskaFunkceStatu = "TTTTTT";

		/// <summary>
		/// Four '1' characters, one for each '$' of the number part, used in MaskBit.
		/// </summary>
		string maskaBit = "".PadRight(maskaCislaBezTypuVydaje.Length, '1');

		public txtEvidencniCisloEDS()
		{
			InitializeComponent();

			this.Width = 110;
			this.Mask = maskaKapitola + maskaFunkceStatu + maskaOdelovac + maskaCislaBezTypuVydaje;
			this.MaskBit = maskaKapitola + maskaFunkceStatu + maskaOdelovac + maskaBit;
			base.Text = "---------";
		}

		#region kód tvořený návrhářem Windows Forms

		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		public override string Text
		{
			get
			{
				// The prefix is the mask without "-" and the four-character tail: "KKKTTTTTT" with
				// the initial mask, and the real part values once they are set.
				return this.Mask.Substring(0, this.Mask.Length - maskaCislaBezTypuVydaje.Length - maskaOdelovac.Length) + (String.IsNullOrEmpty(base.Text) ? "" : base.Text);
			}
			set
			{
				// Example: "312123456ABCD" stores "ABCD" as base.Text, then sets Kapitola "312"
				// and FunkceStatu "123456", whose setters keep base.Text across the mask change.
				// Exactly nine characters set only the prefix, and fewer change nothing.
				if (value.Length > 9)
					base.Text = value.Substring(9, value.Length - 9);
				if (value.Length > 8)
				{
					this.Kapitola = value.Substring(0, 3);
					this.FunkceStatu = value.Substring(3, 6);
				}
			}
		}

		/// <summary>
		/// Vynulluje pouze pravou částdu čísla
		/// </summary>
		public void VynulujCislo()
		{
			string neVynulovat = "";
			// Keeps the nine-character prefix, clears the typed part and assigns the prefix back.
			// At length nine this re-applies both parts and leaves base.Text empty.
			neVynulovat = Text.Substring(0, (maskaKapitola + maskaFunkceStatu).Length);
			base.Text = "";
			this.Text = neVynulovat;
		}

		public string Kapitola
		{
			set
			{
				string tmp = base.Text;
				base.Mask = value + base.Mask.Substring(maskaKapitola.Length, base.Mask.Length - maskaKapitola.Length);
				base.Text = tmp;
			}
		}

		public string FunkceStatu
		{
			set
			{
				value = value.Replace(" ", "");
				string tmp = base.Text;
				// Everything after the first three mask characters is rebuilt, giving prefix, the
				// value without spaces, "-" and "$$$$".
				base.Mask = base.Mask.Substring(0, maskaKapitola.Length) + value + maskaOdelovac + maskaCislaBezTypuVydaje;
				base.Text = tmp;
			}
		}

		public override bool IsValid()
		{
			// The first three mask characters must differ from "KKK", and the middle part (mask
			// length minus eight) must differ from "TTTTTT", ignoring case. Only then does the
			// base check decide.
			if (String.Compare(base.Mask.Substring(0, maskaKapitola.Length), maskaKapitola, true) != 0 &&
			  String.Compare(base.Mask.Substring(maskaKapitola.Length,
			  base.Mask.Length - (maskaOdelovac + maskaCislaBezTypuVydaje + maskaKapitola).Length),
				 maskaFunkceStatu, true) != 0)
			{
				return base.IsValid();
			}
			return false;
		}
	}

	/// <summary>
	/// Годное входное поле для ввода даты через клавиатуру.
	/// </summary>
	public class IsTextBoxDatum : AvTextBoxDatum
	{
		public IsTextBoxDatum()
			: base()
		{
		}
	}

}
