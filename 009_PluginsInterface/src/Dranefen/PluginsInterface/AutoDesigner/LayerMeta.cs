/*
 * Describes a layer and cannot be changed after construction. It holds the key that
 * LayersContainer uses as its dictionary key, together with a category, title, description and
 * bounding points.
 */
using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public partial class LayerMeta
    {
        private string m_Key;
        private string m_Title;
        private string m_Description;
        private string m_Category;
        private PointF[] m_BoundingPoints;

        #region Konštruktory
        /// <summary>
        /// Leaves category, title and description as empty strings and BoundingPoints as null.
        /// </summary>
        public LayerMeta(string key)
            : this(key, string.Empty, string.Empty, string.Empty, null)
        {
        }

        /// <summary>
        /// Note the argument order: category comes before title.
        /// </summary>
        public LayerMeta(string key, string category, string title, string description)
            : this(key, category, title, description, null)
        {
        }
        #endregion

        #region Vlastnosti
        public string Key
        {
            get
            {
                return m_Key;
            }
        }

        public string Title
        {
            get
            {
                return m_Title;
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
        }

        public string Category
        {
            get
            {
                return m_Category;
            }
        }

        /// <summary>
        /// Returns the stored array itself, so callers can change its elements through this getter.
        /// </summary>
        public PointF[] BoundingPoints
        {
            get
            {
                return m_BoundingPoints;
            }
        }
        #endregion
    }
}
