/*
 * A list of PhotoMetaData entries that raises its own events when entries go through AddProvider,
 * RemoveById or ResetProviders. The inherited Add, Remove and Clear raise nothing. The events are
 * private, so subscribers attach and detach through the paired handler methods. GetLabel, GetId,
 * GetProvider and HasKey search by PhotoId and use the first match, while RemoveById matches on
 * Description.
 */
using System;
using System.Collections.Generic;
using Dranefen.FlickrServices;

public sealed class ProviderList : System.Collections.Generic.List<PhotoMetaData>
{
    private event EventHandler<AuthStateEventArgs> ItemAdded;
    private event EventHandler<AuthStateEventArgs> ItemRemoved;
    private event EventHandler Cleared;

    public void AddItemAddedHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.ItemAdded += handler;
    }

    public void RemoveItemAddedHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.ItemAdded -= handler;
    }

    private void OnItemAdded(object sender, AuthStateEventArgs e)
    {
        if (this.ItemAdded != null)
            this.ItemAdded(sender, e);
    }

    public void AddItemRemovedHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.ItemRemoved += handler;
    }

    public void RemoveItemRemovedHandler(EventHandler<AuthStateEventArgs> handler)
    {
        this.ItemRemoved -= handler;
    }

    private void OnItemRemoved(object sender, AuthStateEventArgs e)
    {
        if (this.ItemRemoved != null)
            this.ItemRemoved(sender, e);
    }

    public void AddClearedHandler(EventHandler handler)
    {
        this.Cleared += handler;
    }

    public void RemoveClearedHandler(EventHandler handler)
    {
        this.Cleared -= handler;
    }

    private void OnCleared(object sender, EventArgs e)
    {
        if (this.Cleared != null)
            this.Cleared(sender, e);
    }

    public void AddProvider(TargetProvider provider, string lbl, string server, string desc)
    {
        PhotoMetaData p = new PhotoMetaData(provider, lbl, server, desc);
        this.Add(p);
        // The index handed to subscribers comes from IndexOf after Add. For a new entry that is
        // Count - 1, unless an earlier entry compares equal to it.
        this.OnItemAdded(this, new AuthStateEventArgs(this.IndexOf(p), p));
    }

    public bool RemoveById(string server)
    {
        foreach (PhotoMetaData p in this)
        {
            // Only the first entry whose Description equals the argument is removed.
            if (p.Description == server)
            {
                // The index is read before Remove so handlers get the position the item held.
                // Returning right after Remove also stops the foreach from continuing over a
                // changed list, which would throw.
                int index = this.IndexOf(p);
                this.Remove(p);
                this.OnItemRemoved(this, new AuthStateEventArgs(index, p));
                return true;
            }
        }
        return false;
    }

    public void ResetProviders()
    {
        this.Clear();
        this.OnCleared(this, System.EventArgs.Empty);
    }

    public string GetLabel(string server)
    {
        // Returns the Title of the first entry whose PhotoId matches, or an empty string on a
        // miss. The Count check only skips an empty loop.
        string desc = string.Empty;
        if(this.Count > 0)
        {
            for(int i =0; i < this.Count; i++)
            {
                if(this[i].PhotoId == server)
                {
                    return this[i].Title;
                }
            }
        }
        return desc;
    }

    public string GetId(string server)
    {
        // Unlike GetLabel, a miss here returns null, not an empty string.
        string lbl = null;
        if(this.Count > 0)
        {
            for(int i =0; i < this.Count; i++)
            {
                if(this[i].PhotoId == server)
                {
                    return this[i].Description;
                }
            }
        }
        return lbl;
    }

    public TargetProvider GetProvider(string server)
    {
        // On a miss this returns default(TargetProvider): null for a reference type, the zero
        // value for a value type.
        TargetProvider provider = default(TargetProvider);
        if(this.Count > 0)
        {
            for(int i =0; i < this.Count; i++)
            {
                if(this[i].PhotoId == server)
                {
                    return this[i].Provider;
                }
            }
        }
        return provider;
    }

    public bool HasKey(string server)
    {
        foreach (PhotoMetaData p in this)
        {
            // This uses the same PhotoId comparison as the getters, so true means GetProvider will
            // find an entry.
            if (p.PhotoId == server)
            {
                return true;
            }
        }
        return false;
    }
}

/// <summary>
/// The Message override returns fixed text, so any message given at construction is never reported.
/// </summary>
internal sealed class ServiceException : System.Exception
{
    public override string Message
    {
        get
        {
            return "Not valid message";
        }
    }
}
