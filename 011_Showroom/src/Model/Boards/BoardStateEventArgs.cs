/*
 * Event data that names a board by its identifier and carries a Remove flag, which stays false
 * until a handler sets it.
 */
using System;

namespace Dranefen.Showroom
{
	public sealed class BoardStateEventArgs : System.EventArgs
	{
		private string _Identifier;
		private bool _Remove;

		public BoardStateEventArgs(string identifier)
		{
			_Identifier = identifier;
		}

		public string Identifier
		{
			get { return this._Identifier; }
		}

		public bool Remove
		{
			get { return this._Remove; }
			set { this._Remove = value; }
		}
	}
}
