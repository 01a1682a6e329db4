using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Vrati seznam s cudly pro podseznam filtru podle jeho UID.
	/// </summary>
	public delegate ISeznamSCudlySeVsemaVlastnostmaWin VratSeznamSCudlyProPodseznam(string uidProPodseznam);
}
