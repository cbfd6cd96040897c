/*
 * Keeps a linear undo/redo stack of edit snapshots for one image and tracks whether the current
 * state matches the last save. Pushes append a snapshot, drop the oldest when full, and free the
 * redoable ones. Undo and Redo each swap a slot: they capture the current state, apply the stored
 * snapshot to the caller's bitmap, and leave the capture in that slot for the opposite step. The
 * bitmap goes by ref because a size change replaces it outright.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Dranefen.Imaging;

internal sealed class EditHistory
{
	private EditSnapshot[] entries;

	private int capacity;

	/// <summary>
	/// Number of undoable entries; slots from here up to count are redoable.
	/// </summary>
	private int position;

	private int count;

	/// <summary>
	/// Rises with each push and redo and falls with each undo; IsSaved compares it with
	/// savedVersion.
	/// </summary>
	private int version;

	private int savedVersion;

	/// <summary>
	/// A capacity below 1 is raised to 1.
	/// </summary>
	public EditHistory(int historyCapacity)
	{
		if (historyCapacity < 1)
		{
			historyCapacity = 1;
		}
		capacity = historyCapacity;
		entries = new EditSnapshot[historyCapacity];
	}

	public void PushBitmap(Bitmap value, Rectangle[] areas, string name)
	{
		// A save that lay in the redo branch this push discards can't be reached again: saved at
		// 3, undone to 1, then a push sets savedVersion to -1, so IsSaved stays false.
		if (savedVersion > version)
		{
			savedVersion = -1;
		}
		version++;
		// When full, the oldest snapshot is freed and the rest shift down: with capacity 3, slot 0
		// is released, slots 1-2 move to 0-1, and the new entry goes in slot 2.
		if (position == capacity)
		{
			entries[0].Release();
			for (int i = 1; i < capacity; i++)
			{
				entries[i - 1] = entries[i];
			}
			position--;
		}
		entries[position] = EditSnapshot.CreateFromBitmap(value, areas, name);
		position++;
		// A new edit ends the redo branch: count shrinks to position and later slots' images are
		// disposed.
		count = position;
		DisposeRedoEntries();
	}

	public void PushExif(ExifTag[] tags, PropertyItem[] items, ApplyMode contentType, string name)
	{
		if (savedVersion > version)
		{
			savedVersion = -1;
		}
		version++;
		if (position == capacity)
		{
			entries[0].Release();
			for (int i = 1; i < capacity; i++)
			{
				entries[i - 1] = entries[i];
			}
			position--;
		}
		entries[position] = EditSnapshot.CreateExifEdit(tags, items, contentType, name);
		position++;
		count = position;
		DisposeRedoEntries();
	}

	public void Undo(ref Bitmap value)
	{
		if (CanUndo())
		{
			version--;
			position--;
			EditSnapshot entry = entries[position];
			EditSnapshot result = EditSnapshot.Empty;
			switch (entry.Kind)
			{
			default:
				return;
			case EditKind.Exif:
			{
				ExifEditor exifEditor = new ExifEditor(value);
				// Each case first records state so Redo can reverse it (current metadata, or for
				// Remove the entry's own items), then undoes: Modify and Remove write the stored
				// items back, Add deletes the added tags by ID.
				switch (entry.ExifOperation)
				{
				case ApplyMode.Modify:
				{
					result = EditSnapshot.CreateExifEdit(entry.ExifTags, exifEditor.Bitmap.PropertyItems, entry.ExifOperation, entry.Description);
					PropertyItem[] propertyItems = entry.Image.PropertyItems;
					foreach (PropertyItem propertyItem in propertyItems)
					{
						exifEditor.SetProperty(propertyItem.Type, propertyItem.Id, propertyItem.Value);
					}
					break;
				}
				case ApplyMode.Remove:
				{
					result = EditSnapshot.CreateExifEdit(entry.ExifTags, entry.Image.PropertyItems, entry.ExifOperation, entry.Description);
					PropertyItem[] propertyItems = entry.Image.PropertyItems;
					foreach (PropertyItem propertyItem in propertyItems)
					{
						exifEditor.SetProperty(propertyItem.Type, propertyItem.Id, propertyItem.Value);
					}
					break;
				}
				case ApplyMode.Add:
				{
					result = EditSnapshot.CreateExifEdit(entry.ExifTags, exifEditor.Bitmap.PropertyItems, entry.ExifOperation, entry.Description);
					ExifTag[] array = entry.ExifTags;
					for (int j = 0; j < array.Length; j++)
					{
						ExifTag exifTag = array[j];
						exifEditor.RemoveProperty(exifTag.ID);
					}
					break;
				}
				}
				exifEditor = null;
				break;
			}
			case EditKind.Pixels:
				// Same size: only the recorded regions are swapped in place and the entry's image
				// is then freed. Otherwise the whole current bitmap is captured and disposed, and
				// the entry's image becomes the caller's bitmap.
				if (entry.OriginalSize == value.Size)
				{
					result = EditSnapshot.CreateFromBitmap(value, entry.Regions, entry.Description);
					EditSnapshot.RestorePixels(entry.Image, value, entry.Regions, entry.Bounds);
					entries[position].Release();
				}
				else
				{
					result = EditSnapshot.CreateFromBitmap(value, new Rectangle[1]
					{
						new Rectangle(0, 0, value.Width, value.Height)
					}, entry.Description);
					value.Dispose();
					value = entry.Image;
				}
				break;
			}
			// The capture replaces the entry, so Redo reads it from this same position.
			entries[position] = result;
		}
	}

	/// <summary>
	/// Mirrors Undo on the slot at position, then advances position.
	/// </summary>
	public void Redo(ref Bitmap value)
	{
		if (CanRedo())
		{
			version++;
			EditSnapshot item = entries[position];
			EditSnapshot result = EditSnapshot.Empty;
			switch (item.Kind)
			{
			default:
				return;
			case EditKind.Exif:
			{
				ExifEditor exifEditor = new ExifEditor(value);
				switch (item.ExifOperation)
				{
				case ApplyMode.Modify:
				{
					result = EditSnapshot.CreateExifEdit(item.ExifTags, exifEditor.Bitmap.PropertyItems, item.ExifOperation, item.Description);
					PropertyItem[] propertyItems = item.Image.PropertyItems;
					foreach (PropertyItem propertyItem in propertyItems)
					{
						exifEditor.SetProperty(propertyItem.Type, propertyItem.Id, propertyItem.Value);
					}
					break;
				}
				case ApplyMode.Add:
				{
					// The capture holds no items; undoing Add needs only the tag IDs.
					result = EditSnapshot.CreateExifEdit(item.ExifTags, null, item.ExifOperation, item.Description);
					PropertyItem[] propertyItems = item.Image.PropertyItems;
					foreach (PropertyItem propertyItem in propertyItems)
					{
						exifEditor.SetProperty(propertyItem.Type, propertyItem.Id, propertyItem.Value);
					}
					break;
				}
				case ApplyMode.Remove:
				{
					result = EditSnapshot.CreateExifEdit(item.ExifTags, item.Image.PropertyItems, item.ExifOperation, item.Description);
					ExifTag[] array = item.ExifTags;
					for (int j = 0; j < array.Length; j++)
					{
						ExifTag exifTag = array[j];
						exifEditor.RemoveProperty(exifTag.ID);
					}
					break;
				}
				}
				exifEditor = null;
				break;
			}
			case EditKind.Pixels:
				if (entries[position].OriginalSize == value.Size)
				{
					result = EditSnapshot.CreateFromBitmap(value, item.Regions, item.Description);
					EditSnapshot.RestorePixels(item.Image, value, item.Regions, item.Bounds);
					entries[position].Release();
				}
				else
				{
					result = EditSnapshot.CreateFromBitmap(value, new Rectangle[1]
					{
						new Rectangle(0, 0, value.Width, value.Height)
					}, item.Description);
					value.Dispose();
					value = item.Image;
				}
				break;
			}
			entries[position] = result;
			position++;
		}
	}

	/// <summary>
	/// Frees the stored snapshots and empties the stack; version is not changed, savedVersion
	/// returns to 0.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < count; i++)
		{
			entries[i].Release();
		}
		position = 0;
		count = 0;
		savedVersion = 0;
	}

	/// <summary>
	/// Covers every slot up to capacity, not only up to count; the snapshots stay in their slots.
	/// </summary>
	private void DisposeRedoEntries()
	{
		for (int i = position; i < capacity; i++)
		{
			if (entries[i].Image != null)
			{
				entries[i].Image.Dispose();
			}
		}
	}

	public EditSnapshot PeekUndo()
	{
		if (CanUndo())
		{
			return entries[position - 1];
		}
		return EditSnapshot.Empty;
	}

	public EditSnapshot PeekRedo()
	{
		if (CanRedo())
		{
			return entries[position];
		}
		return EditSnapshot.Empty;
	}

	public bool CanUndo()
	{
		return position > 0;
	}

	public bool CanRedo()
	{
		return position < count;
	}

	public bool HasHistory()
	{
		return count > 0;
	}

	public bool IsSaved()
	{
		return version == savedVersion;
	}

	public void MarkSaved()
	{
		savedVersion = version;
	}

	public int GetCapacity()
	{
		return capacity;
	}

	public int GetVersion()
	{
		return version;
	}
}
