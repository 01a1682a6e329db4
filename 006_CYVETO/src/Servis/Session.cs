namespace CYVETO.Servis
{
    using CYVETO.CYVETOFramework;

    /// <summary>
    /// Session aplikace pod jménem CYVETO.Servis.Session; vše předává CYVETO.CYVETOFramework.Session.
    /// </summary>
    public static class Session
    {
        /// <summary>
        /// Aktuální session (CYVETO.CYVETOFramework.Session.Current).
        /// </summary>
        public static InnerSession Current
        {
            get { return CYVETO.CYVETOFramework.Session.Current; }
        }
    }
}
