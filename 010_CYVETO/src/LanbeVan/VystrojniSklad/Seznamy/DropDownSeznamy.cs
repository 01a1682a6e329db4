/*
 * Defines fixed code lists for drop-down pickers: each class derives from DropDownSeznam and, in
 * its constructor, replaces Items with an array of one-letter codes paired with Czech labels, in
 * the order given. Letters are only meaningful within their own list: P is labelled Příjem in one
 * class and Pánský in another.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.VystrojniSklad.Seznamy
{
    /// <summary>
    /// Ciselnik Druhu doklad(P - Prijem, V - Vydej, O - Oprava).
    /// </summary>
    public class cVsDruhDokladu_Charakter : DropDownSeznam
    {
        public cVsDruhDokladu_Charakter()
        {
            this.Items = new DropDownSeznam.DDItem[]
            {
                new DDItem("P", "Příjem"),
                new DDItem("V", "Výdej"),
                new DDItem("O", "Oprava")
            };
        }
    }

    public class cVsPolozka_Typ : DropDownSeznam
    {
        public cVsPolozka_Typ()
        {
            this.Items = new DropDownSeznam.DDItem[]
                {
                new DDItem("P", "Pánský"),
                new DDItem("D", "Dámský"),
                new DDItem("U", "Universální"),
                };
        }
    }

    public class cVsVydejka_Odber : DropDownSeznam
    {
        public cVsVydejka_Odber()
        {
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("P", "Placeně"),
            new DDItem("Z", "Zdarma")};
        }
    }

    /// <summary>
    /// Yes/no is kept as the letters A and N rather than a bool.
    /// </summary>
    public class cVsHodnost_True : DropDownSeznam
    {
        public cVsHodnost_True()
        {
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("A", "Ano"),
            new DDItem("N", "Ne")};
        }
    }

    public class cVsPohlavi_Typ : DropDownSeznam
    {
        public cVsPohlavi_Typ()
        {
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("M", "Muž"),
            new DDItem("Z", "Žena")};
        }
    }

    public class cVsCharakter_Druh : DropDownSeznam
    {
        public cVsCharakter_Druh()
        {
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("P", "Příjemka"), 
            new DDItem("V", "Výdejka"),
            new DDItem("O", "Opravný doklad")};
        }
    }

    /// <summary>
    /// Adds V and D to the yes/no pair, so code reading this list has four values to handle, not
    /// two.
    /// </summary>
    public class cVsCharakter_PPV : DropDownSeznam
    {
        public cVsCharakter_PPV()
        {
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("A", "Ano"),
            new DDItem("N", "Ne"),
            new DDItem("V", "Vše"),
            new DDItem("D", "Aktivní")};
        }
    }

    public class cVsDoklady_Typ : DropDownSeznam
    {
        public cVsDoklady_Typ()
        {
            // Here X stands for the Vše entry, while cVsCharakter_PPV gives Vše the letter V,
            // which this list uses for Předběžné.
            this.Items = new DropDownSeznam.DDItem[]{
            new DDItem("X", "Vše"),
            new DDItem("V", "Předběžné"),
            new DDItem("S", "Bez předběžných")};
        }
    }
}
