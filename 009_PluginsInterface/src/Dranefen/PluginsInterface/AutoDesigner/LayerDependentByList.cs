/*
 * Holds the reverse side of a dependency, the layers that list the owner in their DependsOn.
 */
namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Zoznam vrstiev ktoré potrebujú túto vrstvu aby fungovali
    /// </summary>
    public class LayerDependentByList : LayerDependsOnList
    {
        public LayerDependentByList(Layer owner)
            : base(owner)
        {
        }

        /// <summary>
        /// Unlike the base version, this appends without writing a back-link. The mirror entry that
        /// LayerDependsOnList.Add writes therefore stops here and does not reach the dependent
        /// layer's own DependentBy list. An unknown key throws from the container indexer.
        /// </summary>
        internal override void Add(LayersContainer layers, params string[] layerKeys)
        {
            if (layers == null) return;
            if (layerKeys == null) return;
            foreach (string key in layerKeys)
            {
                m_Dependencies.Add(layers[key]);
            }
        }

        internal override void Add(params Layer[] dependencies)
        {
            if (dependencies == null) return;
            foreach (var dep in dependencies)
            {
                m_Dependencies.Add(dep);
            }
        }
    }
}
