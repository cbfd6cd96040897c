using System;
using System.Runtime.InteropServices;

namespace Dranefen.General.Mail.Interop {
    internal static class NativeMethods {
        /// <summary>
        /// The MAPI MapiRecipDesc structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct MapiRecipient {
            public int Reserved;
            public int RecipientClass;
            public string Name;
            public string Address;
            public int EntryIdSize;
            public IntPtr EntryId;
        }
    }
}
