/*
 * Carries a request for an Item through an event, naming the wanted item either by a Guid or by a
 * string key. Each constructor sets only one of the two identifiers and leaves the other at its
 * default.
 */
using System;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public sealed class ItemRequestEventArgs : EventArgs
    {
        private string m_Key;
        private Guid m_ItemGuid;
        private Item m_Item;

        public ItemRequestEventArgs(Guid itemGuid)
        {
            m_ItemGuid = itemGuid;
        }

        public ItemRequestEventArgs(string key)
        {
            m_Key = key;
        }

        public string Key
        {
            get
            {
                return m_Key;
            }
        }

        public Guid ItemGuid
        {
            get
            {
                return m_ItemGuid;
            }
        }

        /// <summary>
        /// Starts null and is the only settable member; it is where the requested item is placed.
        /// </summary>
        public Item Item
        {
            get
            {
                return m_Item;
            }
            set
            {
                m_Item = value;
            }
        }
    }
}
