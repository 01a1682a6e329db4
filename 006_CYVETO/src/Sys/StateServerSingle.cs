/*
 * Exposes one server-side singleton method, VymazStateServer, which clears the state server's
 * tables by handing the whole job to innerStateServerSingl_Proxy.DeletAllTables.
 */
using CYVETO.CYVETOFramework;
using System.Security.Permissions;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Exceptions;
using System.Security.Cryptography;

namespace CYVETO.Sys
{
    [ServerSide(ServerMode.ServerSingl)]
    class StateServerSingle : cBaseForSingl
    {

        /// <summary>
        /// smazani tabulek stateserveru
        /// </summary>
        [MethodSingl]
        public void VymazStateServer()
        {
            innerStateServerSingl_Proxy.DeletAllTables();
        }

    }
}
