/*
 * Serializable result of a save that carries a success flag and the saved object's ID.
 * Constructing it with no arguments reports false and null.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    [System.Serializable]
    public class NH_ulozObjektBezRefreshATryCatch
    {
        public NH_ulozObjektBezRefreshATryCatch(bool success = false, string savedObject_ID = null)
        {
            this.Success = success;
            this.SavedObject_ID = savedObject_ID;
        }

        public bool Success
        {
            get;
            set;
        }

        public string SavedObject_ID
        {
            get;
            set;
        }
    }    
}
