using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dranefen.IO;

namespace Dranefen.GUI.Controls
{
    /// <summary>
    /// A box where a part of a folder name is typed: the folders below <see cref="SearchFolders"/> whose name
    /// holds it are looked for on a thread and reported one by one, and listed by <see cref="ResultsList"/>.
    /// </summary>
    [ToolboxItem(true)]
    public class FolderSuggestControl : UserControl
    {
        private readonly TextBox m_TextBox;
        private FolderSuggestResultsList m_ResultsList;
        private string[] m_SearchFolders = { Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) };
        private int m_Search;

        public event EventHandler<FolderSearchStartedEventArgs> SearchStarted;
        public event EventHandler<FolderSuggestEventArgs> FolderFound;
        public event EventHandler<FolderSearchFinishedEventArgs> SearchFinished;
        public event EventHandler SearchStopped;

        public FolderSuggestControl()
        {
            m_TextBox = new TextBox();
            m_TextBox.Dock = DockStyle.Fill;
            m_TextBox.TextChanged += delegate { OnSearchTextChanged(); };
            m_TextBox.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                    m_TextBox.Text = string.Empty;
            };
            Controls.Add(m_TextBox);
        }

        /// <summary>Gets or sets the list that shows the folders found; one is put on the form when none is given.</summary>
        [Browsable(false)]
        public FolderSuggestResultsList ResultsList
        {
            get { return m_ResultsList; }
            set { m_ResultsList = value; }
        }

        /// <summary>Gets or sets the folders searched, with all their sub-folders (the pictures folder by default).</summary>
        public string[] SearchFolders
        {
            get { return m_SearchFolders; }
            set { m_SearchFolders = value ?? new string[0]; }
        }

        public override string Text
        {
            get { return m_TextBox.Text; }
            set { m_TextBox.Text = value; }
        }

        /// <summary>Stops the search running, if any.</summary>
        public void StopSearch()
        {
            Interlocked.Increment(ref m_Search);
            if (SearchStopped != null)
                SearchStopped(this, EventArgs.Empty);
        }

        private void OnSearchTextChanged()
        {
            string text = m_TextBox.Text.Trim();
            if (text.Length < 2)
            {
                StopSearch();
                return;
            }
            Form form = FindForm();
            if (m_ResultsList == null && form != null)
            {
                m_ResultsList = new FolderSuggestResultsList(this);
                form.Controls.Add(m_ResultsList);
                m_ResultsList.BringToFront();
                m_ResultsList.RefreshLocation();
            }
            int search = Interlocked.Increment(ref m_Search);
            string[] folders = m_SearchFolders;
            Thread thread = new Thread(delegate() { Search(search, text, folders); });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Search(int search, string text, string[] folders)
        {
            if (SearchStarted != null)
                SearchStarted(this, new FolderSearchStartedEventArgs(text));
            int found = 0;
            Stack<string> pending = new Stack<string>();
            foreach (string folder in folders)
            {
                if (Directory.Exists(folder))
                    pending.Push(folder);
            }
            while (pending.Count > 0)
            {
                if (search != m_Search)
                    return;
                foreach (string folder in FolderCacheCollectionPart.GetSubFolders(pending.Pop()))
                {
                    pending.Push(folder);
                    if (Path.GetFileName(folder).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        found++;
                        if (FolderFound != null)
                            FolderFound(this, new FolderSuggestEventArgs(folder));
                    }
                }
            }
            if (search == m_Search && SearchFinished != null)
                SearchFinished(this, new FolderSearchFinishedEventArgs(found));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Interlocked.Increment(ref m_Search);
            base.Dispose(disposing);
        }
    }
}
