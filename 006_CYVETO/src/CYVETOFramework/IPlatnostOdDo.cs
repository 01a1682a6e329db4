namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt s platností od-do, kterou přebírají podřízené a závislé záznamy (SmallBaseObjectUtils).
    /// </summary>
    public interface IPlatnostOdDo
    {
        string ID { get; }
        DBGuid SessionId { get; }
        string SQLObjectName { get; }
        DBDateTime PlatnostOd { get; set; }
        DBDateTime PlatnostDo { get; set; }
    }
}
