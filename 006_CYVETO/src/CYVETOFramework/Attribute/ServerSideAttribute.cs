using System;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Označuje třídu, jejíž metody se volají na aplikačním serveru (přes CallProcedure).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class ServerSideAttribute : System.Attribute
    {
        private ServerMode mode;

        public ServerSideAttribute(ServerMode mode)
        {
            this.mode = mode;
        }

        /// <summary>
        /// Režim běhu třídy na serveru.
        /// </summary>
        public ServerMode Mode
        {
            get { return mode; }
        }
    }
}
