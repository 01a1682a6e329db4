namespace CYVETO.CYVETONineRays
{
    using System;
    using CYVETO.CYVETOFramework;

    /// <summary>
    /// Datum bez času; převádí se z DBDateTime (čas se odřízne) a zpět na DBDateTime.
    /// Nedefinovaná hodnota zůstává nedefinovaná.
    /// </summary>
    [Serializable]
    public struct DBDate
    {
        private DBDateTime hodnota;

        public bool IsNull
        {
            get { return this.hodnota.IsNull; }
        }

        public static explicit operator DBDate(DBDateTime x)
        {
            DBDate d = new DBDate();
            d.hodnota = x.IsNull ? DBDateTime.Null : (DBDateTime)x.ToDateTime().Date;
            return d;
        }

        public static implicit operator DBDateTime(DBDate x)
        {
            return x.hodnota;
        }

        public override string ToString()
        {
            return this.hodnota.IsNull ? null : this.hodnota.ToDateTime().ToString("d");
        }
    }
}
