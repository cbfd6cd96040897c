/*
 * Represents one undo step as either a pixel capture or a metadata record, and copies pixels
 * between full images and cropped captures. A pixel capture stores the bounding box of the edited
 * regions as a 32-bit ARGB bitmap, plus the regions and the image size at capture time; an Exif
 * record keeps tags, operation and, if given, property items on a 1x1 bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Dranefen.Imaging;

internal struct EditSnapshot
{
	public Bitmap Image;

	public Rectangle Bounds;

	public Rectangle[] Regions;

	public Size OriginalSize;

	public string Description;

	public EditKind Kind;

	public ApplyMode ExifOperation;

	public ExifTag[] ExifTags;

	/// <summary>
	/// All fields null or zero; PeekUndo and PeekRedo return it when nothing is available.
	/// </summary>
	public static readonly EditSnapshot Empty = default(EditSnapshot);

	public static EditSnapshot CreateFromBitmap(Bitmap value, Rectangle[] areas, string name)
	{
		EditSnapshot result = default(EditSnapshot);
		// With no regions, the whole image is one rectangle.
		if (areas == null || areas.Length == 0)
		{
			areas = new Rectangle[1]
			{
				new Rectangle(0, 0, value.Width, value.Height)
			};
		}
		result.Bounds = ImagingHelpers.GetBoundingBox(areas);
		Bitmap bitmap = new Bitmap(result.Bounds.Width, result.Bounds.Height, PixelFormat.Format32bppArgb);
		CopyPixels(value, bitmap, areas, result.Bounds);
		result.Kind = EditKind.Pixels;
		result.Image = bitmap;
		result.Regions = areas;
		result.OriginalSize = value.Size;
		result.Description = name;
		return result;
	}

	public static EditSnapshot CreateExifEdit(ExifTag[] tags, PropertyItem[] items, ApplyMode contentType, string name)
	{
		EditSnapshot result = default(EditSnapshot);
		result.Kind = EditKind.Exif;
		result.Regions = null;
		result.OriginalSize = Size.Empty;
		result.Description = name;
		result.ExifOperation = contentType;
		result.ExifTags = tags;
		// The 1x1 bitmap only carries property items; null entries are skipped, and a null array
		// leaves Image null.
		if (items != null)
		{
			result.Image = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
			ExifEditor exifEditor = new ExifEditor(result.Image);
			PropertyItem[] array = items;
			foreach (PropertyItem propertyItem in array)
			{
				if (propertyItem != null)
				{
					exifEditor.SetProperty(propertyItem.Type, propertyItem.Id, propertyItem.Value);
				}
			}
			exifEditor = null;
		}
		return result;
	}

	/// <summary>
	/// Copies each region pixel by pixel from absolute source coordinates to coordinates relative
	/// to subBounds: with bounds at (10, 20), pixel (12, 25) lands at (2, 5). Offsets are row ×
	/// stride + column × 4 with no clipping, so regions must lie inside source.
	/// </summary>
	public unsafe static void CopyPixels(Bitmap source, Bitmap subValue, Rectangle[] subAreas, Rectangle subBounds)
	{
		BitmapData bitmapData = source.LockBits(new Rectangle(Point.Empty, source.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData bitmapData2 = subValue.LockBits(new Rectangle(Point.Empty, subValue.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
		byte* ptr = (byte*)(void*)bitmapData.Scan0;
		byte* ptr2 = (byte*)(void*)bitmapData2.Scan0;
		for (int i = 0; i < subAreas.Length; i++)
		{
			Rectangle rectangle = subAreas[i];
			for (int j = rectangle.Left; j < rectangle.Right; j++)
			{
				for (int k = rectangle.Top; k < rectangle.Bottom; k++)
				{
					uint* ptr3 = (uint*)(ptr + (k * bitmapData.Stride + j * 4));
					uint* ptr4 = (uint*)(ptr2 + (k - subBounds.Top) * (nint)bitmapData2.Stride + (j - subBounds.Left) * 4);
					*(int*)ptr4 = (int)(*ptr3);
				}
			}
		}
		source.UnlockBits(bitmapData);
		subValue.UnlockBits(bitmapData2);
	}

	/// <summary>
	/// Inverse of CopyPixels: value is the cropped capture, read at bounds-relative offsets, and
	/// subValue the full image, written at absolute ones.
	/// </summary>
	public unsafe static void RestorePixels(Bitmap value, Bitmap subValue, Rectangle[] subAreas, Rectangle subBounds)
	{
		BitmapData bitmapData = value.LockBits(new Rectangle(Point.Empty, value.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
		BitmapData bitmapData2 = subValue.LockBits(new Rectangle(Point.Empty, subValue.Size), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
		byte* ptr = (byte*)(void*)bitmapData.Scan0;
		byte* ptr2 = (byte*)(void*)bitmapData2.Scan0;
		for (int i = 0; i < subAreas.Length; i++)
		{
			Rectangle rectangle = subAreas[i];
			for (int j = rectangle.Left; j < rectangle.Right; j++)
			{
				for (int k = rectangle.Top; k < rectangle.Bottom; k++)
				{
					uint* ptr3 = (uint*)(ptr + ((k - subBounds.Top) * bitmapData.Stride + (j - subBounds.Left) * 4));
					uint* ptr4 = (uint*)(ptr2 + (nint)k * (nint)bitmapData2.Stride + (nint)j * 4);
					*(int*)ptr4 = (int)(*ptr3);
				}
			}
		}
		value.UnlockBits(bitmapData);
		subValue.UnlockBits(bitmapData2);
	}

	/// <summary>
	/// As a struct, calling this on an array element clears that slot; on a copy it clears only the
	/// copy.
	/// </summary>
	public void Release()
	{
		if (Image != null)
		{
			Image.Dispose();
		}
		Regions = null;
		Image = null;
	}
}
