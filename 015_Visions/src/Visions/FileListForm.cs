using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.GUI;
using Dranefen.Thumbnails;

/// <summary>
/// A list of picture files with the actions the command line gives them: open in the editor, delete, transform
/// (rotate, flip, resize, filters) and slideshow. The actions are the handlers set by the caller; each is called
/// once per selected file with an <see cref="ItemContext"/> in which it tells whether it succeeded.
/// </summary>
public sealed class FileListForm : SkinnedForm
{
    public delegate void ItemActionHandler(object sender, ItemContext context);
    public delegate void ItemActionWithArgsHandler(object sender, ItemTransformContext context);

    /// <summary>The file an action is called for, and whether the action succeeded.</summary>
    public class ItemContext
    {
        private readonly FileInfo m_File;

        public ItemContext(FileInfo file)
        {
            m_File = file;
        }

        public FileInfo GetFile()
        {
            return m_File;
        }

        public bool Succeeded { get; set; }
    }

    /// <summary>The file a transformation is called for, with the command to apply.</summary>
    public sealed class ItemTransformContext : ItemContext
    {
        private readonly CommandId m_Command;

        public ItemTransformContext(FileInfo file, CommandId command)
            : base(file)
        {
            m_Command = command;
        }

        public CommandId GetCommand()
        {
            return m_Command;
        }
    }

    private static readonly Size ThumbnailSize = new Size(96, 72);

    private ItemActionHandler m_DeleteHandler;
    private ItemActionHandler m_OpenHandler;
    private ItemActionHandler m_SlideshowHandler;
    private ItemActionWithArgsHandler m_TransformHandler;

    private readonly ListView listView = new ListView();
    private readonly ImageList thumbnails = new ImageList();
    private readonly FlowLayoutPanel buttonsPanel = new FlowLayoutPanel();
    private readonly ContextMenuStrip transformMenu = new ContextMenuStrip();
    private readonly bool showThumbnails;

    /// <summary>Lists the files of a folder with <paramref name="selectedFile"/> selected.</summary>
    public FileListForm(string[] files, string selectedFile, bool showThumbnails)
        : this(files, showThumbnails)
    {
        foreach (ListViewItem item in listView.Items)
            if (string.Equals((string)item.Tag, Path.GetFullPath(selectedFile), StringComparison.Ordinal))
            {
                item.Selected = item.Focused = true;
                item.EnsureVisible();
            }
        Text = "Visions - " + Path.GetDirectoryName(Path.GetFullPath(selectedFile));
    }

    /// <summary>Lists the files.</summary>
    public FileListForm(string[] files, bool showThumbnails)
    {
        this.showThumbnails = showThumbnails;
        InitializeComponent();
        foreach (string file in files)
        {
            ListViewItem item = listView.Items.Add(Path.GetFileName(file));
            item.Tag = Path.GetFullPath(file);
            item.ImageKey = (string)item.Tag;
            LoadThumbnail((string)item.Tag);
        }
        Text = string.Format("Visions - {0} files", files.Length);
    }

    public void SetDeleteHandler(ItemActionHandler handler)
    {
        m_DeleteHandler = handler;
    }

    public void SetOpenHandler(ItemActionHandler handler)
    {
        m_OpenHandler = handler;
    }

    public void SetSlideshowHandler(ItemActionHandler handler)
    {
        m_SlideshowHandler = handler;
    }

    public void SetTransformHandler(ItemActionWithArgsHandler handler)
    {
        m_TransformHandler = handler;
    }

