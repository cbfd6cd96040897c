/*
 * Serializable exception whose Message override always returns the same fixed unlicensed-copy
 * notice.
 */
using System;

[Serializable]
public sealed class StringResourceException : Exception
{
    public override string Message
    {
        get
        {
            return "This copy of ViSi0nS is not licenсed!";
        }
    }
}
