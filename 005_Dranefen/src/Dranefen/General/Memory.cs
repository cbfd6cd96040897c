using System;

namespace Dranefen.General
{
    /// <summary>
    /// Frees what objects hold.
    /// </summary>
    public static class Memory
    {
        /// <summary>Disposes the object if it can be disposed; <c>null</c> is allowed.</summary>
        public static void DisposeObject(object value)
        {
            IDisposable disposable = value as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
