using System.Collections;
using App.Showroom.Inventory;

namespace App.Showroom.Shelves
{
	/// <summary>
	/// The stack of the showroom's scenes; the last one is shown.
	/// </summary>
	public sealed class ShelfCollection : CollectionBase
	{
		public void Add(ItemRegistry scene)
		{
			List.Add(scene);
		}

		public ItemRegistry LastItem()
		{
			return (Count == 0) ? null : (ItemRegistry)List[Count - 1];
		}
	}
}
