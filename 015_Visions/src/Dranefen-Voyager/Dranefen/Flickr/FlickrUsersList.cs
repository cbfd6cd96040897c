/*
 * Keeps a list of UserTokenDetails entries and raises UserAdded, UserRemoved or ListCleared after
 * its own Add, Remove and Clear change the list, passing itself as sender. Lookups by token scan
 * from the start and return the first entry whose Token equals the given string, so with duplicate
 * tokens the later entries are never reached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Dranefen.FlickrServices;

namespace Dranefen.Flickr
{
	/*
	 * Simple list class that, when any change has been made to the list, fires off
	 * events so other classes can listen for changes.
	 */
	public class FlickrUsersList : List<UserTokenDetails>
	{
		public event EventHandler<FlickrUserEventArgs> UserAdded;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUserAdded(object e, FlickrUserEventArgs h)
		{
			if (UserAdded != null)
				UserAdded(e, h);
		}

		public event EventHandler<FlickrUserEventArgs> UserRemoved;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnUserRemoved(object e, FlickrUserEventArgs h)
		{
			if (UserRemoved != null)
				UserRemoved(e, h);
		}

		public event EventHandler ListCleared;
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnListCleared(object e, EventArgs h)
		{
			if (ListCleared != null)
				ListCleared(e, h);
		}

        /// <summary>
        /// Builds the entry, appends it, then reports the index IndexOf finds for it: with two
        /// entries already stored, the new one is reported at 2 unless it equals an earlier entry.
        /// Calling the inherited List.Add directly raises no event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TargetProvider provider, string token, string username, string userID)
		{
			UserTokenDetails item = new UserTokenDetails(provider, token, username, userID);
			base.Add(item);
			OnUserAdded(this, new FlickrUserEventArgs(IndexOf(item), item));
		}

        /// <summary>
        /// Removes only the first entry with a matching ID. Its index is read before removal so the
        /// event reports where it was, and returning at once stops the loop from going on over the
        /// changed list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(string userID)
		{
			foreach (UserTokenDetails current in this)
			{
				if (current.ID == userID)
				{
					int index = IndexOf(current);
					base.Remove(current);
					OnUserRemoved(this, new FlickrUserEventArgs(index, current));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Hides List.Clear rather than overriding it, so a call made through a List or interface
		/// reference clears the list without raising ListCleared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public new void Clear()
		{
			base.Clear();
			OnListCleared(this, EventArgs.Empty);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUserName(string token)
		{
			// When no token matches, the method returns this fixed string rather than null, unlike
			// GetUserID.
			string result = n.am("TgBvAHQAIABDAG8AbgBuAGUAYwB0AGUAZAA=");
			if (Count > 0)
			{
				for (int i = 0; i < Count; i++)
				{
					if (base[i].Token == token)
						return base[i].UserName;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public string GetUserID(string token)
		{
			string result = null;
			if (Count > 0)
			{
				for (int i = 0; i < Count; i++)
				{
					if (base[i].Token == token)
						return base[i].ID;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public TargetProvider GetProvider(string token)
		{
			TargetProvider result = default(TargetProvider);
			if (Count > 0)
			{
				for (int i = 0; i < Count; i++)
				{
					if (base[i].Token == token)
						return base[i].Provider;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsToken(string token)
		{
			foreach (UserTokenDetails current in this)
			{
				if (current.Token == token)
					return true;
			}
			return false;
		}
	}
}
