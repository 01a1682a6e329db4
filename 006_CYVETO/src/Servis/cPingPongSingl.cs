namespace CYVETO.Servis
{
    using System;

    using CYVETO.CYVETOFramework.Attribute;
    using CYVETOFramework;

    /// <summary>
    /// Test přenosu dat mezi klientem a serverem: vrací přijaté pole bytů beze změny.
    /// </summary>
    [ServerSide(ServerMode.ServerSingl)]
    public class cPingPongSingl : cBaseForSingl
    {
        [MethodSingl]
        public byte[] AJedem(byte[] prenasenePoleBytu)
        {
            return prenasenePoleBytu;
        }
    }
}
