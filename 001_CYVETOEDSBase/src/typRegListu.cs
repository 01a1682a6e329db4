/*
 * Enumerates seven values; the three smazat values mirror registracniList, rozhodnuti and
 * protokolVyhodnoceni.
 */
namespace CYVETO.EDS.Base
{
    public enum typRegListu
    {
        evidencniList,
        registracniList,
        rozhodnuti,
        protokolVyhodnoceni,
        smazatRegistracniList,
        smazatRozhodnuti,
        smazatProtokolVyhodnoceni
    }    
}
