using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Vrati seznam s cudly pro podseznam filtru podle parametru.
	/// </summary>
	public delegate ISeznamSCudlySeVsemaVlastnostmaWin VratSeznamSCudlyProPodseznamParamDelegate(VratSeznamSCudlyProPodseznamParams parametry);
}
