namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Funkce, která pro session vrátí hodnotu (OnlyOnceSetterS, OnlyOnceSetterC).
    /// </summary>
    public delegate R functionDelegate<R>(DBGuid sessionId);
}
