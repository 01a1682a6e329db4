namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Strom agendy (AgendaTreeBase) se všemi vlastnostmi: strom pro agendu a seznam pro menu.
    /// Implementuje jej strom, který vrací CYVETOAplication.TreeViewProAgendu.
    /// </summary>
    public interface ITreeViewSeVsemaVlastnostma : CYVETO.Prizpusobeni.ITreeViewProAgendu, CYVETO.WinControls.Interfaces.ISeznamProMenu
    {
    }
}
