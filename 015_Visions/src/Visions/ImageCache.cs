/*
 * Caches rendered bitmaps for each layer and zoom pair under a byte budget, keyed by a
 * LayerSnapshot built from both. Each bitmap's size is measured once and kept in a parallel
 * dictionary, so the running total can be reduced exactly when that entry is removed. Adding an
 * entry always trims afterwards. Removing an entry also removes the layers in its DependentBy list
 * at the same zoom, recursively. The methods that read or change the dictionaries run under one
 * lock object.
 */
using System.Collections.Generic;
using Dranefen.PluginsInterface.AutoDesigner;
using System.Drawing;
using System.Drawing.Imaging;

internal sealed class LayerSurfaceCache
{
	object locker=new object();
	long imageSizeInMemory;
	long maximumCacheSizeInBytes;

	Dictionary<LayerSnapshot, TargetSurface> imageSurfaceDic = new Dictionary<LayerSnapshot, TargetSurface>();
	Dictionary<LayerSnapshot, long> imageSizeDic = new Dictionary<LayerSnapshot, long>();

	public LayerSurfaceCache(long maximumCacheSizeInBytes)
	{
		this.maximumCacheSizeInBytes = maximumCacheSizeInBytes;
		imageSizeInMemory = 0;
	}

	public long GetCurrentSize()
	{
		return imageSizeInMemory;
	}

	public long GetMaxSize()
	{
		return maximumCacheSizeInBytes;
	}

	public void SetMaxSize(long maximumCacheSizeInBytes)
	{
		this.maximumCacheSizeInBytes = maximumCacheSizeInBytes;
		TrimToMaxSize();
	}

	public void Clear()
	{
		lock (locker)
		{
		foreach (KeyValuePair<LayerSnapshot, TargetSurface> pair in imageSurfaceDic)
		{
			// Add never stores a null TargetSurface, but its Surface may be null, which gives a
			// size of 0.
			if (pair.Value == null || pair.Value.Surface == null)
				continue;

			pair.Value.Surface.Dispose();
		}
		imageSizeInMemory = 0;
		imageSizeDic.Clear();
		imageSurfaceDic.Clear();
		}
	}

	public bool Contains(Layer weakLayer, double zoom)
	{
		bool result=false;
		lock (locker)
		{
			result = imageSurfaceDic.ContainsKey(new LayerSnapshot(weakLayer, zoom));
		}
		return result;

	}

	public void Add(Layer weakLayer, double zoom, TargetSurface targetSurface)
	{
		lock (locker)
		{
			LayerSnapshot layer = new LayerSnapshot(weakLayer, zoom);
			if (!imageSurfaceDic.ContainsKey(layer))
			{
				if (targetSurface != null)
				{
					long imageSize = imageSizeInBytes(targetSurface.Surface);
					// A bitmap at least as large as the whole budget is not cached, though
					// trimming still runs.
					if (imageSize < maximumCacheSizeInBytes)
					{
						imageSurfaceDic.Add(layer, targetSurface);
						imageSizeDic.Add(layer, imageSize);
						imageSizeInMemory += imageSize;
					}
				}
			}
			TrimToMaxSize();

		}
	}

	public void Remove(Layer weakLayer, double zoom)
	{
		lock (locker)
		{
			LayerSnapshot layer = new LayerSnapshot(weakLayer, zoom);
			if (imageSurfaceDic.ContainsKey(layer))
			{
				if (imageSurfaceDic[layer].Surface != null)
					imageSurfaceDic[layer].Surface.Dispose();
				imageSurfaceDic.Remove(layer);
				imageSizeInMemory -= imageSizeDic[layer];
				imageSizeDic.Remove(layer);
			}
			// Dependents are removed even when this layer had no cached entry.
			foreach (Layer dependentLayer in weakLayer.DependentBy)
			{
				Remove(dependentLayer, zoom);
			}
		}
	}

	public TargetSurface Get(Layer weakLayer, double zoom)
	{
		lock (locker)
		{
			// A missing key throws KeyNotFoundException rather than returning null.
			return imageSurfaceDic[new LayerSnapshot(weakLayer, zoom)];
		}
	}

	public void TrimToMaxSize()
	{
		lock (locker)
		{
			// A maximum of zero or less turns trimming off.
			if (maximumCacheSizeInBytes > 0 && this.imageSizeInMemory > maximumCacheSizeInBytes)
			{
				List<LayerSnapshot> layerList = new List<LayerSnapshot>();

				long sizeOfRemainingImages = this.imageSizeInMemory;
				// Picks entries in enumeration order until the remainder drops below the maximum.
				// For example, with total 120, max 100 and a first entry of 30, only that entry is
				// picked because 90 < 100.
				foreach (KeyValuePair<LayerSnapshot, TargetSurface> pair in imageSurfaceDic)
				{
					layerList.Add(pair.Key);
					sizeOfRemainingImages -= imageSizeDic[pair.Key];
					if (sizeOfRemainingImages < maximumCacheSizeInBytes)
						break;
				}
				// Removal runs after the enumeration has finished, because Remove changes the
				// dictionary.
				foreach (LayerSnapshot layer in layerList)
				{
					Remove(layer.GetLayer(), layer.GetOffset());
				}
			}
		}
	}


	private long imageSizeInBytes(System.Drawing.Bitmap b)
	{
		if (b == null)
		{
			return 0;
		}
		long bmpSize = 0;

		BitmapData bmpData = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.ReadOnly, b.PixelFormat);

		// Stride includes row padding, so it is counted in the size.
		bmpSize = bmpData.Stride * b.Height;

		b.UnlockBits(bmpData);

		return bmpSize;
	}

	public float GetUsagePercent()
	{
		return (float)imageSizeInMemory / maximumCacheSizeInBytes * 100f;
	}
}
