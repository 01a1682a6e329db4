using System;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework
{
    //================================================================================================
    /// <summary>
    /// Třída pro tvorbu a práci s kolekcí změn v historii (SmallHistoricItems).
    /// Každá položka reprezentuje jednu zmanu znaku na objektu (Property).
    /// </summary>
    [Serializable()]
    public class SmallHistoricItemCollection
    {
        #region Membrane zone

        /// <summary>
        /// Stays null until the first AddItem and goes back to null on Clear, so callers of Items
        /// must handle null as well as an empty array.
        /// </summary>
        private SmallHistoricItem[] items;

        #endregion



        #region construktor

        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Kostruktor.
        /// </summary>
        public SmallHistoricItemCollection()
        {
        }
        //------------------------------------------------------------------------------------------------
        #endregion



        #region Procedure zone

        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Přidání položky(změny znaku) do kolekce.
        /// </summary>
        /// <param name="newItem">
        /// Přidávaná položka (změna znaku).
        /// </param>
        public void AddItem(SmallHistoricItem newItem)
        {
            // Each add copies into an array one longer, so building n items costs O(n²) copies;
            // the array reference handed out earlier by Items is not changed.
            SmallHistoricItem[] newitems;
            if (Items == null)
            {
                newitems = new SmallHistoricItem[1];
            }
            else
            {
                newitems = new SmallHistoricItem[Items.Length + 1];
                Items.CopyTo(newitems, 0);
            }
            newitems[newitems.Length - 1] = newItem;

            // The field is swapped only after the new array is filled, so Items never shows an
            // array with an empty last slot.
            items = newitems;
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Smazání všech položek v kolekci.
        /// </summary>
        public void Clear()
        {
            items = null;
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Smazání položky dle jména znaku.
        /// </summary>
        public void RemoveItem(string propertyName)
        {
            // Each match calls RemoveItem(item), which replaces the field; the loop keeps walking
            // the array it captured at the start, so several matches on the same property are all
            // removed.
            if (Items != null)
            {
                foreach (SmallHistoricItem item in Items)
                {
                    if (item.Property == propertyName)
                    {
                        RemoveItem(item);
                    }
                }
            }
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Smazání daného prvku z kolekce.
        /// </summary>
        public void RemoveItem(SmallHistoricItem Item)
        {
            if (Items != null && Items.Length > 0)
            {
                // Sized for removing exactly one element; when the item occurs more than once, the
                // tail stays null, because the bounds check below drops overflowing copies.
                SmallHistoricItem[] newItems = new SmallHistoricItem[Items.Length - 1];
                int itemsDeleted = 0;   // Zde budeme počítat kolik se jich vlastně skutečně odstranilo
                for (int i = 0; i < Items.Length; i++)
                {
                    // Reference comparison, so an equal but distinct instance is not removed.
                    if (Items[i] == Item)
                    {
                        itemsDeleted++;
                    }
                    else if (i - itemsDeleted < newItems.Length)
                    {
                        newItems[i - itemsDeleted] = Items[i];
                    }
                }
                // Pokud se někdo našel a smazal, nahradi se pole položek novým
                if (itemsDeleted > 0)
                {
                    items = newItems;
                }
            }
        }
        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Setřídění kolekce položek podle data.
        /// </summary>
        public void SeradChronologicky()
        {
            // Relies on SmallHistoricItem implementing IComparable; with an empty collection Items
            // is null and there is nothing to sort.
            if (Items != null)
            {
                Array.Sort(Items);
            }
        }
        //------------------------------------------------------------------------------------------------
        #endregion



        #region Property zone

        //------------------------------------------------------------------------------------------------
        /// <summary>
        /// Vrátí všechny položky z kolekce jako pole.
        /// </summary>
        public SmallHistoricItem[] Items
        {
            get
            {
                return this.items;
            }
        }
        //------------------------------------------------------------------------------------------------
        #endregion

    }
    //================================================================================================
}
