using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Barvy vzhledu aplikace. Barvy přechodu se odvozují od GradientBaseColor, kterou si uživatel může
	/// změnit (AvMainMdiContainer\XPStyleGradientColor).
	/// </summary>
	public static class AvStyle
	{
		private static Color gradientBaseColor = GradientDefaultColor;

		/// <summary>
		/// Výchozí základní barva přechodu.
		/// </summary>
		public static Color GradientDefaultColor
		{
			get { return Color.FromArgb(122, 150, 223); }
		}

		/// <summary>
		/// Základní barva přechodu.
		/// </summary>
		public static Color GradientBaseColor
		{
			get { return gradientBaseColor; }
			set { gradientBaseColor = value; }
		}

		/// <summary>
		/// Tmavý konec přechodu (základní barva ztmavená).
		/// </summary>
		public static Color GradientDarkColor
		{
			get { return ControlPaint.Dark(gradientBaseColor, 0.1f); }
		}

		/// <summary>
		/// Světlý konec přechodu.
		/// </summary>
		public static Color GradientLightColor
		{
			get { return ControlPaint.LightLight(gradientBaseColor); }
		}

		/// <summary>
		/// Barva mezi tmavým a světlým koncem.
		/// </summary>
		public static Color GradientMidleColor
		{
			get { return ControlPaint.Light(gradientBaseColor, 0.5f); }
		}

		/// <summary>
		/// Barva nadpisu nad agendou.
		/// </summary>
		public static Color NadpisNadAgendouColor
		{
			get { return GradientDarkColor; }
		}

		/// <summary>
		/// Barva, kterou se označuje probíhající načítání dat.
		/// </summary>
		public static Color ProbihaNacitaniDatColor
		{
			get { return Color.OrangeRed; }
		}

		/// <summary>
		/// Barva zvýrazněné editační plochy.
		/// </summary>
		public static Color Zvyraznit
		{
			get { return Color.LightYellow; }
		}
	}
}
