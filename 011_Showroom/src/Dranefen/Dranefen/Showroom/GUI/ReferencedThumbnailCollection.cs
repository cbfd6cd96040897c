/*
 * Holds Thumbnail objects in the ordered list that CollectionBase keeps, with typed add, remove,
 * lookup and index access, a copy from another collection, and three ways to read out each
 * thumbnail's Info.FullName in list order. Clearing goes through the OnClear override, which sets
 * Selected to false on every thumbnail still in the list before it is emptied, so CopyFrom
 * deselects the old contents before adding the new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dranefen.Showroom
{
    /// <summary>
    /// This Collection will contain thumbnail objects that might be referenced twice
    /// </summary>
    public sealed class ReferencedThumbnailCollection : System.Collections.CollectionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReferencedThumbnailCollection()
        {
        }

        /// <summary>
        /// Builds a new list holding the same items as source, in the same order; a null source
        /// fails when CopyFrom reads its Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReferencedThumbnailCollection(ReferencedThumbnailCollection source)
        {
            CopyFrom(source);
        }

        public Thumbnail this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The stored item is cast back to Thumbnail, so an item of another type would
                // throw here.
                return ((Thumbnail)(List[index]));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// The ref parameter is only read, and the value it holds is appended to the end of the
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ref Thumbnail thumbnail)
        {
            List.Add(thumbnail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(ref Thumbnail thumbnail)
        {
            List.Remove(thumbnail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetThumbnailIndex(ref Thumbnail thumbnail)
        {
            return List.IndexOf(thumbnail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsThumbnailInList(ref Thumbnail thumbnail)
        {
            bool flag;
            // IndexOf gives -1 only when no stored item equals the argument, so this returns the
            // same answer as Contains.
            if (List.IndexOf(thumbnail) == -1)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            return flag;
        }

        // Copies the contents of another Collection into this collection
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyFrom(ReferencedThumbnailCollection source)
        {
            int counter;
            Thumbnail t;
            // Clear runs OnClear first, so every thumbnail already in this list has Selected set
            // to false before the copy starts.
            Clear();
            counter = 0;
            while (counter < source.Count)
            {
                // Items are read by index and appended in order, so item 0 of source becomes item
                // 0 here.
                t = source[counter];
                Add(ref t);
                counter = counter + 1;
            }
        }

        // Returns a Filename array, filled with filenames of all thumbnails in this list
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFileNames()
        {
            string[] names;
            int counter;
            // The array is sized to Count, so an empty collection gives an empty array, and slot i
            // gets the full name of item i.
            names = new string[Count];
            for (counter = 0; counter < Count; counter = counter + 1)
            {
                names[counter] = this[counter].Info.FullName;
            }
            return names;
        }

        /// <summary>
        /// Gets a generic list of all filenames currently in this collection
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<string> GetFileNamesList()
        {
            System.Collections.Generic.List<string> thumbnailList;
            // Starting the list's capacity at Count means it does not grow while being filled.
            thumbnailList = new System.Collections.Generic.List<string>(Count);
            for (int i = 0; i < Count; i++)
            {
                thumbnailList.Add(this[i].Info.FullName);
            }
            return thumbnailList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFileNamesArray()
        {
            string[] names;
            int i;
            // Builds the same array as GetFileNames, using a while loop.
            names = new string[Count];
            i = 0;
            while (i < Count)
            {
                names[i] = this[i].Info.FullName;
                i = i + 1;
            }
            return names;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(ref Thumbnail thumbnail)
        {
            return List.Contains(thumbnail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(ref Thumbnail thumbnail)
        {
            return List.IndexOf(thumbnail);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClear()
        {
            Thumbnail tempThumb;
            System.Collections.IEnumerator enumerator;
            // CollectionBase calls this before it removes the items, so the enumerator still sees
            // every thumbnail.
            enumerator = GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    tempThumb = ((Thumbnail)(enumerator.Current));
                    tempThumb.Selected = false;
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable, and the finally
                // block does this even when a thumbnail throws.
                System.IDisposable disposable = (enumerator as System.IDisposable);
                if ((disposable != null))
                {
                    disposable.Dispose();
                }
            }
        }
    }
}
