/*
 * Declares an empty server-side class, loaded at startup, that adds no members to cBaseForSingl.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Base
{
    [ServerSide(CYVETOFramework.Attribute.ServerMode.LoadOnStartUp)]
    public class cIsprofinCommunicationSingle : cBaseForSingl
    {
    }
}
