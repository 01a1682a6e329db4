using System;
using System.Data;
using System.Windows.Forms;	
using CYVETO.CYVETOFramework;
using System.ComponentModel;
using System.Collections;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// CYVETO verze TreeView
    /// </summary>
    [DefaultEvent("RowChange")]
    public class AvTreeView : System.Windows.Forms.TreeView, IOdstranSiObjekty
    {
        private bool odstranSiObjektyVolano = false;

        private string idIdentifier;
        private string idText;
        private string idParentIdentifier;
        private string currentNodeID = "";
        private DataRow currentDataRow;


        /// <summary>
        /// konstruktor
        /// </summary>
        public AvTreeView()
        {
            // Every selection change goes through rowChanged, which keeps CurrentNodeID and
            // CurrentDataRow in step with the selected node.
            AfterSelect += new TreeViewEventHandler(rowChanged);
            // HideSelection is false so the selected node stays highlighted when the tree loses
            // focus.
            HideSelection = false;
        }

        /// <summary>
        /// CYVETO
        /// </summary>
        public void OdstranSiObjekty()
        {
            odstranSiObjektyVolano = true;
            currentDataRow = null;
            source = null;
        }

        /// <summary>
        /// CYVETO
        /// </summary>
        public bool OdstranSiObjektyVolano
        {
            get
            {
                return odstranSiObjektyVolano;
            }
        }

        /// <summary>
        /// najde vybrany node
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public AvTreeNode FindNode(string uid)
        {
            return this.FindNode(uid, this.Nodes);
        }

        /// <summary>
        /// najde node
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="nodes"></param>
        /// <returns></returns>
        public AvTreeNode FindNode(string uid, TreeNodeCollection nodes)
        {
            AvTreeNode retNode = null;
            // Every node in the collection must be an AvTreeNode, otherwise the cast fails. The
            // search is depth-first: children are checked before the node itself.
            foreach (AvTreeNode node in nodes)
            {
                retNode = this.FindNode(uid, node.Nodes);
                if (retNode != null)
                    break;

                // IDs are compared ignoring case, so "abc" and "ABC" find the same node.
                if (node.ID.ToUpper() == uid.ToUpper())
                {
                    retNode = node;
                    break;
                }
            }

            return retNode;
        }

        /// <summary>
        /// name columnu podle ktereho je jednoznacne ID
        /// </summary>
        public string IDIdentifier
        {
            get { return idIdentifier; }
            set { idIdentifier = value; }
        }
        /// <summary>
        /// name columnu podle kterego je zobrazen text
        /// </summary>
        public string IDText
        {
            get { return idText; }
            set { idText = value; }
        }
        /// <summary>
        /// name columnu podle ktereho se priraduji nody k parentum
        /// </summary>
        public string IDParentIdentifier
        {
            get { return idParentIdentifier; }
            set { idParentIdentifier = value; }
        }

        /// <summary>
        /// vraci datovy radek vybraneho nodu
        /// </summary>
        public DataRow CurrentDataRow
        {
            get { return currentDataRow; }
        }
        /// <summary>
        /// vraci/nastavuje jednoznacne id vybraneho nodu
        /// </summary>
        public string CurrentNodeID
        {
            get { return currentNodeID; }
            // An ID that is not in the tree is ignored and the previous selection stays.
            set
            {
                AvTreeNode node = FindNode(value);
                if (node != null)
                {
                    currentNodeID = value;
                    SelectedNode = node;
                }
            }
        }

        #region events
        /// <summary>
        /// zmena vybraneho radku
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="dr"></param>
        public delegate void EventHandlerUID(string UID, DataRow dr);
        /// <summary>
        /// event zmeny vybraneho radku
        /// </summary>
        public event EventHandlerUID RowChange;

        /// <summary>
        /// zpracovani akce pri zmene aktualniho radku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rowChanged(object sender, TreeViewEventArgs e)
        {
            AvTreeNode node = (AvTreeNode)SelectedNode;
            string key = null;
            // The cached row and ID are cleared first, so they end up null when nothing is
            // selected.
            currentDataRow = null;
            currentNodeID = null;

            if (node != null)
            {
                currentNodeID = node.ID;
                DataRow dr = node.NodeDataRow;
                // Without IDIdentifier, the handlers receive a null key together with the row.
                if (IDIdentifier != null)
                    key = dr[IDIdentifier].ToString();
                currentDataRow = dr;
            }

            if (RowChange != null)
                RowChange(key, currentDataRow);
        }
        #endregion
        #region data
        private DataTable source;


        /// <summary>
        /// nastavi datovy zdroj z DataTable
        /// </summary>
        /// <param name="SourceTable">datova tabulka</param>
        /// <param name="idColumn">column s IDckem</param>
        /// <param name="parentIDColumn">column s IDckem parenta</param>
        /// <param name="textColumn">column s textem</param>
        public void SetDataTable(DataTable SourceTable, string idColumn, string parentIDColumn, string textColumn)
        {
            this.IDIdentifier = idColumn;
            this.IDParentIdentifier = parentIDColumn;
            this.IDText = textColumn;
            // This only stores the settings; the nodes are built by RequeryFromDataSet.
            source = SourceTable;
        }
        /// <summary>
        /// vrací DataTable, která je nastavena. Pro případ, kdy chci refreshnout jen control, a ne source
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable()
        {
            return source;
        }

        private string imageIndexField,
               selectedImageIndexField,
               picture,
               selectedPicture;

        /// <summary>
        /// column pro urceni indexu obrazku u nodu
        /// </summary>
        public string ImageIndexField
        {
            get { return imageIndexField; }
            set
            {
                imageIndexField = value;
            }
        }
        /// <summary>
        /// name columnu pro urcni indexu obrazaku pri znazornen vybraneho nodu
        /// </summary>
        public string SelectedImageIndexField
        {
            get { return selectedImageIndexField; }
            set
            {
                selectedImageIndexField = value;
            }
        }
        /// <summary>
        /// obrazek pro pouziti u nodu (zadava se cesta k obrazku)
        /// </summary>
        public string Picture
        {
            get { return picture; }
            set
            {
                picture = value;
                string fileFullName = null;
                if (picture != null)
                    fileFullName = picture.IndexOf(":\\") > -1 ? picture : Enviroment.GetAppPath() + picture;
                // Every assignment replaces the whole ImageList, so images added earlier are lost.
                // A path containing ":\" is treated as absolute, otherwise it is relative to the
                // application folder.
                ImageList = new ImageList();
                if (picture != null)
                    ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(fileFullName, 32));
            }
        }
        /// <summary>
        /// obrazek pro zobrazeni vybraneho nodu (zadava se cesta k obrazku)
        /// </summary>
        public string SelectedPicture
        {
            get { return selectedPicture; }
            set
            {
                selectedPicture = value;
                // The selected image is added to the existing ImageList, so Picture must be set
                // first.
                if (selectedPicture != null)
                    ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + selectedPicture, 32)); //16x16
            }
        }
        #endregion
        #region metody
        /// <summary>
        /// Sloupec obsahující jméno obrázku nebo číslo indexu
        /// </summary>
        /// <param name="imageFileName">jméno obrázku nebo index</param>
        public void AddImage(string imageFileName)
        {
            if (ImageList == null)
                ImageList = new ImageList();
            ImageList.Images.Add(CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + imageFileName, 32)); //16x16
        }
        /// <summary>
        /// odebere obrazek
        /// </summary>
        /// <param name="imageIndex">poradi obrazku</param>
        public void RemoveImageAt(int imageIndex)
        {
            // Negative indexes are not checked here.
            if (ImageList != null)
                if (imageIndex < ImageList.Images.Count)
                    ImageList.Images.RemoveAt(imageIndex);
        }
        /// <summary>
        /// odebere vsechny obrazky v ImageListu
        /// </summary>
        public void ClearImages()
        {
            if (ImageList != null)
                ImageList.Images.Clear();
        }
        /// <summary>
        /// naplni zdrojova data
        /// </summary>
        public void RequeryFromDataSet()
        {
            //pomocne nody k naplneni korottacniho ramce tagumu neboli jinak obcas file
            if (pannRequery)
            {
                // On the first requery, a temporary two-level node is expanded and removed before
                // the real data is loaded.
                Nodes.Add("1");
                Nodes[0].Nodes.Add("2");
                ExpandAll();
                Nodes.Clear();
                pannRequery = false;
            }

            Nodes.Clear();
            Hashtable ht = new Hashtable();
            DBInt imageIndex = null, selectedImageIndex = null;
            AvTreeNode node;

            // The first pass creates a node for every row so parents can be found whatever the row
            // order; a duplicate ID makes Hashtable.Add throw.
            foreach (DataRow dr in source.Rows)
            {
                node = new AvTreeNode(dr[IDIdentifier].ToString());
                node.Text = dr[IDText].ToString();

                if (ImageList != null)
                {
                    imageIndex = imageIndexField == null ? (DBInt)ImageIndex.ToString() : (DBInt)dr[imageIndexField].ToString();
                    selectedImageIndex = selectedImageIndexField == null ? (DBInt)SelectedImageIndex.ToString() : (DBInt)dr[selectedImageIndexField].ToString();

                    //Pokud je v datasetu definován index png který neexistuje v ImageListu, pokud je imageIndex vyssi nez pocet obrazku
                    //v zalozce Ikony, tak vezmu to co pamatuju z editoru. (index v imagelistu, ktery se zadava v editoru)
                    if (imageIndex > ImageList.Images.Count - 1)
                        imageIndex = (DBInt)this.ImageIndex;

                    if (selectedImageIndex > ImageList.Images.Count - 1)
                        selectedImageIndex = (DBInt)this.SelectedImageIndex;

                    node.ImageIndex = imageIndex.ToInt32();
                    node.SelectedImageIndex = selectedImageIndex.ToInt32();
                }
                node.NodeDataRow = dr;
                ht.Add(node.ID, node);
            }

            // The second pass links the nodes: an empty parent value puts the node at the root,
            // otherwise it goes under its parent.
            foreach (DataRow dr in source.Rows)
            {
                string parentID = dr[IDParentIdentifier].ToString();
                AvTreeNode addNode = (AvTreeNode)ht[dr[IDIdentifier].ToString()];

                if ((parentID == null) || (parentID.Length == 0))
                {
                    Nodes.Add(addNode);
                }
                else
                {
                    AvTreeNode parentNode = (AvTreeNode)ht[dr[IDParentIdentifier].ToString()];
                    if (parentNode == null)
                    {
                        // The exception is thrown only so it can be reported; a node whose parent
                        // is missing is skipped, along with its children.
                        try
                        {
                            throw new Exception("Nebyl nalezen kořen s ID:" + dr[IDParentIdentifier].ToString());
                        }
                        catch (Exception e)
                        {
                            if (!IgnorujChybejiciNody)
                                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
                        }
                        continue;
                    }
                    parentNode.Nodes.Add(addNode);
                }
            }
        }

        private bool ignorujChybejiciNody = false;

        /// <summary>
        /// podrada/ nastavuje, zda se budou ignorovat chybejici node.
        /// Pokud bude true(prednastaveno false) a jedna se o chybu programoatora (neni obsazen jeden zaznam) nezobrazi se vyjimka.
        /// </summary>
        public bool IgnorujChybejiciNody
        {
            get { return ignorujChybejiciNody; }
            set { ignorujChybejiciNody = value; }
        }

        /// <summary>
        /// obnovi hodnoty exitujick node s danaym UID, pokud se pozadovane UID v datasourcovem datasetu v datatablu nenachazi, tak se prida novy node
        /// </summary>
        /// <param name="uid">uid node ktery se ma modifikovat</param>
        /// <param name="newRow">hodnoty ktere se ma modifikovat (null-pokud se maji vsechny hodnoty smazat - smaze se tak node (a to i pod)</param>
        private void refreshRow(string uid, DataRow newRow)
        {
            bool appendRow = true;
            DataTable dt = GetDataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // This compares against the IDIdentifier column, and the
                // comparison is case-sensitive.
                if (dt.Rows[i][IDIdentifier].ToString() == uid)
                {
                    appendRow = false;
                    if (newRow == null)
                    {
                        dt.Rows.Remove(dt.Rows[i]);
                        break;
                    }
                    else
                    {
                        // Values are copied by column position, so newRow must have the same
                        // column order as the table.
                        for (int j = 0; j < dt.Columns.Count; j++)
                            dt.Rows[i][j] = newRow[j];
                        break;
                    }
                }
            }
            // An unknown uid with a null row calls ImportRow(null).
            if (appendRow)
            {
                dt.ImportRow(newRow);
            }
        }

        /// <summary>
        /// obnovi hodnoty exitujick node s danaym UID, pokud se pozadovane UID v datasourcovem datasetu v datatablu nenachazi, tak se prida novy node
        /// </summary>
        /// <param name="uid">uid node ktery se ma modifikovat</param>
        /// <param name="newTable">hodnoty ktere se ma modifikovat (null - pokud se maji vsechny hodnoty smazat - smaze se tak node (a to i pod)</param>
        public void RefreshRow(string uid, DataTable newTable)
        {
            if (uid == null || uid == "")
            {
                if (Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvTreeView.RefreshRow nelze poslat null.");
                return;
            }
            // Only the first row of the table is used; an empty table means the node is deleted.
            if (newTable != null && newTable.Rows.Count > 0)
            {
                RefreshRow(uid, newTable.Rows[0]);
                return;
            }

            DataRow dr = null;
            RefreshRow(uid, dr);
        }

        /// <summary>
        /// obnovi hodnoty exitujick node s danaym UID, pokud se pozadovane UID v datasourcovem datasetu v datatablu nenachazi, tak se prida novy node
        /// </summary>
        /// <param name="uid">uid node ktery se ma modifikovat</param>
        /// <param name="newRow">hodnoty ktere se ma modifikovat (null - pokud se maji vsechny hodnoty smazat - smaze se tak node (a to i pod)</param>
        public void RefreshRow(string uid, DataRow newRow)
        {
            if (uid == null || uid == "")
            {
                if (Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvTreeView.RefreshRow nelze poslat null.");
                return;
            }

            DataRow dr=null;
            DBInt imageIndex = null, selectedImageIndex = null;
            // The source table is updated first; the loop then makes the tree match the updated
            // table.
            refreshRow(uid, newRow);

            for (int i = 0; i < source.Rows.Count; i++)
            {
                if (source.Rows[i][IDIdentifier].ToString() == uid)
                {
                    dr = source.Rows[i];
                    AvTreeNode node = FindNode(uid);
                    if (node != null)
                    {
                        // An existing node gets only its text updated; its parent and images stay
                        // as they were.
                        node.Text = dr[IDText].ToString();
                    }
                    else
                    {
                        string parentID = dr[IDParentIdentifier].ToString();
                        node = new AvTreeNode(dr[IDIdentifier].ToString());
                        node.Text = dr[IDText].ToString();

                        if (ImageList != null)
                        {
                            imageIndex = imageIndexField == null ? (DBInt)ImageIndex.ToString() : (DBInt)dr[imageIndexField].ToString();
                            selectedImageIndex = selectedImageIndexField == null ? (DBInt)SelectedImageIndex.ToString() : (DBInt)dr[selectedImageIndexField].ToString();

                            //Pokud je v datasetu definován index png který neexistuje v ImageListu, pokud je imageIndex vyssi nez pocet obrazku
                            //v zalozce Ikony, tak vezmu to co pamatuju z editoru. (index v imagelistu, ktery se zadava v editoru)
                            if (imageIndex > ImageList.Images.Count - 1)
                                imageIndex = (DBInt)this.ImageIndex;

                            if (selectedImageIndex > ImageList.Images.Count - 1)
                                selectedImageIndex = (DBInt)this.SelectedImageIndex;

                            node.ImageIndex = imageIndex.ToInt32();
                            node.SelectedImageIndex = selectedImageIndex.ToInt32();
                        }
                        node.NodeDataRow = dr;

                        if ((parentID == null) || (parentID.Length == 0))
                        {
                            Nodes.Add(node);
                        }
                        else
                        {
                            try
                            {
                                FindNode(parentID).Nodes.Add(node);
                            }
                            catch (NullReferenceException)
                            {
                                this.Nodes.Add(node);
                            }
                        }
                        if (node != null)
                            SelectedNode = node;
                    }
                }
            }
            
            // When the row is gone, its node is removed together with its children.
            if (dr == null && FindNode(uid) != null)
            {
                Nodes.Remove(FindNode(uid));
            }
            // The selection state is recalculated when the current node changes or any node is
            // removed.
            if (uid == this.CurrentNodeID || dr==null)
                this.rowChanged(null, null);
        }
        bool pannRequery = true;
        #endregion

    }
}