    private void InitializeComponent()
    {
        thumbnails.ImageSize = ThumbnailSize;
        thumbnails.ColorDepth = ColorDepth.Depth32Bit;

        listView.Name = "listView";
        listView.Dock = DockStyle.Fill;
        listView.View = showThumbnails ? View.LargeIcon : View.List;
        listView.LargeImageList = thumbnails;
        listView.HideSelection = false;
        listView.DoubleClick += delegate { RunAction(m_OpenHandler, false); };
        listView.KeyDown += OnListKeyDown;

        buttonsPanel.Dock = DockStyle.Bottom;
        buttonsPanel.Height = 34;
        buttonsPanel.Padding = new Padding(4);
        AddButton("openButton", "Open", delegate { RunAction(m_OpenHandler, false); });
        AddButton("deleteButton", "Delete", delegate { RunAction(m_DeleteHandler, true); });
        Dranefen.GUI.Button transformButton = AddButton("transformButton", "Transform", null);
        transformButton.Click += delegate { transformMenu.Show(transformButton, new Point(0, transformButton.Height)); };
        AddButton("slideshowButton", "Slideshow", delegate { RunSlideshow(); });

        AddCommand("Rotate clockwise", CommandId.RotateRight);
        AddCommand("Rotate counterclockwise", CommandId.RotateLeft);
        AddCommand("Flip horizontally", CommandId.FlipHorizontal);
        AddCommand("Flip vertically", CommandId.FlipVertical);
        transformMenu.Items.Add(new ToolStripSeparator());
        AddCommand("Resize to 800x600", CommandId.Resize800x600);
        AddCommand("Resize to 1024x768", CommandId.Resize1024x768);
        AddCommand("Resize to 1280x960", CommandId.Resize1280x960);
        AddCommand("Resize to 1600x1200", CommandId.Resize1600x1200);
        AddCommand("Resize to 1920x1440", CommandId.Resize1920x1440);
        AddCommand("Resize...", CommandId.ResizeDefault);
        AddCommand("Enlarge (200%)", CommandId.Enlarge);
        AddCommand("Shrink (50%)", CommandId.Shrink);
        transformMenu.Items.Add(new ToolStripSeparator());
        AddCommand("Grayscale", CommandId.Grayscale);
        AddCommand("Sepia", CommandId.Sepia);
        AddCommand("Negative", CommandId.Negative);

        ContainerPanel.Controls.Add(listView);
        ContainerPanel.Controls.Add(buttonsPanel);
        ClientSize = new Size(640, 480);
        MinimumSize = new Size(420, 240);
    }

    private Dranefen.GUI.Button AddButton(string name, string text, EventHandler click)
    {
        Dranefen.GUI.Button button = new Dranefen.GUI.Button();
        button.Name = name;
        button.Text = text;
        button.Size = new Size(90, 24);
        if (click != null)
            button.Click += click;
        buttonsPanel.Controls.Add(button);
        return button;
    }

    private void AddCommand(string text, CommandId command)
    {
        ToolStripItem item = transformMenu.Items.Add(text);
        item.Name = command.ToString();
        item.Click += delegate { RunTransform(command); };
    }

    private void OnListKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
            RunAction(m_DeleteHandler, true);
        else if (e.KeyCode == Keys.Enter)
            RunAction(m_OpenHandler, false);
    }

    private List<ListViewItem> GetSelectedItems()
    {
        List<ListViewItem> items = new List<ListViewItem>();
        foreach (ListViewItem item in listView.SelectedItems)
            items.Add(item);
        return items;
    }

    /// <summary>Calls the handler for each selected file until one fails; removes the files it succeeded for.</summary>
    private void RunAction(ItemActionHandler handler, bool removeDone)
    {
        if (handler == null)
            return;
        foreach (ListViewItem item in GetSelectedItems())
        {
            ItemContext context = new ItemContext(new FileInfo((string)item.Tag));
            handler(this, context);
            if (!context.Succeeded)
                break;
            if (removeDone)
            {
                thumbnails.Images.RemoveByKey((string)item.Tag);
                listView.Items.Remove(item);
            }
        }
    }

    /// <summary>Starts a slideshow at the first selected file.</summary>
    private void RunSlideshow()
    {
        List<ListViewItem> items = GetSelectedItems();
        if (m_SlideshowHandler != null && items.Count > 0)
            m_SlideshowHandler(this, new ItemContext(new FileInfo((string)items[0].Tag)));
    }

    /// <summary>Applies the command to each selected file until one fails, and shows the new pictures.</summary>
    private void RunTransform(CommandId command)
    {
        if (m_TransformHandler == null)
            return;
        foreach (ListViewItem item in GetSelectedItems())
        {
            ItemTransformContext context = new ItemTransformContext(new FileInfo((string)item.Tag), command);
            m_TransformHandler(this, context);
            if (!context.Succeeded)
                break;
            LoadThumbnail((string)item.Tag);
            listView.Invalidate();
        }
    }

    private void LoadThumbnail(string path)
    {
        if (!showThumbnails)
            return;
        thumbnails.Images.RemoveByKey(path);
        try
        {
            ThumbnailAttributes attributes = new ThumbnailAttributes(ThumbnailSize, ThumbnailFitTypes.LetterboxToSize);
            attributes.LeaveEmptyRegions = true;
            thumbnails.Images.Add(path, ThumbnailCreator.FromFile(path, attributes));
        }
        catch (Exception)
        {
            // not a picture the program reads: listed without a thumbnail
        }
    }
}
