/*
 * Holds a session identifier together with two transaction records, one labelled last and one
 * labelled longest, and can build a new instance holding clones of both records.
 */
using System;

namespace CYVETO.CYVETOFramework.CYVETODataProviders.Utils
{
    [Serializable]
    public class CYVETOTransactionInfo_LastLongestPair
    {
        public CYVETOTransactionInfo_LastLongestPair()  {}

        public CYVETOTransactionInfo_LastLongestPair(
            DBGuid sessionId,
            CYVETOTransactionInfo lastTransaction,
            CYVETOTransactionInfo longestTransaction)
        {
            this.SessionId = sessionId; 
            this.LastTransaction = lastTransaction;
            this.LongestTransaction = longestTransaction;
        }

        /// <summary>
        /// Both transaction properties must be non-null, since each one's Clone is called;
        /// SessionId is passed to the new instance as it stands, not cloned.
        /// </summary>
        public CYVETOTransactionInfo_LastLongestPair Clone()
        {
            return new CYVETOTransactionInfo_LastLongestPair(
                this.SessionId,
                this.LastTransaction.Clone(),
                this.LongestTransaction.Clone());
        }

        public DBGuid SessionId{get;set;}
        public CYVETOTransactionInfo LastTransaction { get; set; }
        public CYVETOTransactionInfo LongestTransaction { get; set; }
    }
}
