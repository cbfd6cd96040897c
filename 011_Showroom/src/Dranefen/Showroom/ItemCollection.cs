/*
 * A typed list of Item built on CollectionBase. When it is built with an ItemRegistry, Remove
 * first asks the registry to drop the item from its other collections and only then removes it
 * from this list. Add stamps each item with the position it was added at.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using SlimDX;
using SlimDX.Direct3D9;
using App.Showroom.Inventory;
namespace Dranefen.Showroom
{
    public sealed class ItemCollection : CollectionBase
    {
        /// <summary>
        /// This is null when the public constructor is used, and then Remove only affects this
        /// list.
        /// </summary>
        private ItemRegistry _scene;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemCollection()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ItemCollection(ItemRegistry scene)
        {
            _scene = scene;
        }
        public Item this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Item)List[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                List[index] = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Add(Item item)
        {
            int index = List.Add(item);
            // The value is not updated when earlier items are removed and later positions shift
            // down.
            item.ItemIndex = index;
            return index;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(Item item)
        {
            if (_scene != null)
            {
                _scene.RemoveItemFromCollections(item);
            }
            // CollectionBase throws ArgumentException for an item that is not in the list, and by
            // then the registry call has already run.
            List.Remove(item);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetItemIndex(Item item)
        {
            return List.IndexOf(item);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsItemInList(Item item)
        {
            // IndexOf compares with Equals, which is a reference comparison for Item unless it is
            // overridden.
            if (List.IndexOf(item) == -1)
            {
                return false;
            }
            return true;
        }
    }
}
