using System;

/// <summary>
/// An account of the list of accounts and its place in the list
/// </summary>
public sealed class AuthStateEventArgs : EventArgs
{
    private int index;
    private PhotoMetaData account;

    public AuthStateEventArgs(int index, PhotoMetaData account)
    {
        this.index = index;
        this.account = account;
    }
}
