using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Tree of folders with check boxes: the checked folders are the <see cref="SelectedPaths"/>.
    /// </summary>
    [ToolboxItem(true)]
    public class PathChooser : TreeView, ISupportInitialize
    {
        private string[] m_InitialDirectories;

        public PathChooser()
        {
            CheckBoxes = true;
        }

        /// <summary>Nothing to do before the designer sets the properties.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Nothing to do after the designer has set the properties.</summary>
        public void EndInit()
        {
        }

        /// <summary>
        /// Gets or sets the root folders of the tree.
        /// </summary>
        [DefaultValue(null)]
        public string[] InitalDirectories
        {
            get { return m_InitialDirectories; }
            set
            {
                List<string> selected = SelectedPaths;
                m_InitialDirectories = value;
                Nodes.Clear();
                if (value != null)
                {
                    foreach (string directory in value)
                        Nodes.Add(CreateNode(directory, directory));
                }
                SelectedPaths = selected;
            }
        }

        /// <summary>
        /// Gets or sets the checked folders.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<string> SelectedPaths
        {
            get
            {
                List<string> paths = new List<string>();
                CollectChecked(Nodes, paths);
                return paths;
            }
            set
            {
                SetChecked(Nodes, value ?? new List<string>());
            }
        }

        private static TreeNode CreateNode(string path, string text)
        {
            TreeNode node = new TreeNode(text);
            node.Tag = path;
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private static void CollectChecked(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked && node.Tag != null)
                    paths.Add((string)node.Tag);
                else
                    CollectChecked(node.Nodes, paths);
            }
        }

        private static void SetChecked(TreeNodeCollection nodes, List<string> paths)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = node.Tag != null && paths.Contains((string)node.Tag);
                SetChecked(node.Nodes, paths);
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                try
                {
                    foreach (string directory in Directory.GetDirectories((string)e.Node.Tag))
                    {
                        TreeNode child = CreateNode(directory, Path.GetFileName(directory));
                        child.Checked = e.Node.Checked;
                        e.Node.Nodes.Add(child);
                    }
                }
                catch (IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }
            }
            base.OnBeforeExpand(e);
        }
    }
}
