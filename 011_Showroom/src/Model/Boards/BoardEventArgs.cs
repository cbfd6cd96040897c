/*
 * Event data that hands a single Board to event handlers, read-only once constructed.
 */
using System;

namespace Dranefen.Showroom
{
	public sealed class BoardEventArgs : System.EventArgs
	{
		private Board _Board;

		public BoardEventArgs(Board board)
		{
			_Board = board;
		}

		public Board Board
		{
			get { return this._Board; }
		}
	}
}
