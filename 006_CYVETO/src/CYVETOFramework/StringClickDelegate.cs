namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Raised when an item identified by a uid is clicked.
    /// </summary>
    public delegate void StringClickDelegate(string uid);
}
