/*
 * A typed list of Board built on CollectionBase. Every method takes the board by ref but only
 * reads it, so the caller's variable is never reassigned. Lookups go through IndexOf and Equals,
 * and Remove throws ArgumentException for a board that is not present.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using SlimDX;
using SlimDX.Direct3D9;
namespace Dranefen.Showroom
{
    public sealed class ReferencedBoardCollection : CollectionBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReferencedBoardCollection()
        {
        }
        public Board this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Board)List[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                List[index] = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(ref Board board)
        {
            // Unlike ItemCollection.Add, this returns no index and stamps nothing on the board.
            // Adding the same board twice stores it twice.
            List.Add(board);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(ref Board board)
        {
            List.Remove(board);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetBoardIndex(ref Board board)
        {
            return List.IndexOf(board);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsBoardInList(ref Board board)
        {
            // A result of -1 means the board was not found. Any other value is the position of its
            // first occurrence.
            if (List.IndexOf(board) == -1)
            {
                return false;
            }
            return true;
        }
    }
}
