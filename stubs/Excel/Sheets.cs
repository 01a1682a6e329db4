// Stand-in for Microsoft.Office.Interop.Excel.Sheets (sheets of a workbook, numbered from 1).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        private readonly List<Worksheet> list = new List<Worksheet>();

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>Sheet by 1-based number.</summary>
        public object this[object index]
        {
            get { return list[System.Convert.ToInt32(index) - 1]; }
        }

        /// <summary>Adds one sheet after the given sheet (or at the end).</summary>
        public object Add(object before, object after, object count, object type)
        {
            return AddSheet(after as Worksheet);
        }

        internal Worksheet AddSheet(Worksheet after)
        {
            Worksheet ws = new Worksheet();
            ws.Name = "List" + (list.Count + 1);
            int idx = after == null ? -1 : list.IndexOf(after);
            if (idx < 0) list.Add(ws); else list.Insert(idx + 1, ws);
            return ws;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
