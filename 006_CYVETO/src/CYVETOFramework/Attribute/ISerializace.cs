using System.Collections;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Objekt, který při XML serializaci v CallProcedure předává data, jež XmlSerializer nezachytí.
    /// </summary>
    public interface ISerializace
    {
        /// <summary>
        /// Vrátí data, která se předají vedle serializovaného objektu.
        /// </summary>
        ArrayList GetObjectData();

        /// <summary>
        /// Nastaví data předaná vedle serializovaného objektu.
        /// </summary>
        void SetObjectData(ArrayList data);
    }
}
