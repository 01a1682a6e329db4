namespace CYVETO.WinControls.Typography
{
	/// <summary>
	/// Označuje grid, jehož editory buněk (číselníky) se vytvářejí až při editaci.
	/// </summary>
	public interface ISupportDynamicDetailChanging
	{
	}
}
