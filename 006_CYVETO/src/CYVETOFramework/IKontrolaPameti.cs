namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Označuje formuláře a controly, jejichž uvolňování z paměti sleduje KontrolaPameti.
    /// </summary>
    public interface IKontrolaPameti
    {
    }
}
