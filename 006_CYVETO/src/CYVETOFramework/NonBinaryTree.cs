/*
 * Builds a tree in which each node holds a value, a parent link and a list of children of any
 * length, and saves or loads a whole tree as XML through XmlSerializer. The node's Parent setter
 * and the child list's Add keep both sides of a parent-child link in step: either can be called
 * first, each hands off to the other, and a Contains check stops the back-and-forth after one
 * round.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace CYVETO.CYVETOFramework
{
    [Serializable()]
    public class NonBinaryTreeNode<T>
    {
        private NonBinaryTreeNode<T> parent0;
        private T value0;
        private NonBinaryTreeNodeList<T> children0;

        public NonBinaryTreeNode()
        {
            
        }
        public NonBinaryTreeNode(T Value)
        {
            this.Value = Value;
            Parent = null;
            // The parameterless constructor does not create Children, so Children is null on a
            // node built that way.
            Children = new NonBinaryTreeNodeList<T>(this);
        }
        public NonBinaryTreeNode(T Value, NonBinaryTreeNode<T> Parent)
        {
            this.Value = Value;
            // Assigning Parent here goes through the setter, which adds this node to Parent's
            // child list.
            this.Parent = Parent;
            Children = new NonBinaryTreeNodeList<T>(this);
        }

        public NonBinaryTreeNodeList<T> Children
        {
            get { return children0; }
            private set { children0 = value; }
        }

        public NonBinaryTreeNode<T> Root
        {
            get
            {
                NonBinaryTreeNode<T> Current = this;
                // Follows Parent links upward until a node has none; a node without a parent is
                // its own root.
                while (Current.Parent != null)
                {
                    Current = Current.Parent;
                }
                return Current;
            }
        }

        /// <summary>
        /// Kept out of XML so the serializer walks the tree only downward through Children and does
        /// not meet the child-to-parent back reference.
        /// </summary>
        [XmlIgnore()]
        public NonBinaryTreeNode<T> Parent
        {
            get { return parent0; }
            set
            {
                // Setting the same parent again does nothing. Example: node.Parent = p calls
                // p.Children.Add(node), which appends and sets node.Parent = p again; in that
                // inner call p already contains the node, so only parent0 is assigned, and the
                // outer call then assigns it as well.
                if (value == parent0)
                    return;

                // if I have an existing parent, remove me
                if (parent0 != null && parent0.Children.Contains(this))
                    parent0.Children.Remove(this);

                // if the new parent is valid, let it add me to its children
                if (value != null && !value.Children.Contains(this))
                    value.Children.Add(this);

                // re-set my parent reference
                parent0 = value;
            }
        }


        public T Value
        {
            get { return value0; }
            set { value0 = value; }
        }
    }

    [Serializable()]
    public class NonBinaryTree<T> : NonBinaryTreeNode<T>
    {
        public NonBinaryTree()
        {
            
        }
        /// <summary>
        /// This chains to the base constructor that takes a value, so Children is created here.
        /// </summary>
        public NonBinaryTree(T Value) : base(Value)
        {
            this.Value = Value;
        }

        public void SaveToXml(string file)
        {
            SaveToXml<T>(file);
        }

        public void SaveToXml<U>(string file)
        {
            using (StreamWriter sw = new StreamWriter(file))
            {
                XmlSerializer t = new XmlSerializer(typeof(NonBinaryTree<T>));
                // Writes this tree and, through Children, every node below it; Parent links are
                // not written.
                t.Serialize(sw, this);
                sw.Close();
            }
        }

        public static NonBinaryTree<T> FromXml(string file)
        {
            NonBinaryTree<T> node = new NonBinaryTree<T>();
            using (StreamReader sr = new StreamReader(file))
            {
                XmlSerializer t = new XmlSerializer(typeof(NonBinaryTree<T>));
                // Reads a file produced by SaveToXml; a missing file or XML of another type makes
                // StreamReader or Deserialize throw.
                node = (NonBinaryTree<T>)t.Deserialize(sr);
                sr.Close();
            }
            return node;
        }
    }

    [Serializable()]
    public class NonBinaryTreeNodeList<T> : List<NonBinaryTreeNode<T>>
    {
        private NonBinaryTreeNode<T> parent0;

        public NonBinaryTreeNodeList(NonBinaryTreeNode<T> Parent)
        {
            parent0 = Parent;
        }

        /// <summary>
        /// Appends before setting the parent, so the Parent setter finds the node already in this
        /// list and does not add it a second time.
        /// </summary>
        public NonBinaryTreeNode<T> Add(NonBinaryTreeNode<T> Node)
        {
            base.Add(Node);

            // set the node's parent
            Node.Parent = parent0;

            return Node;
        }

        /// <summary>
        /// Only removes from the list and leaves the node's Parent untouched, which the Parent
        /// setter relies on when it detaches a node from its old parent before assigning the new
        /// one.
        /// </summary>
        public void Remove(NonBinaryTreeNode<T> Node)
        {
            base.Remove(Node);
        }

        public NonBinaryTreeNode<T> AddValue(T Value)
        {
            return Add(new NonBinaryTreeNode<T>(Value));
        }

        public NonBinaryTreeNode<T> Parent
        {
            get { return parent0; }
            set { parent0 = value; }
        }
    }
}
