using System.Drawing;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public partial class LayerMeta
    {
        #region Konštruktory
        public LayerMeta(string key, string category, string title, string description, PointF[] boundingPoints)
        {
            m_Key = key;
            m_Category = category;
            m_Title = title;
            m_Description = description;
            m_BoundingPoints = boundingPoints;
        }
        #endregion
    }
}
