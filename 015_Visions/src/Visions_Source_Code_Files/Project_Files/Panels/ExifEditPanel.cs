/*
 * Shows the Exif properties of one image in a list view and lets the user add, edit and remove
 * them, keeping every change in a private ExifEditor until WriteMetadata copies the result onto a
 * target bitmap. SetImage or SetImageAs builds that editor, and
 * SortExifTagsWithCurrentlySelectedPriority then fills the list, either grouped through the static
 * tag-to-group map or as a flat list, depending on the read-only check box. Activating an item
 * opens the edit panel with the hosted editor that matches the tag's edit mode, and
 * SaveCurrentExifTag writes the new value back. valueBeforeEdit and valueDataBeforeEdit hold the
 * state that the change handlers compare against to enable Done. Adds, edits and deletes raise
 * before, after and failure notifications to handlers that callers register with the Add/Remove
 * methods.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Dranefen.Imaging;
using Dranefen.General;
using Dranefen.GUI;

#endregion

internal sealed partial class ExifEditorControl : UserControl
{
#region Private Members
    /// <summary>
    /// Holds the metadata being edited. It is replaced by each successful load and disposed by
    /// ClearImage, and every list, edit and save operation reads from it.
    /// </summary>
    private ExifEditor  exifEditor;
    /// <summary>
    /// Details of the tag that is open in the edit panel. Set by ShowCurrentExifTagForEditing and
    /// read by the save, change and validation handlers until the next tag is opened.
    /// </summary>
    private ExifTag     currentExifTag;
    /// <summary>
    /// Text snapshot of the value shown when editing began. Each change handler rebuilds a string
    /// in the same form and enables Done only while the two differ.
    /// </summary>
    private string      valueBeforeEdit;
    /// <summary>
    /// For restricted-list tags, starts as the parsed raw value and then serves as the working
    /// value: selection handlers update it in place, and SaveCurrentExifTag writes it.
    /// </summary>
    private Int64       valueDataBeforeEdit;
    /// <summary>
    /// Set by every successful edit, add or delete and cleared on load, clear and write. IsModified
    /// returns it, and WriteMetadata uses it to decide whether to copy anything.
    /// </summary>
    private bool        editStateChanged;
    /// <summary>
    /// Direction for the next column-header sort. It starts ascending and flips on every click.
    /// </summary>
    private bool        sortAscending = true;
    /// <summary>
    /// Shared by all instances and built on first use by GetTagsDictionary. The value is an index
    /// into exifListView.Groups.
    /// </summary>
    private static Dictionary<EXIFIDCodes, int> mediaTagsDictionary;

    /// <summary>
    /// Each of these nine fields holds a multicast delegate that is changed only through the
    /// matching Add/Remove method pairs below and invoked through the On... methods.
    /// </summary>
    private EventHandler<ExifEventArgs> editingTagHandler;
    private EventHandler<ExifEventArgs> editedTagHandler;
    private EventHandler<ExifEventArgs> editFailedHandler;
    private EventHandler<ExifEventArgs> addingTagsHandler;
    private EventHandler<ExifEventArgs> tagsAddedHandler;
    private EventHandler<ExifEventArgs> addFailedHandler;
    private EventHandler<ExifEventArgs> deletingTagsHandler;
    private EventHandler<ExifEventArgs> tagsDeletedHandler;
    private EventHandler<ExifEventArgs> deleteFailedHandler;
#endregion

    public ExifEditorControl()
    {
        InitializeComponent();
    }

#region Custom Events
    // Handlers are combined and removed with compare-exchange loops so that subscription is thread-safe.

    private static void CombineTagHandler( ref EventHandler<ExifEventArgs> field, EventHandler<ExifEventArgs> handler )
    {
        // Reads the field once. On each retry, `current` carries whatever value another caller
        // stored in the meantime.
        EventHandler<ExifEventArgs> current = field;
        EventHandler<ExifEventArgs> previous;

        // The combined delegate is published only if the field still holds `previous`. Otherwise
        // CompareExchange returns the newer value and the loop rebuilds from it, so no concurrent
        // subscription is lost.
        do
        {
            previous = current;
            EventHandler<ExifEventArgs> combined = (EventHandler<ExifEventArgs>)Delegate.Combine( previous, handler );
            // CompareExchange returns the value it found in the field. A match with `previous`
            // means the swap happened.
            current = Interlocked.CompareExchange( ref field, combined, previous );
        }
        while( (object)current != (object)previous );
    }

    /// <summary>
    /// Mirrors CombineTagHandler. Delegate.Remove takes off the last occurrence of the handler, and
    /// removing a handler that was never added leaves the list unchanged.
    /// </summary>
    private static void RemoveTagHandler( ref EventHandler<ExifEventArgs> field, EventHandler<ExifEventArgs> handler )
    {
        EventHandler<ExifEventArgs> current = field;
        EventHandler<ExifEventArgs> previous;

        do
        {
            previous = current;
            EventHandler<ExifEventArgs> remaining = (EventHandler<ExifEventArgs>)Delegate.Remove( previous, handler );
            current = Interlocked.CompareExchange( ref field, remaining, previous );
        }
        while( (object)current != (object)previous );
    }

    /// <summary>
    /// Public subscription pairs, one for each notification. Each forwards its field by reference
    /// so the compare-exchange helpers can update it in place.
    /// </summary>
    public void AddEditingTagHandler( EventHandler<ExifEventArgs> handler )     { CombineTagHandler( ref editingTagHandler, handler ); }
    public void RemoveEditingTagHandler( EventHandler<ExifEventArgs> handler )  { RemoveTagHandler( ref editingTagHandler, handler ); }
    public void AddEditedTagHandler( EventHandler<ExifEventArgs> handler )      { CombineTagHandler( ref editedTagHandler, handler ); }
    public void RemoveEditedTagHandler( EventHandler<ExifEventArgs> handler )   { RemoveTagHandler( ref editedTagHandler, handler ); }
    public void AddEditFailedHandler( EventHandler<ExifEventArgs> handler )     { CombineTagHandler( ref editFailedHandler, handler ); }
    public void RemoveEditFailedHandler( EventHandler<ExifEventArgs> handler )  { RemoveTagHandler( ref editFailedHandler, handler ); }

    public void AddAddingTagsHandler( EventHandler<ExifEventArgs> handler )     { CombineTagHandler( ref addingTagsHandler, handler ); }
    public void RemoveAddingTagsHandler( EventHandler<ExifEventArgs> handler )  { RemoveTagHandler( ref addingTagsHandler, handler ); }
    public void AddTagsAddedHandler( EventHandler<ExifEventArgs> handler )      { CombineTagHandler( ref tagsAddedHandler, handler ); }
    public void RemoveTagsAddedHandler( EventHandler<ExifEventArgs> handler )   { RemoveTagHandler( ref tagsAddedHandler, handler ); }
    public void AddAddFailedHandler( EventHandler<ExifEventArgs> handler )      { CombineTagHandler( ref addFailedHandler, handler ); }
    public void RemoveAddFailedHandler( EventHandler<ExifEventArgs> handler )   { RemoveTagHandler( ref addFailedHandler, handler ); }

    public void AddDeletingTagsHandler( EventHandler<ExifEventArgs> handler )   { CombineTagHandler( ref deletingTagsHandler, handler ); }
    public void RemoveDeletingTagsHandler( EventHandler<ExifEventArgs> handler ){ RemoveTagHandler( ref deletingTagsHandler, handler ); }
    public void AddTagsDeletedHandler( EventHandler<ExifEventArgs> handler )    { CombineTagHandler( ref tagsDeletedHandler, handler ); }
    public void RemoveTagsDeletedHandler( EventHandler<ExifEventArgs> handler ) { RemoveTagHandler( ref tagsDeletedHandler, handler ); }
    public void AddDeleteFailedHandler( EventHandler<ExifEventArgs> handler )   { CombineTagHandler( ref deleteFailedHandler, handler ); }
    public void RemoveDeleteFailedHandler( EventHandler<ExifEventArgs> handler ){ RemoveTagHandler( ref deleteFailedHandler, handler ); }

    #region Event Method Invokers

    /// <summary>
    /// Each invoker skips the call when no handler is registered. Otherwise it runs every combined
    /// handler in the order they were added, passing the sender and arguments through unchanged.
    /// </summary>
    private void OnEditingTag( System.Object sender, ExifEventArgs e )
    {
        if ( editingTagHandler != null)
        {
            editingTagHandler( sender, e );
        }
    }
    private void OnEditedTag( System.Object sender, ExifEventArgs e )
    {
        if ( editedTagHandler != null)
        {
            editedTagHandler( sender, e );
        }
    }
    private void OnEditFailed( System.Object sender, ExifEventArgs e )
    {
        if ( editFailedHandler != null)
        {
            editFailedHandler( sender, e );
        }
    }


    private void OnAddingTags( System.Object sender, ExifEventArgs e )
    {
        if ( addingTagsHandler != null)
        {
            addingTagsHandler( sender, e );
        }
    }
    private void OnTagsAdded( System.Object sender, ExifEventArgs e )
    {
        if ( tagsAddedHandler != null)
        {
            tagsAddedHandler( sender, e );
        }
    }
    private void OnAddFailed( System.Object sender, ExifEventArgs e )
    {
        if ( addFailedHandler != null)
        {
            addFailedHandler( sender, e );
        }
    }


    private void OnDeletingTags( System.Object sender, ExifEventArgs e )
    {
        if ( deletingTagsHandler != null)
        {
            deletingTagsHandler( sender, e );
        }
    }
    private void OnTagsDeleted( System.Object sender, ExifEventArgs e )
    {
        if ( tagsDeletedHandler != null)
        {
            tagsDeletedHandler( sender, e );
        }
    }
    private void OnDeleteFailed( System.Object sender, ExifEventArgs e )
    {
        if ( deleteFailedHandler != null)
        {
            deleteFailedHandler( sender, e );
        }
    }
    #endregion
#endregion
    // **************************************************************************************
    #region Private Members
    private static void BuildTagsDictionary()
    {
        // Maps each grouped Exif tag to the index of its group in the list view

        mediaTagsDictionary = new Dictionary<EXIFIDCodes, int>( 25 );
        // Index 0 is the first group added in InitializeComponent, "Media". The indices follow the
        // order in which the four groups were added there.
        mediaTagsDictionary.Add( EXIFIDCodes.ImageDescription,      0 );
        mediaTagsDictionary.Add( EXIFIDCodes.Make,                  0 );
        mediaTagsDictionary.Add( EXIFIDCodes.Model,                 0 );
        mediaTagsDictionary.Add( EXIFIDCodes.Software,              0 );
        mediaTagsDictionary.Add( EXIFIDCodes.Artist,                0 );
        mediaTagsDictionary.Add( EXIFIDCodes.Copyright,             0 );

        // Index 1, the "Advanced" group.
        mediaTagsDictionary.Add( EXIFIDCodes.DateTime,              1 );
        mediaTagsDictionary.Add( EXIFIDCodes.DateTimeDigitized,     1 );
        mediaTagsDictionary.Add( EXIFIDCodes.DateTimeOriginal,      1 );
        mediaTagsDictionary.Add( EXIFIDCodes.ThumbnailDateTime,     1 );

        // Index 2, the "Formatting" group.
        mediaTagsDictionary.Add( EXIFIDCodes.PixelYDimension,       2 );
        mediaTagsDictionary.Add( EXIFIDCodes.PixelXDimension,       2 );
        mediaTagsDictionary.Add( EXIFIDCodes.XResolution,           2 );
        mediaTagsDictionary.Add( EXIFIDCodes.YResolution,           2 );
        mediaTagsDictionary.Add( EXIFIDCodes.ResolutionUnit,        2 );

        // Index 3, the "Misc." group. Adding the same key twice would throw, so each tag appears
        // once.
        mediaTagsDictionary.Add( EXIFIDCodes.ExposureTime,          3 );
        mediaTagsDictionary.Add( EXIFIDCodes.ExposureProg,          3 );
        mediaTagsDictionary.Add( EXIFIDCodes.ISOSpeed,              3 );
        mediaTagsDictionary.Add( EXIFIDCodes.ShutterSpeedValue,     3 );
        mediaTagsDictionary.Add( EXIFIDCodes.ApertureValue,         3 );
        mediaTagsDictionary.Add( EXIFIDCodes.BrightnessValue,       3 );
        mediaTagsDictionary.Add( EXIFIDCodes.SubjectDist,           3 );
        mediaTagsDictionary.Add( EXIFIDCodes.LightSource,           3 );
        mediaTagsDictionary.Add( EXIFIDCodes.Flash,                 3 );
    }

    /// <summary>
    /// Builds the map on first call and returns the same shared instance afterwards.
    /// </summary>
    private Dictionary<EXIFIDCodes, int> GetTagsDictionary()
    {
        lock(this)
        {
            // The null check and the build happen inside the lock, so a caller holding the lock
            // does not start a second build.
            if(mediaTagsDictionary == null)
            {
                BuildTagsDictionary();
            }

            return mediaTagsDictionary;
        }
    }

    /// <summary>
    /// Used by SetImage, where the format comes from the bitmap's own RawFormat. The editor gets
    /// copies of the property items instead of wrapping the given bitmap.
    /// </summary>
    private void LoadExifEditor( Bitmap bitmap )
    {
        editStateChanged              = false;

        // When the bitmap is null or its format is not accepted, the previous editor, if any,
        // stays in place and only the "not supported" panel is shown.
        if( bitmap != null && IsImageFormatSupported( bitmap.RawFormat ) )
        {
            if( exifEditor != null )
            {
                exifEditor.Dispose();
            }

            // The editor is built over a new 1x1 24-bit bitmap. The loop below then copies the
            // source image's property items into it, keeping each item's type, id and value.
            exifEditor  = new ExifEditor( new Bitmap( 1, 1, PixelFormat.Format24bppRgb ) );

            infoPanelsHost.SelectedPanel = infoHostedPanel;

            // An image with no property items produces an empty editor, and the list then shows
            // nothing.
            if( bitmap.PropertyItems != null && bitmap.PropertyItems.Length > 0 )
            {
                for( Int32 i = 0; i < bitmap.PropertyItems.Length; i++ )
                {
                    exifEditor.SetProperty(bitmap.PropertyItems[ i ].Type, bitmap.PropertyItems[ i ].Id, bitmap.PropertyItems[ i ].Value);
                }
            }
        }
        else
        {
            // This selects the panel that only carries the "Exif data is not supported" message.
            infoPanelsHost.SelectedPanel = imageNotSupportedHostedPanel;
        }
    }

    /// <summary>
    /// Used by SetImageAs. The caller supplies the format to check, and the editor wraps the given
    /// bitmap directly instead of copying its property items.
    /// </summary>
    private void LoadExifEditor( Bitmap bitmap, ImageFormat format )
    {
        editStateChanged            = false;

        if( bitmap != null && IsImageFormatSupported( format ) )
        {
            if( exifEditor != null)
            {
                exifEditor.Dispose();
            }

            // The previous editor has already been disposed above, so only one editor is live at a
            // time.
            exifEditor        = new ExifEditor( bitmap );
            infoPanelsHost.SelectedPanel         = infoHostedPanel;
        }
        else
        {
            infoPanelsHost.SelectedPanel         = imageNotSupportedHostedPanel;
        }
    }

    /// <summary>
    /// Formats are compared by Guid, which is how ImageFormat values are told apart. JPEG, TIFF,
    /// Exif and PNG pass, while for example BMP or GIF return false.
    /// </summary>
    private bool IsImageFormatSupported( ImageFormat format )
    {
        Guid guid   = format.Guid;

        if( guid == ImageFormat.Jpeg.Guid || 
            guid == ImageFormat.Tiff.Guid ||
            guid == ImageFormat.Exif.Guid ||
            guid == ImageFormat.Png.Guid )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Entry point for every list refresh. It does nothing until an editor has been loaded.
    /// </summary>
    private void SortExifTagsWithCurrentlySelectedPriority()
    {
        if(exifEditor != null)
        {
			// The check box is enabled only when at least one property is in the group map,
			// because otherwise the grouped view would be empty.
			readOnlyCheckBox.Enabled = HasKnownExifTags(); 
			// A checked box shows all properties in a flat list. An unchecked box shows only the
			// mapped tags, grouped.
			if(readOnlyCheckBox.Checked)
			{
				ClearSorting();
			}
			else
			{
				ShowTagsSorted();
			}
        }
    }

    /// <summary>
    /// Returns true on the first property whose id is a key of the group map. It returns false when
    /// the editor has no properties or none of them are mapped.
    /// </summary>
    private bool HasKnownExifTags()
    {
        PropertyItem[] items    = exifEditor.GetAllProperties(); 

        if( items != null )
        {
            foreach( PropertyItem item in items )
            {
                // The property id is cast to EXIFIDCodes only to look it up. Ids that no named
                // member covers can still be compared as keys.
                if( GetTagsDictionary().ContainsKey( ( EXIFIDCodes ) item.Id ) )
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Flat view: every property except those whose id equals EXIFIDCodes.Unknown, in the order the
    /// editor returns them. Groups are hidden.
    /// </summary>
    private void ClearSorting()
    {
        exifListView.ShowGroups = false;
        exifListView.Items.Clear();

        foreach (PropertyItem property in exifEditor.GetAllProperties())
        {
            EXIFIDCodes iD = (EXIFIDCodes)property.Id;

            // For each shown property, the value text is the property string followed by its
            // units.
            if (iD != EXIFIDCodes.Unknown)
            {
                String value = exifEditor.GetPropertyString(iD) + exifEditor.GetTagUnits(iD);

                String titleString  = ExifEditor.GetTagTitle(iD);

                // When the tag has no title, the enum name of the id is shown instead.
                if(String.IsNullOrEmpty(titleString))
                {
                    titleString     = iD.ToString();
                }

                ListViewItem item   = new ListViewItem(titleString);
                // The id is stored as a decimal string, so id 271 becomes "271". Selection,
                // editing, removal and UpdateExifListItem all parse or compare this form.
                item.Tag            = ((int)iD).ToString();

                item.SubItems.Add(value);

                exifListView.Items.Add(item);
            }
        }

        // A width of -2 asks the ListView to size the column to its header. For the last column,
        // this stretches it over the remaining width.
        exifListView.Columns[ 1 ].Width = -2;
    }

    /// <summary>
    /// Grouped view: only the mapped tags are shown, each placed in the group its map entry names.
    /// A null property array leaves the list untouched.
    /// </summary>
    private void ShowTagsSorted()
    {
        PropertyItem[] items = exifEditor.GetAllProperties();

        if (items == null)
        {
            return;
        }

        exifListView.ShowGroups = true;
        exifListView.Items.Clear();

        // InsertExifListViewItem adds nothing when the editor returns a null string for a tag, so
        // mapped tags missing from the image are skipped.
        foreach (KeyValuePair<EXIFIDCodes, int> kvp in GetTagsDictionary())
        {
            InsertExifListViewItem(exifListView.Groups[ kvp.Value ], kvp.Key);
        }
        // When none of the mapped tags produced a row, the view falls back to the flat list and
        // the check box is locked there.
        if(exifListView.Items.Count == 0)
        {
			readOnlyCheckBox.Checked = true;
			readOnlyCheckBox.Enabled = false;
        }

        exifListView.Columns[ 1 ].Width = -2;
    }

    /// <summary>
    /// Creates the row in the given group with the tag title as its text. The value subitem gets
    /// the units appended only when they are non-empty.
    /// </summary>
    private void InsertExifListViewItem(ListViewGroup group, EXIFIDCodes exifId)
    {
        String value                = exifEditor.GetPropertyString(exifId, true);

        // A null string is the only signal used to skip a tag.
        if (value == null)
        {
            return;
        }

        String units                = exifEditor.GetTagUnits(exifId);

        ListViewItem item           = new ListViewItem(group);
        item.Text                   = ExifEditor.GetTagTitle(exifId);
        item.Tag = ((int)exifId).ToString();

        // With no units, the value is left as it is. ClearSorting appends the units without this
        // check.
        if (String.IsNullOrEmpty(units) == false)
        {
            value += units;
        }

        item.SubItems.Add(value);

        exifListView.Items.Add(item);
    }

    /// <summary>
    /// Refreshes the value column of the row for an edited tag, leaving its title and group alone.
    /// The first row whose Tag matches is updated, and the method stops there.
    /// </summary>
    private void UpdateExifListItem(ExifTag details)
    {
        EXIFIDCodes exifId              = (EXIFIDCodes)details.ID;
        string tagString                = details.ID.ToString();

        foreach (ListViewItem item in exifListView.Items)
        {
            // The match uses the same decimal id string the list builders stored in Tag.
            if ((String)item.Tag == tagString)
            {
                item.SubItems[ 1 ].Text         = exifEditor.GetPropertyString(exifId) + exifEditor.GetTagUnits(exifId);

                return;
            }
        }
    }
    #endregion
    // **************************************************************************************
    #region Public Members
    public void RefreshTags()
    {
        SortExifTagsWithCurrentlySelectedPriority();
    }

    #region ExifEditor Image Refferencing Members
    /// <summary>
    /// A null image empties the list and closes the edit panel but leaves the current editor as it
    /// is. Otherwise the image is loaded through its RawFormat and the list is rebuilt.
    /// </summary>
    public void SetImage(Bitmap image)
    {
        editStateChanged = false;

        // Done is disabled too, so a stale edit cannot be saved after the list has been cleared.
        if (image == null)
        {
            exifListView.Items.Clear();
            editTaskPanel.Visible = false;
            okEditButton.Enabled = false;
        }
        else
        {
            editTaskPanel.Visible = false;
            // The edit panel is hidden first, so an edit left open from the previous image cannot
            // be saved against the new one.
            this.LoadExifEditor(image);
            this.SortExifTagsWithCurrentlySelectedPriority();
        }
    }

    /// <summary>
    /// Same flow as SetImage, but the caller's format decides support, and the editor wraps the
    /// bitmap itself instead of a copy of its properties.
    /// </summary>
    public void SetImageAs(Bitmap image, ImageFormat format)
    {
        editStateChanged = false;

        if (image == null)
        {
            exifListView.Items.Clear();
            editTaskPanel.Visible = false;
            okEditButton.Enabled = false;
        }
        else
        {
            editTaskPanel.Visible = false;
            // The load happens before the refresh because the refresh reads from the editor that
            // the load has just replaced.
            LoadExifEditor( image, format );
            SortExifTagsWithCurrentlySelectedPriority();
        }
    }

    #region Device Independent Methods
    /// <summary>
    /// Returns the control to its unloaded state. The next column sort starts ascending again, and
    /// the "not supported" panel is shown until another image is set.
    /// </summary>
    public void ClearImage()
    {
        if(exifEditor != null )
        {
            exifEditor.Dispose();
        }

        exifEditor = null;
        sortAscending       = true;
        currentExifTag      = null;
        valueBeforeEdit     = null;
        valueDataBeforeEdit = 0;
        editStateChanged    = false;
        infoPanelsHost.SelectedPanel = imageNotSupportedHostedPanel;
    }

    /// <summary>
    /// Returns null when nothing is loaded. Otherwise it returns the editor's bitmap, which after
    /// SetImage is the internal 1x1 bitmap and after SetImageAs is the caller's bitmap.
    /// </summary>
    public Bitmap GetBitmap()
    {
        if( exifEditor == null )
        {
            return null;
        }
        return exifEditor.Bitmap;
    }

    /// <summary>
    /// True after any successful edit, add or delete since the last load, clear or write.
    /// </summary>
    public bool IsModified()
    {
        return editStateChanged;
    }
    #endregion

    /// <summary>
    /// Writes only when there are unsaved changes and discards the editor that WriteMetadata
    /// returns.
    /// </summary>
    public void SaveMetadata(Bitmap image)
    {
        this.WriteMetadata(image, false);
    }

    /// <summary>
    /// Returns a new editor over the target image holding exactly the edited property set. It
    /// returns null when no editor is loaded, or when nothing changed and the force flag is false.
    /// </summary>
    public ExifEditor WriteMetadata(Bitmap image, Boolean forceSaveToInputImage)
    {
        ExifEditor newExifEditor = null;
        if( exifEditor != null )
        {
            // The force flag lets a caller copy the metadata onto a new image even when nothing
            // was edited.
            if( editStateChanged || forceSaveToInputImage)
            {
                newExifEditor = new ExifEditor(image);

                // Remove Any Current Exif Info From The Target Image

                foreach(Int32 i in newExifEditor.Bitmap.PropertyIdList)
                {
                    newExifEditor.RemoveProperty(i);
                }

                // Copy The Edited Exif Info Onto The Target Image

                foreach(PropertyItem item in exifEditor.GetAllProperties())
                {
                    newExifEditor.SetProperty(item.Type, item.Id, item.Value);
                }
            }
        }
        // The modified flag is cleared on every path, including the paths that write nothing.
        editStateChanged            = false;
        return newExifEditor;
    }
    #endregion
    #endregion
    // **************************************************************************************
    #region Control Interface Methods

    private void readOnlyCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SortExifTagsWithCurrentlySelectedPriority();
    }

    /// <summary>
    /// The comparer gets the clicked column index and the current direction, and assigning it makes
    /// the ListView re-sort. The flag then flips, so the first click sorts ascending and the next
    /// one descending.
    /// </summary>
    private void exifListView_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        exifListView.ListViewItemSorter = new ListViewColumnComparer(e.Column, sortAscending);
        sortAscending = !sortAscending;
    }

    /// <summary>
    /// Keeps the context menu and the description panel in step with the selection. With nothing
    /// selected, both menu items are disabled and the prompt text comes back.
    /// </summary>
    private void exifListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (exifListView.SelectedItems == null || exifListView.SelectedItems.Count == 0)
        {
            editExifTagMenuItem.Enabled = false;
            removeExifTagMenuItem.Enabled = false;
            readOnlyLabel.Text = "Select an item";
            return;
        }

        // Editing works on one tag only, while removal accepts any number of selected rows.
        editExifTagMenuItem.Enabled = exifListView.SelectedItems.Count == 1;
        removeExifTagMenuItem.Enabled = true;

        // The description shown is always that of the first selected row, looked up from the
        // decimal id in its Tag.
        String description = ExifEditor.GetTagDescription((EXIFIDCodes)Int32.Parse((String)exifListView.SelectedItems[0].Tag));

        if (!String.IsNullOrEmpty(description))
        {
            readOnlyLabel.Text = description;
            return;
        }

        readOnlyLabel.Text = "No description available.";
    }

    private void exifListView_ItemActivate(Object sender, EventArgs e)
    {
        ShowCurrentExifTagForEditing();
    }

    private void addExifTagsButton_Click(object sender, EventArgs e)
    {
        AddNewExifTagItems();
    }

    private void editExifTagMenuItem_Click(object sender, EventArgs e)
    {
        ShowCurrentExifTagForEditing();
    }

    private void removeExifTagMenuItem_Click(object sender, EventArgs e)
    {
        RemoveExifItems();
    }

    private void refreshExifTagsMenuItem_Click(object sender, EventArgs e)
    {
        RefreshTags();
    }

    /// <summary>
    /// Asks for confirmation with No as the default button. It then removes every selected tag and
    /// raises the deleting, deleted or delete-failed notification.
    /// </summary>
    private void RemoveExifItems()
    {
        DialogResultType confirmRemove = MsgBox.Show(Event_Messages.DialogMessages.removeSelectedExifTags, Event_Messages.DialogMessages.removeSelectedExifTagsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);

        // Any answer other than Yes leaves everything unchanged and raises no notification.
        if (confirmRemove != DialogResultType.Yes)
        {
            return;
        }

        EXIFIDCodes iD                         = EXIFIDCodes.Unknown;
        PropertyItem[] tempPropertyItemCopies  = new PropertyItem[ exifListView.SelectedItems.Count ];

        // Copies Of The Selected Items Are Taken In Advance, Since The List Changes While Deleting

        ExifTag[] tempExifTagCopies     = new ExifTag[ exifListView.SelectedItems.Count ];

        try
        {
            for (Int32 i = 0; i < exifListView.SelectedItems.Count; i++)
            {
                iD = ( EXIFIDCodes ) Int32.Parse ( (string) exifListView.SelectedItems[i].Tag );               

                tempPropertyItemCopies[ i ]         = exifEditor.GetPropertyByID( ( int ) iD);

                tempExifTagCopies[ i ]              = exifEditor.GetTagDetailsByID(iD);
            }

            // Observers receive the property items and tag details before anything is removed.
            OnDeletingTags(this, new ExifEventArgs(tempPropertyItemCopies, tempExifTagCopies));            

            for (Int32 i = 0; i < exifListView.SelectedItems.Count; i++)
            {
                // Removal goes by the id of the captured property item. The list is not refreshed
                // until the loop ends, so the selection count stays stable while it runs.
                exifEditor.RemoveProperty(tempPropertyItemCopies[ i ].Id);

                editStateChanged                    = true;
            }

            editStateChanged            = true;
            // The refresh rebuilds the list from the editor, which drops the removed rows.
            RefreshTags();
            OnTagsDeleted(this, new ExifEventArgs(tempPropertyItemCopies, tempExifTagCopies));
        }
        catch (System.Exception e)
        {
            // Any exception, whether from parsing, lookup or removal, is reported, and the failure
            // notification gets the arrays as filled so far. Slots not reached are still null.
            MsgBox.Show( String.Format( Event_Messages.DialogMessages.removeExifSelectionFailed, e.Message), Event_Messages.DialogMessages.removeExifSelectionTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, this);
            OnDeleteFailed(this, new ExifEventArgs(tempPropertyItemCopies, tempExifTagCopies));
        }
    }

    /// <summary>
    /// Shows the tag chooser. When the user confirms, it adds each chosen tag the image does not
    /// already have and reports how many were added and how many already existed.
    /// </summary>
    private void AddNewExifTagItems()
    {
        ExifTagSelectionForm tagChooser     = new ExifTagSelectionForm();

        DialogResult result             = tagChooser.ShowDialog(this);

        if (result == DialogResult.OK)
        {
            Int32    success            = 0;
            Int32    failed             = 0;
            ExifTag[] tags              = tagChooser.GetSelectedTags();

            PropertyItem[] tempPropertyItemCopies  = new PropertyItem[ tags.Length ];

            // Takes a snapshot of each chosen tag's existing property. A null entry marks a tag
            // that is absent and can be added.
            for (Int32 i = 0; i < tags.Length; i++)
            {
                tempPropertyItemCopies[ i ]    = exifEditor.GetPropertyByID( tags[ i ].ID );
            }

            if( tags != null )
            {
                try
                {
                    OnAddingTags(this, new ExifEventArgs(tempPropertyItemCopies, tags));

                    for (Int32 i = 0; i < tags.Length; i++)
                    {
                        // Adding a tag fills its slot with the new property, so the tags-added
                        // notification sees the items as they ended up.
                        if (tempPropertyItemCopies[ i ] == null)     // Check If Item Exists Already
                        {
                            exifEditor.SetProperty(tags[ i ]);          // Add The New Item

                            tempPropertyItemCopies[ i ]    = exifEditor.GetPropertyByID(tags[ i ].ID);

                            success++;
                        }
                        else
                        {
                            // Tags already present are counted, not overwritten.
                            failed++;
                        }
                    }

                    // An exception from any add skips this notification and raises add-failed
                    // instead. The counts up to that point still drive the message below.
                    OnTagsAdded(this, new ExifEventArgs(tempPropertyItemCopies, tags));
                }
                catch
                {
                    OnAddFailed(this, new ExifEventArgs(tempPropertyItemCopies, tags));
                }
            }

            MessageBoxIcon icon     = MessageBoxIcon.Information;
            String text             = Event_Messages.DialogMessages.confirmAddTagInformation;
            String title            = Event_Messages.DialogMessages.confirmAddTagTitle;

            // Picking the message: with 3 tags chosen and 1 already present, success is 2 and
            // failed is 1, so the information text gets the single "already exists" suffix. With 0
            // added and 2 existing, the failure text and title get the count-formatted suffix.
            if (success == 0)
            {
                icon                = MessageBoxIcon.Hand;
                text                = Event_Messages.DialogMessages.confirmAddTagFailMessage;
                title               = Event_Messages.DialogMessages.confirmAddTagFailTitle;
            }
            
            // The suffix is chosen by count: one existing tag gets the singular text, more than
            // one gets the formatted text with the count.
            if (failed > 0)
            {
                if (failed > 1)
                {
                    text            += String.Format(Event_Messages.DialogMessages.confirmAddTagExistsMultiple, failed);
                }
                else
                {
                    text            += Event_Messages.DialogMessages.confirmAddTagExists;
                }
            }

            MsgBox.Show( text, title, MessageBoxButtons.OK, icon, this);

            // After any successful add, the flat list is switched on, so every property is shown,
            // including tags that are not in the group map.
            if (success > 0)
            {
                readOnlyCheckBox.Checked = true;
                editStateChanged         = true;
                RefreshTags();
            }
        }
    }

    /// <summary>
    /// Opens the edit panel for the first selected row. It chooses the hosted editor from the tag's
    /// edit mode and records the pre-edit value that the change handlers compare against.
    /// </summary>
    private void ShowCurrentExifTagForEditing()
    {
        bool isEditButtonClickable  = false;

        if( exifListView.SelectedItems == null || exifListView.SelectedItems.Count == 0 )
        {
            return;
        }

        // Uses the decimal id string stored in the row's Tag.
        EXIFIDCodes iD              = (EXIFIDCodes)Int32.Parse((String)exifListView.SelectedItems[0].Tag);

        currentExifTag              = exifEditor.GetTagDetailsByID(iD);

        if (currentExifTag != null)
        {
            editTaskPanel.Text      = String.Format(Event_Messages.DialogMessages.editBarTitle, currentExifTag.Title, Event_Messages.DialogMessages.editBarHex + currentExifTag.ID.ToString(Event_Messages.DialogMessages.hexCodeFormatParameter));
        }

        // A tag without details is handled as Row, which only shows the "not supported for
        // editing" message.
        ExifEditModes editMode      = (currentExifTag != null) ? currentExifTag.EditMode : ExifEditModes.Row;

        EXIFIDCodes exifId          = iD;

        switch (editMode)
        {
            // The numerator goes into the upper text box and the denominator into the lower one.
            // SaveCurrentExifTag and the Validated handler read them in this same order.
            case ExifEditModes.ReadOnlyRational:
                restrictedPanelsHost.SelectedPanel  = readOnlyHostedPanel;

                RationalNumber rational         = exifEditor.GetRationalValue(exifEditor.GetPropertyByID((int)exifId));

                // The snapshot is the numerator and denominator text joined together, so 10 and 3
                // give "103". readOnlyRationalTextbox_TextChanged builds the same join from the
                // two boxes.
                valueBeforeEdit                 = rational.Numerator.ToString() + rational.Denominator.ToString();

                readOnlyRationalDivisorTextBox.Text     = rational.Numerator.ToString();
                readOnlyRationalDividendTextBox.Text    = rational.Denominator.ToString();

                // The quotient is shown with at most three decimals, so 5/2 gives "2.5" and 1/3
                // gives "0.333", followed by the tag's units.
                readOnlyDividerLabel.Text       = rational.GetResult().ToString("0.###");
                readOnlyDividerLabel.Text       += currentExifTag.Units;                    
                
                break;

            // Sets up the section and value drop-downs. The section list is used only when the tag
            // has more than one section.
            case ExifEditModes.RestrictedList:
                restrictedPanelsHost.SelectedPanel  = restrictedHostedPanel;
                restrictedSectionsComboBox.Items.Clear();
                // The section controls are disabled for tags with one section, or with a null
                // section array.
                bool multipleSections           = ( currentExifTag.Sections != null) && ( currentExifTag.Sections.Length > 1 );
                restrictedSectionsLabel.Enabled = restrictedSectionsComboBox.Enabled    = multipleSections;

                valueBeforeEdit                 = exifEditor.GetRawPropertyString( ( EXIFIDCodes ) currentExifTag.ID );
                // The raw property string must parse as an integer. If it does not, the exception
                // leaves the method before the panel is shown.
                valueDataBeforeEdit             = Int64.Parse(valueBeforeEdit);

                if( multipleSections )
                {
                    foreach( ExifTagSection section in currentExifTag.Sections )
                    {
                        restrictedSectionsComboBox.Items.Add( section );
                    }

                    // Changing the index from -1 to 0 raises SelectedIndexChanged, and that
                    // handler fills the value list for the first section.
                    restrictedSectionsComboBox.SelectedIndex        = 0;
                }
                else
                {
                    String value                                    = exifEditor.GetPropertyString( ( EXIFIDCodes ) currentExifTag.ID, ( string ) null );
                    // With a single section, the values are filled straight from the first section
                    // and the current display string is preselected.
                    PopulateRestrictedValuesFromExifTagSection( currentExifTag.Sections[ 0 ], value );
                }

                break;

            // Shows only the explanatory label, and Done stays disabled.
            case ExifEditModes.Row:
                restrictedPanelsHost.SelectedPanel  = unknownDataHostedPanel;

                break;

            case ExifEditModes.RationalTime:
                DateTime date;

                try
                {
                    date                        =  ExifEditor.ConvertToDateTime(exifEditor.GetRawPropertyString(exifId));
                }
                catch
                {
                    // When the stored text cannot be converted to a date, the current time is used
                    // and the user is told. Done starts enabled, so that replacement value can be
                    // saved without further change.
                    DateTime now                    = DateTime.Now;
                    MsgBox.Show(String.Format( Belteno_Exif_Messages.exifInvalidDateTimeDescription, now.ToString()), Belteno_Exif_Messages.exifInvalidDateTimeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, this);
                    date                            = now;
                    isEditButtonClickable           = true;
                }

                restrictedPanelsHost.SelectedPanel  = rationalHostedPanel;

                // Both pickers hold the same DateTime. The date picker shows its date part and the
                // time picker its time part, and the save combines them.
                rationalPricisionDateTimePicker.Value   =
                                    rationalDateDateTimePicker.Value    = date;

                // The snapshot is formatted with the first extraction format.
                // rationalDateTimePicker_ValueChanged compares it with the second and third
                // formats joined together.
                valueBeforeEdit                     = rationalPricisionDateTimePicker.Value.ToString(Visions_Control_Format_Parameters.dateTimePickerExtractionFormat1);
                break;

            // Standard and Ascii tags share the free-text box. The value is parsed by the tag's
            // type when it is saved.
            case ExifEditModes.Standard:
            case ExifEditModes.Ascii:
                ApplyExifTagFilter(exifId);

                break;
        }
        // Set after the switch because filling the editors above raises their change handlers,
        // which may already have enabled Done. This line gives the final state.
        okEditButton.Enabled                = isEditButtonClickable;
        editTaskPanel.Visible               = true;
    }

    /// <summary>
    /// Loads the tag's raw string into the text box and records it as the pre-edit value.
    /// </summary>
    private void ApplyExifTagFilter(EXIFIDCodes id)
    {
        // The title stored in Tag is used as the field name in the range-validation message.
        asciiTextBox.Tag                    = currentExifTag.Title;
        restrictedPanelsHost.SelectedPanel  = asciiHostedPanel;
        asciiTextBox.Text                   = exifEditor.GetRawPropertyString(id);
        valueBeforeEdit                     = asciiTextBox.Text;
    }

    private void okEditButton_Click(object sender, EventArgs e)
    {
        SaveCurrentExifTag();
    }

    /// <summary>
    /// Writes the value from the active hosted editor back to the tag using its edit mode and type.
    /// It raises editing before the write and edited or edit-failed after, then closes the panel.
    /// </summary>
    private void SaveCurrentExifTag()
    {
        Boolean success         = true;

        PropertyItem[] item     = new PropertyItem[ 1 ];
        // The property is fetched before the change and is passed to all three notifications.
        item[ 0 ]               = exifEditor.GetPropertyByID(currentExifTag.ID);

        ExifTag[] tag           = new ExifTag[ 1 ];
        tag[ 0 ]                = currentExifTag;

        // Raised before the write, so handlers see the value as it was.
        OnEditingTag(this, new ExifEventArgs(item, tag));

        try
        {
            ExifEditModes editMode  = currentExifTag.EditMode;

            switch (editMode)
            {
                // Writes the working bit-packed value built by the drop-downs, narrowed to the
                // tag's integer width. Any other type counts as a failure.
                case ExifEditModes.RestrictedList:
                    EXIFPropertyTypes expropType = currentExifTag.Type;
                    switch(expropType)
                    {
                    case EXIFPropertyTypes.UShort:
                        exifEditor.SetProperty(currentExifTag.ID, (UInt16)valueDataBeforeEdit);
                        break;
                    case EXIFPropertyTypes.ULong:
                        exifEditor.SetProperty(currentExifTag.ID, (UInt32)valueDataBeforeEdit);
                        break;
                    default:
                        success = false;
                        break;
                    }

                    break;
                // Rational and SRational tags get the two box values. The last argument marks the
                // signed form, and any other type fails.
                case ExifEditModes.ReadOnlyRational:
                    EXIFPropertyTypes expropType2 = currentExifTag.Type;

                    if(expropType2 == EXIFPropertyTypes.Rational)
                    {
                        exifEditor.SetProperty(currentExifTag.ID, Int64.Parse(readOnlyRationalDivisorTextBox.Text), Int64.Parse(readOnlyRationalDividendTextBox.Text), false);
                    }
                    else if(expropType2 == EXIFPropertyTypes.SRational)
                    {
                        exifEditor.SetProperty(currentExifTag.ID, Int64.Parse(readOnlyRationalDivisorTextBox.Text), Int64.Parse(readOnlyRationalDividendTextBox.Text), true);
                    }
                    else
                    {
                        success     = false;
                    }

                    break;
                // Only ASCII-typed tags are accepted. The date comes from the date picker and the
                // hour, minute and second from the time picker, and the tag's EncodeAs setting
                // controls the stored text.
                case ExifEditModes.RationalTime:
                    EXIFPropertyTypes expropType3 = currentExifTag.Type;

                    if(expropType3 == EXIFPropertyTypes.ASCII)
                    {
                        DateTime dateTime           = new DateTime(  rationalDateDateTimePicker.Value.Year,
                                                                    rationalDateDateTimePicker.Value.Month,
                                                                    rationalDateDateTimePicker.Value.Day,
                                                                    rationalPricisionDateTimePicker.Value.Hour,
                                                                    rationalPricisionDateTimePicker.Value.Minute,
                                                                    rationalPricisionDateTimePicker.Value.Second);

                        exifEditor.SetProperty(currentExifTag.ID, dateTime, currentExifTag.EncodeAs);
                    }
                    else
                    {
                        success     = false;
                    }

                    break;
                // The text is parsed by the tag's declared type. Text that does not parse, or that
                // overflows that type, throws and ends up in the catch below as a failure.
                case ExifEditModes.Standard:
                case ExifEditModes.Ascii:
                    switch (currentExifTag.Type)
                    {
                        case EXIFPropertyTypes.ASCII:
                            exifEditor.SetProperty(currentExifTag.ID, asciiTextBox.Text, currentExifTag.EncodeAs);
                            break;
                        case EXIFPropertyTypes.Double:
                            exifEditor.SetProperty(currentExifTag.ID, Double.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.Float:
                            exifEditor.SetProperty(currentExifTag.ID, Single.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.SByte:
                            exifEditor.SetProperty(currentExifTag.ID, SByte.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.Short:
                            exifEditor.SetProperty(currentExifTag.ID, Int16.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.SLong:
                            exifEditor.SetProperty(currentExifTag.ID, Int32.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.Byte:
                            exifEditor.SetProperty(currentExifTag.ID, Byte.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.UShort:
                            exifEditor.SetProperty(currentExifTag.ID, UInt16.Parse(asciiTextBox.Text));
                            break;
                        case EXIFPropertyTypes.ULong:
                            exifEditor.SetProperty(currentExifTag.ID, UInt32.Parse(asciiTextBox.Text));
                            break;
                        default:
                            success = false;
                            break;
                    }

                    break;
                default:
                    success         = false;
                    break;
            }
        }
        catch
        {
            // Every exception is turned into the same failure message and notification, and
            // nothing is rethrown.
            success             = false;
        }            

        // On failure the list row keeps its old value. On success the row is refreshed from the
        // editor and the modified flag is set.
        if( !success )
        {
            MsgBox.Show(Event_Messages.DialogMessages.exifSaveFailed,
                        Event_Messages.DialogMessages.exifSaveFailedTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        this);
            
            OnEditFailed(this, new ExifEventArgs(item, tag));
        }
        else
        {
            editStateChanged    = true;
            UpdateExifListItem(currentExifTag);
            OnEditedTag(this, new ExifEventArgs(item, tag));
        }

        // The panel closes on both outcomes, so a failed save has to be reopened to try again.
        editTaskPanel.Visible   = false;
    }

    private void cancelEditButton_Click(object sender, EventArgs e)
    {
        HideEditPanel();
    }

    private void HideEditPanel()
    {
        editTaskPanel.Visible = false;
    }

    /// <summary>
    /// Done is enabled only while the text differs from the snapshot, so typing a value and then
    /// restoring it disables Done again.
    /// </summary>
    private void asciiTextBox_TextChanged(object sender, EventArgs e)
    {
        okEditButton.Enabled = ( asciiTextBox.Text != valueBeforeEdit );
    }

    private void asciiTextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        CheckForEnterKeyPress(e);
    }

    private void rationalDateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
    {
        CheckForEnterKeyPress(e);
    }

    private void readOnlyRationalTextbox_KeyPress(object sender, KeyPressEventArgs e)
    {
        CheckForEnterKeyPress(e);
    }

    private void restrictedComboBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        CheckForEnterKeyPress(e);
    }

    private void readOnlyRationalTextbox_TextChanged(object sender, EventArgs e)
    {
        // Rebuilds the numerator-then-denominator join used for the snapshot, so "10"+"3" against
        // "103" counts as unchanged.
        okEditButton.Enabled = ( readOnlyRationalDivisorTextBox.Text + readOnlyRationalDividendTextBox.Text != valueBeforeEdit );
    }

    private void rationalDateTimePicker_ValueChanged(object sender, EventArgs e)
    {
        // Runs for both pickers. It joins the date part and the time part in the two extraction
        // formats and compares the result with the snapshot.
        okEditButton.Enabled = rationalDateDateTimePicker.Value.ToString(Visions_Control_Format_Parameters.dateTimePickerExtractionFormat2)
                                +   rationalPricisionDateTimePicker.Value.ToString(Visions_Control_Format_Parameters.dateTimePickerExtractionFormat3) != valueBeforeEdit;
    }

    /// <summary>
    /// When the section changes, the value list is rebuilt with that section's allowed values, and
    /// the entry matching the current working value is preselected.
    /// </summary>
    private void restrictedSectionsComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        String sectionName          = null;

        if (restrictedSectionsComboBox.Items != null)
        {
            if (restrictedSectionsComboBox.Items.Count > 0)
            {
                ExifTagSection section  = (ExifTagSection)restrictedSectionsComboBox.SelectedItem;
                sectionName             = section.Name;
            }
        }

        // The lookup gets the tag id, the section name (null when the list is empty) and the
        // working value as a decimal string, and its result is the text to preselect.
        String value                = ExifEditor.GetSingleTagValue((EXIFIDCodes)currentExifTag.ID, sectionName, valueDataBeforeEdit.ToString());
        // Sections were added to the combo box in array order, so the selected index also indexes
        // currentExifTag.Sections.
        PopulateRestrictedValuesFromExifTagSection(currentExifTag.Sections[ restrictedSectionsComboBox.SelectedIndex ], value);
    }

    /// <summary>
    /// Folds the chosen value into the working value. With sections, it replaces only that
    /// section's bits; without them, it replaces the whole value.
    /// </summary>
    private void restrictedValuesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Returns without doing anything before any tag has been opened for editing, while the
        // snapshot is still null.
        if (valueBeforeEdit == null)
        {
            return;
        }

        Int64 value                 = valueDataBeforeEdit;

        ExifTagValue tempValue      = (ExifTagValue)restrictedValuesComboBox.SelectedItem;

        // The Selected Value Replaces The Bits Of The Selected Section: The Section's Mask Is Cleared
        // From The Current Data, Then The New Value Is Shifted Into Place

        if (restrictedSectionsComboBox.Items != null && restrictedSectionsComboBox.Items.Count > 0)
        {
            ExifTagSection selectedSection  = (ExifTagSection)restrictedSectionsComboBox.SelectedItem;

            // Example: a working value of 45 (0x2D) with mask 0x0C, MaskStart 2 and raw value "1"
            // becomes 0x21 after the mask bits are cleared, and 0x25 (37) after 1 << 2 is ORed in.
            value                           &= ( 0xFFFFFFFF ^ selectedSection.Mask );
            value                           |= ( Int64.Parse( tempValue.Raw ) << ( Int32 )selectedSection.MaskStart );

            valueDataBeforeEdit                 = value;
        }
        else
        {
            // Without sections, the raw value of the chosen entry becomes the whole working value.
            valueDataBeforeEdit                 = Int64.Parse( tempValue.Raw );
        }

        // Compared as decimal strings with the raw snapshot. Selecting the original value back
        // disables Done again.
        okEditButton.Enabled        = valueDataBeforeEdit.ToString() != valueBeforeEdit;
    }

    /// <summary>
    /// Runs only after validation succeeds for either box. It recomputes the shown quotient and
    /// enables Done.
    /// </summary>
    private void readOnlyRationalTextbox_Validated(object sender, EventArgs e)
    {
        Int64 numerator             = Int64.Parse(readOnlyRationalDivisorTextBox.Text);
        Int64 denominator           = Int64.Parse(readOnlyRationalDividendTextBox.Text);
        // Single-precision division, so 5 and 2 give 2.5. The lower box's validation rejects zero
        // before this handler can run for it.
        Single rational             = ( ( Single )numerator / ( Single )denominator );
        readOnlyDividerLabel.Text   = rational.ToString("0.###");
        readOnlyDividerLabel.Text   += currentExifTag.Units;
        okEditButton.Enabled        = true;
    }

    /// <summary>
    /// Shared key handler for every editor. Enter saves the tag and Escape closes the panel, and
    /// marking the key handled stops the control from processing it further.
    /// </summary>
    private void CheckForEnterKeyPress(KeyPressEventArgs e)
    {
        // '\r' is the character that the Enter key produces.
        if (e.KeyChar == '\r')
        {
            e.Handled = true;
            SaveCurrentExifTag();
        }
        else if (e.KeyChar == (Char)0x1B) // VK_ESC
        {
            e.Handled = true;
            HideEditPanel();
        }
    }

    /// <summary>
    /// Keyboard counterpart of the context menu: Return opens the first selected tag for editing,
    /// and Delete asks to remove the selected tags.
    /// </summary>
    private void exifListView_KeyUp(Object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Return)
        {
            ShowCurrentExifTagForEditing();
            e.Handled = true;
        }
        else if (e.KeyData == Keys.Delete)
        {
            e.Handled = true;
            RemoveExifItems();
        }
    }

    /// <summary>
    /// Used by the denominator box, where zero is rejected. A cancelled validation also suppresses
    /// the Validated handler.
    /// </summary>
    private void nonZeroTextbox_Validating(Object sender, CancelEventArgs e)
    {
        e.Cancel                    = !DetermineIfValueIsInExifTagRange((System.Windows.Forms.TextBox)sender, false);
    }

    /// <summary>
    /// Used by the free-text and numerator boxes, where zero is allowed.
    /// </summary>
    private void anyValueTextbox_Validating(Object sender, CancelEventArgs e)
    {
        e.Cancel                    = !DetermineIfValueIsInExifTagRange((System.Windows.Forms.TextBox)sender, true);
    }

    /// <summary>
    /// Replaces the value list with the section's entries and selects the first one whose text
    /// starts with the given string. A section with null values leaves the list empty.
    /// </summary>
    private void PopulateRestrictedValuesFromExifTagSection( ExifTagSection exifSectionTag, String valueString )
    {
        restrictedValuesComboBox.Items.Clear();

        if(  exifSectionTag.Values != null )
        {
            foreach( ExifTagValue section in exifSectionTag.Values )
            {
                restrictedValuesComboBox.Items.Add( section );
            }

            // FindString returns -1 when nothing matches, and an index of -1 leaves no value
            // selected.
            restrictedValuesComboBox.SelectedIndex = restrictedValuesComboBox.FindString( valueString );
        }
    }

    /// <summary>
    /// Returns true when the text parses as the current tag's type and passes the zero rule.
    /// Otherwise it puts a default value into the box, shows the allowed range and returns false.
    /// With no tag open, anything is accepted.
    /// </summary>
    private Boolean DetermineIfValueIsInExifTagRange( System.Windows.Forms.TextBox textBox, Boolean allowZero )
    {
        if( currentExifTag == null )
        {
            return true;
        }

        String valueString          = textBox.Text;

        // An empty box gets the default value, but valueString still holds the empty text captured
        // above, and that is what gets parsed.
        if( String.IsNullOrEmpty( textBox.Text ) )
        {
            textBox.Text            = allowZero
                                            ? "0"
                                            : Visions_Control_Format_Parameters.smallestNonZeroValue;
        }

        // TryParseValue uses the tag's type, so "300" passes for UShort but fails for Byte.
        if( TryParseValue( valueString, allowZero ) )
        {
            return true;
        }

        // On rejection, the box is reset to "0", or to the smallest non-zero value when zero is
        // not allowed.
        textBox.Text                = allowZero
                                            ? "0"
                                            : Visions_Control_Format_Parameters.smallestNonZeroValue;

        String exceptionMessage     =   Strings.invalidValueMessage        +
                                        ( allowZero
                                            ? "0"
                                            : Visions_Control_Format_Parameters.smallestNonZeroValue );

        String minimum              = "0";
        String maximum              = "0";

        // Range bounds come from the .NET type that matches the tag type. SRational shares the
        // Int32 range and Rational the UInt32 range, and any other type keeps "0" to "0".
        switch( currentExifTag.Type )
        {
            case EXIFPropertyTypes.Double:
                minimum             = Double.MinValue.ToString();
                maximum             = Double.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.Float:
                minimum             = Single.MinValue.ToString();
                maximum             = Single.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.SByte:
                minimum             = SByte.MinValue.ToString();
                maximum             = SByte.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.Short:
                minimum             = Int16.MinValue.ToString();
                maximum             = Int16.MaxValue.ToString();
                break;
            // A signed rational's parts are checked as 32-bit signed integers.
            case EXIFPropertyTypes.SLong:
            case EXIFPropertyTypes.SRational:
                minimum             = Int32.MinValue.ToString();
                maximum             = Int32.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.Byte:
                minimum             = Byte.MinValue.ToString();
                maximum             = Byte.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.UShort:
                minimum             = UInt16.MinValue.ToString();
                maximum             = UInt16.MaxValue.ToString();
                break;
            case EXIFPropertyTypes.ULong:
            case EXIFPropertyTypes.Rational:
                minimum             = UInt32.MinValue.ToString();
                maximum             = UInt32.MaxValue.ToString();
                break;
            default:
                break;
        }

        // When zero is not allowed, a zero lower bound, as for the unsigned types, is shown as the
        // smallest non-zero value.
        if( !allowZero && minimum == "0" )
        {
            minimum                 = Visions_Control_Format_Parameters.smallestNonZeroValue;
        }

        // Only the default case leaves the maximum at "0", and it is then shown as "1".
        if( !allowZero && maximum == "0" )
        {
            maximum                 = "1";
        }

        // Format arguments are the rejected text, the field name from the box's Tag, and the
        // minimum and maximum.
        MsgBox.Show( String.Format( exceptionMessage, valueString, (String)textBox.Tag, minimum, maximum ), Strings.invalidData, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, this );

        return false;
    }

    /// <summary>
    /// Parses the text as the tag's type and returns false on any parse failure or overflow, or on
    /// zero when zero is not allowed. Types not listed always pass.
    /// </summary>
    private Boolean TryParseValue( String valueString, bool allowZero )
    {
        String failure              = Strings.zeroValueMessage;

        try
        {
            switch ( currentExifTag.Type )
            {
	            case EXIFPropertyTypes.Double:
                    Double doubleValue      = Double.Parse( valueString );

                    // The zero rule is enforced by throwing, and the catch below turns that into a
                    // false result.
                    if( !allowZero && doubleValue == 0.0d )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.Float:
                    Single singleValue      = Single.Parse( valueString );

                    if( !allowZero && singleValue == 0.0f )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.SByte:
                    SByte sByteValue        = SByte.Parse( valueString );

                    if( !allowZero && sByteValue == 0 )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.Short:
                    Int16 shortValue          = Int16.Parse( valueString );

                    if( !allowZero && shortValue == 0 )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.SLong:
                case EXIFPropertyTypes.SRational:
                    Int32 sLongValue        = Int32.Parse( valueString );

                    if( !allowZero && sLongValue == 0 )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.Byte:
                    Byte byteValue          = Byte.Parse( valueString );

                    if( !allowZero && byteValue == 0 )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.UShort:
                    UInt16 uShortValue      = UInt16.Parse( valueString );

                    if( !allowZero && uShortValue == 0 )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                case EXIFPropertyTypes.ULong:
                case EXIFPropertyTypes.Rational:
                    UInt32 uLongValue       = UInt32.Parse( valueString );

                    if( !allowZero && uLongValue == 0u )
                    {
                        throw new ArgumentException( failure );
                    }

                    return true;

                // Types without a case, such as ASCII, are accepted as they are.
                default:
                    return true;
            }
        }
        catch
        {
            // Format, overflow, null and zero-rule exceptions all give the same false result.
            return false;
        }
    }
    #endregion
}
