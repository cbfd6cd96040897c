/*
 * Keeps a two-way index between boards and the items placed on them. One dictionary holds each
 * board's items in the order they were added, and the other maps each item back to its single
 * board. AddItem, RemoveItem, ReplaceItem, RemoveBoard and Clear change both dictionaries together
 * so the two views stay in step. Lookups throw the nested exception types when a board, item or
 * match is absent. The Try variants catch any such failure and return null instead.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dranefen.Showroom;

namespace BoardItemIndexing
{
    /// <summary>
    /// An item can sit on at most one board, because any item already present in the reverse index
    /// is rejected. Enumerating yields the board dictionary's pairs, and each pair holds the live
    /// list rather than a snapshot.
    /// </summary>
    internal sealed class BoardMultiMap : IEnumerable<KeyValuePair<Board, System.Collections.Generic.List<object>>>
    {
        /// <summary>
        /// AddItem creates an entry on a board's first item. RemoveItem drops the entry when its
        /// list becomes empty, and RemoveBoard drops it outright.
        /// </summary>
        Dictionary<Board, List<object>> itemsByBoard = new Dictionary<Board, List<object>>();

        /// <summary>
        /// Keys use the item's Equals and GetHashCode, so two distinct objects that compare equal
        /// count as the same item.
        /// </summary>
        Dictionary<object, Board> boardByItem = new Dictionary<object, Board>();

        /// <summary>
        /// Thrown by AddItem and ReplaceItem when the incoming item is already indexed; the message
        /// text comes from StringDecoder.am.
        /// </summary>
        public class DuplicateItemException : Exception
        {
            public override string Message
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return StringDecoder.am("VQBuAGEAYgBsAGUAIAB0AG8AIABhAGQAZAAgAGQAYQB0AGEALgAgAEQAYQB0AGEAIABhAGwAcgBlAGEAZAB5ACAAZQB4AGkAcwB0AHMAIABmAG8AcgAgAHQAaABpAHMAIABiAG8AYQByAGQA");
                }
            }
        }
        /// <summary>
        /// Thrown by GetBoard for an unknown item, and by RemoveBoard when a listed item has no
        /// reverse entry.
        /// </summary>
        public class ItemMissingException : Exception
        {
            public override string Message
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return StringDecoder.am("RABhAHQAYQAgAG4AbwB0ACAAZQB4AGkAcwB0AHMAIABpAG4AIABsAGkAcwB0AC4A");
                }
            }
        }
        /// <summary>
        /// Thrown only by RemoveItem when the item is not indexed.
        /// </summary>
        public class ItemBoardMissingException : Exception
        {
            public override string Message
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return StringDecoder.am("VQBuAGEAYgBsAGUAIAB0AG8AIAByAGUAbQBvAHYAZQAgAGQAYQB0AGEALgAgAEQAYQB0AGEAIABuAG8AdAAgAGUAeABpAHMAdABzACAAZgBvAHIAIAB0AGgAaQBzACAAYgBvAGEAcgBkAA==");
                }
            }
        }
        /// <summary>
        /// Shared by every board lookup: an unknown board, an empty list, an index past the end, or
        /// no item of the requested type.
        /// </summary>
        public class BoardMissingException : Exception
        {
            public override string Message
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return StringDecoder.am("");
                }
            }
        }

        /// <summary>
        /// The duplicate check runs before any change, so a rejected item leaves both dictionaries
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddItem(Board board, object item)
        {
            if (boardByItem.ContainsKey(item))
            {
                throw new DuplicateItemException();
            }
            if (!itemsByBoard.ContainsKey(board))
            {
                List<object> items = new List<object>();
                itemsByBoard.Add(board, items);
            }
            itemsByBoard[board].Add(item);
            boardByItem.Add(item, board);
        }

        /// <summary>
        /// If an item lacks its reverse entry, the loop throws partway through, and the board entry
        /// is not removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveBoard(Board board)
        {
            if (!itemsByBoard.ContainsKey(board))
            {
                throw new BoardMissingException();
            }
            // The live list is read here. The loop only changes boardByItem, so the enumeration
            // over the list is not disturbed.
            List<object> items = GetItems(board);
            foreach (object item in items)
            {
                if (!boardByItem.ContainsKey(item))
                {
                    throw new ItemMissingException();
                }
                boardByItem.Remove(item);
            }
            itemsByBoard.Remove(board);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveItem(object item)
        {
            if (!boardByItem.ContainsKey(item))
            {
                throw new ItemBoardMissingException();
            }
            Board board = boardByItem[item];
            itemsByBoard[board].Remove(item);
            boardByItem.Remove(item);
            // Dropping an emptied board keeps ContainsBoard false for it. For example, removing x
            // from a board holding only x removes that board's key.
            if (CountItems(itemsByBoard[board]) == 0)
            {
                itemsByBoard.Remove(board);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            ClearBoards(itemsByBoard);
            ClearItemIndex(boardByItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsBoard(Board board)
        {
            return itemsByBoard.ContainsKey(board);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsItem(object item)
        {
            return boardByItem.ContainsKey(item);
        }

        /// <summary>
        /// Returns silently when oldItem is unknown. The Equals test lets an item be swapped for an
        /// equal one without a duplicate error. The new item is appended, so replacing b in a, b, c
        /// gives a, c, d.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceItem(object oldItem, object newItem)
        {
            if (!ContainsItem(oldItem))
            {
                return;
            }
            if (!Equals(oldItem, newItem) && ContainsItem(newItem))
            {
                throw new DuplicateItemException();
            }
            Board board = boardByItem[oldItem];
            itemsByBoard[board].Remove(oldItem);
            itemsByBoard[board].Add(newItem);
            boardByItem.Remove(oldItem);
            boardByItem.Add(newItem, board);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetFirstItem(Board board)
        {
            // A board with an empty list is treated the same as a missing board.
            if (!ContainsBoard(board) || CountItems(itemsByBoard[board]) <= 0)
            {
                throw new BoardMissingException();
            }
            return itemsByBoard[board][0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetItemAt(Board board, int index)
        {
            // Only the upper bound is checked against the count; a negative index reaches the list
            // indexer.
            if (!ContainsBoard(board) || index >= CountItems(itemsByBoard[board]))
            {
                throw new BoardMissingException();
            }
            return itemsByBoard[board][index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object FindItemOfType(Board board, System.Type type)
        {
            if (!ContainsBoard(board))
            {
                throw new BoardMissingException();
            }
            // Matches the exact runtime type only, so subclasses do not match. The first match in
            // insertion order wins.
            foreach (object item in itemsByBoard[board])
            {
                if (item.GetType() == type)
                {
                    return item;
                }
            }
            // Reaching here means the board exists but holds no item of that type.
            throw new BoardMissingException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<object> GetItems(Board board)
        {
            // Returns the stored list itself, so caller edits bypass the reverse index.
            if (ContainsBoard(board))
            {
                return itemsByBoard[board];
            }
            throw new BoardMissingException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Board GetBoard(object item)
        {
            if (ContainsItem(item))
            {
                return boardByItem[item];
            }
            throw new ItemMissingException();
        }

        /// <summary>
        /// Catches every exception, not only the class's own, and reports failure as a null item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryGetFirstItem(Board board, out object item)
        {
            try
            {
                item = GetFirstItem(board);
            }
            catch
            {
                item = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryGetItemAt(Board board, int index, out object item)
        {
            try
            {
                item = GetItemAt(board, index);
            }
            catch
            {
                item = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryFindItemOfType(Board board, System.Type type, out object item)
        {
            try
            {
                item = FindItemOfType(board, type);
            }
            catch
            {
                item = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryGetItems(Board board, out List<object> items)
        {
            try
            {
                items = GetItems(board);
            }
            catch
            {
                items = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryGetBoard(object item, out Board board)
        {
            try
            {
                board = GetBoard(item);
            }
            catch
            {
                board = null;
            }
        }

        /// <summary>
        /// Because Dictionary enumeration is used, adding or removing boards during a loop throws
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<KeyValuePair<Board, List<object>>> GetEnumerator()
        {
            return itemsByBoard.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return itemsByBoard.GetEnumerator();
        }

        /// <summary>
        /// The helpers cast their object argument, so a value of any other type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountItems(object items) { return ((List<object>)items).Count; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearBoards(object boards) { ((Dictionary<Board, List<object>>)boards).Clear(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearItemIndex(object itemIndex) { ((Dictionary<object, Board>)itemIndex).Clear(); }
    }
}
