/*
 * Adds a lock check in front of deletion and of FillEmpty. The check runs only when the parent id
 * NadObjekt_id is set and VypnoutZamek is false. It asks cZamekProgram.JeZamceno with that id and
 * the session id, and any non-empty text it returns is thrown as the exception message, which
 * stops the operation. FillEmptyObejdeTe reaches the base FillEmpty without this check.
 */
using System;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Program
{
    [Serializable()]
    public class cIsprofinZamekCommunication : cIsprofinCommunication
    {
        public cIsprofinZamekCommunication(DBGuid sId)
            : base(sId)
        {
        }

        #region Vypnout zamek
        bool vypnoutZamek = false;
        public bool VypnoutZamek
        {
            get
            {
                return vypnoutZamek;
            }
            set
            {
                vypnoutZamek = value;
            }
        }

        #endregion

        /// <summary>
        /// Nemazat aktivitu, ktera je zamcena.
        /// </summary>
        /// <param name="guid">Id objektu k odstraneni.</param>
        public override void ServerDelete(string guid)
        {
            // The lock check below reads NadObjekt_id, so the object is loaded by its id before it
            // is tested.
            this.ServerLoad(guid);
            if (NadObjekt_id.IsNull == false && VypnoutZamek == false)
            {
                string res = cZamekProgram.JeZamceno(NadObjekt_id.ToString(),SessionId);
                if (res.Length > 0)
                    throw new Exception(res);
            }
            base.ServerDelete(guid);
        }

        public DataSetMain FillEmptyObejdeTe()
        {
            return base.FillEmpty();
        }

        public override DataSetMain FillEmpty()
        {
            // New objects skip the check, so filling a new object is never blocked by its parent's
            // lock.
            if (NadObjekt_id.IsNull == false && VypnoutZamek == false && this.JeToNovyObjekt == false)
            {
                string res = cZamekProgram.JeZamceno(NadObjekt_id.ToString(), SessionId);
            if (res.Length > 0)
                throw new Exception(res);
            }
            return FillEmptyObejdeTe();
        }


    }
}
