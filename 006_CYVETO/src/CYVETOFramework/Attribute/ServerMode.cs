/*
 * Lists the modes that ServerSideAttribute stores and returns through Mode; members take implicit
 * values from 0 in declaration order, so inserting or reordering members changes their numbers.
 */
namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Režim, ve kterém třída označená ServerSideAttribute běží na aplikačním serveru.
    /// </summary>
    public enum ServerMode
    {
        Server,
        ServerOnly,
        /// <summary>
        /// Differs from ServerOnly only in letter case, yet is a separate member with value 2, so
        /// the two never compare equal.
        /// </summary>
        serverOnly,
        OnServer,
        RunOnServer,
        AlwaysServer,
        Always,
        Both,
        Singl,
        SinglAlways,
        SinglMode,
        ServerSingl,
        Singleton,
        once,
        MultipleCall,
        Session,
        LoadOnStartUp,
        Launch,
        StateServerAttribute,
        Strict,
        Sys,
        Minimize,
        Disabled,
        Cil,
        Artemon,
        ExchangeServer,
        Pc_HTTP,
        NEEADRESNE
    }
}
