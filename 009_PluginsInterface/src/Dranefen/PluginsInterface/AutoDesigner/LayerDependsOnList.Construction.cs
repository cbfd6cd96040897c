using System.Collections.Generic;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public partial class LayerDependsOnList
    {
        public LayerDependsOnList(Layer owner)
        {
            m_Owner = owner;
            m_Dependencies = new List<Layer>();
        }
    }
}
