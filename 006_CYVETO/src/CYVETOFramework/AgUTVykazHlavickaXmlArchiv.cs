/*
 * Declares two enumerations nested in one class. The first names five kinds of statement with
 * fixed values 0 to 4. The second lists statement numbers.
 */
namespace CYVETO.CYVETOFramework
{
    public class AgUTVykazHlavickaXmlArchiv
    {
        public enum Vykaz
        {
            Rozvaha = 0,
            VykazZiskuZtraty = 1,
            Priloha = 2,
            OperativniUcZaznam = 3,
            PenezniTok = 4
        }

        public enum VykazCislo
        {
            /// <summary>
            /// These members take implicit values from 0 in declaration order, so inserting or
            /// reordering members changes their numeric values.
            /// </summary>
            UT40, UT44, UT54_A1_A3, UT54_A4, UT54_A5, UT54_A6_A9, UT54_A10, UT54_B1_B4_C1_C6, UT54_D1_D8, UT54_E1_E4, UT54_F, UT54_G_H, UT54_Paragraf46,
            UT55_SoupisPohledavek, UT55_SoupisZavazku, UT55_DisponibilniMajetek, UT55_PenezniProstredky, UT55_SoupisPodminenychPohledavek, UT55_SoupisPodminenychZavazku,
            UT56
        }
    }
}
