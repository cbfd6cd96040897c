/*
 * Carries a request for an item configuration through an event, naming the wanted configuration
 * either by a Guid or by a string key. Each constructor sets only one of the two identifiers and
 * leaves the other at its default.
 */
using System;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public sealed class ItemConfigRequestEventArgs : EventArgs
    {
        private string m_Key;
        private Guid m_ItemConfigGuid;
        private ItemConfiguration m_ItemConfig;

        public ItemConfigRequestEventArgs(Guid itemConfigGuid)
        {
            m_ItemConfigGuid = itemConfigGuid;
        }

        public ItemConfigRequestEventArgs(string key)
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

        public Guid ItemConfigGuid
        {
            get
            {
                return m_ItemConfigGuid;
            }
        }

        /// <summary>
        /// Starts null and is the only settable member; it is the slot where the answer to the
        /// request is placed.
        /// </summary>
        public ItemConfiguration ItemConfig
        {
            get
            {
                return m_ItemConfig;
            }
            set
            {
                m_ItemConfig = value;
            }
        }
    }
}
