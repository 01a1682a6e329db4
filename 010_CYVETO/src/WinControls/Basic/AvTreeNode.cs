using System.Windows.Forms;
using System.Data;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// AV verze TreeNode
    /// </summary>
    public class AvTreeNode : TreeNode
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="uid">Identifikator</param>
        public AvTreeNode(string uid)
        {
            // The ID is set once here and is used for matching and hashing; changing it later
            // breaks lookups in the tree.
            ID = uid;
        }
        private string id;
        /// <summary>
        /// identifikator nodu
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// This is the same DataRow instance as in the source table, so edits to the table show
        /// through it.
        /// </summary>
        private DataRow nodeDataRow;
        /// <summary>
        /// Datový řádek, ze kterého pochází text v nodu
        /// </summary>
        public DataRow NodeDataRow
        {
            get
            {
                return nodeDataRow;
            }
            set
            {
                nodeDataRow = value;
            }
        }
    }
}
