/*
 * Holds the layers that the owner layer depends on and keeps both directions in step. Each Add
 * appends the dependency here and registers the owner in that layer's DependentBy list. Adding is
 * internal, so outside code can only index, count and enumerate.
 */
using System.Collections.Generic;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Trieda obsahujúca závislosti zadanej vrstvy na ostatných vrstvách.
    /// </summary>
    public partial class LayerDependsOnList : IEnumerable<Layer>
    {
        protected List<Layer> m_Dependencies;
        private Layer m_Owner;

        /// <summary>
        /// A null container or a null key array does nothing. Each key is resolved through the
        /// container indexer, so an unknown key throws, and the keys before it stay added.
        /// Duplicates are not checked.
        /// </summary>
        internal virtual void Add(LayersContainer layers, params string[] layerKeys)
        {
            if (layers == null) return;
            if (layerKeys == null) return;
            foreach (string key in layerKeys)
            {
                Layer layer = layers[key];
                m_Dependencies.Add(layer);
                layer.DependentBy.Add(m_Owner);
            }
        }

        internal virtual void Add(params Layer[] dependencies)
        {
            if (dependencies == null) return;
            foreach (var dep in dependencies)
            {
                m_Dependencies.Add(dep);
                // This resolves to the LayerDependentByList override, which adds no further
                // back-link.
                dep.DependentBy.Add(m_Owner);
            }
        }

        public Layer this[int index]
        {
            get
            {
                return m_Dependencies[index];
            }
        }

        public int Count
        {
            get
            {
                return m_Dependencies.Count;
            }
        }

        public IEnumerator<Layer> GetEnumerator()
        {
            return m_Dependencies.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_Dependencies.GetEnumerator();
        }

        /// <summary>
        /// Returns true only when every dependency is visible, and also true for an empty list. For
        /// example, two dependencies with one of them hidden give false.
        /// </summary>
        public bool DependenciesVisible
        {
            get
            {
                foreach (var layer in m_Dependencies)
                {
                    if (!layer.Visible) return false;
                }
                return true;
            }
        }

        public Layer Owner
        {
            get
            {
                return m_Owner;
            }
        }
    }
}
