/*
 * Stores layers in a dictionary keyed by each layer's LayerMeta.Key, so every key must be unique
 * within the container. Its indexer is how LayerDependsOnList turns dependency keys into layers.
 * The Add overloads either build a Layer from its parts, filling omitted arguments with defaults,
 * or take a ready-made layer.
 */
using System.Collections.Generic;
using Dranefen.Imaging;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public class LayersContainer : IEnumerable<KeyValuePair<string, Layer>>
    {
        private Dictionary<string, Layer> m_LayersCollection = new Dictionary<string,Layer>();

        #region Pridanie vrstvy do kolekcie
        /// <summary>
        /// Omitted values default to no configuration, not configurable, visible, no blending
        /// parameters and no dependencies.
        /// </summary>
        public void Add(LayerMeta layerMetaData, Item metaData)
        {
            Add(layerMetaData, metaData, null, false, true, null, null);
        }

        public void Add(LayerMeta layerMetaData, Item metaData, ItemConfiguration item)
        {
            Add(layerMetaData, metaData, item, false, true, null, null);
        }

        public void Add(LayerMeta layerMetaData, Item metaData, ItemConfiguration item, bool configurable)
        {
            // Uses the four-argument Layer constructor, which chains to the same visible, blending
            // and dependency defaults as the longer overloads.
            m_LayersCollection.Add(layerMetaData.Key, new Layer(layerMetaData, metaData, item, configurable));
        }

        public void Add(LayerMeta layerMetaData, Item metaData, ItemConfiguration item, bool configurable, BlendingParameters blendingParams)
        {
            Add(layerMetaData, metaData, item, configurable, true, blendingParams, null);
        }

        public void Add(LayerMeta layerMetaData, Item metaData, ItemConfiguration item, bool configurable, bool visible , BlendingParameters blendingParams , params Layer[] dependencies)
        {
            m_LayersCollection.Add(layerMetaData.Key, new Layer(layerMetaData, metaData, item, configurable, visible, blendingParams, dependencies));
        }

        public void Add(Layer layer)
        {
            // Dictionary.Add throws ArgumentException when the key is already present and
            // ArgumentNullException when the key is null; this holds for every overload.
            m_LayersCollection.Add(layer.MetaData.Key, layer);
        }
        #endregion

        /// <summary>
        /// Yields key and layer pairs, and Dictionary promises no particular order.
        /// </summary>
        public IEnumerator<KeyValuePair<string, Layer>> GetEnumerator()
        {
            return m_LayersCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_LayersCollection.GetEnumerator();
        }

        public int Count 
        { 
            get
            {
                return m_LayersCollection.Count;
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown key rather than returning null.
        /// </summary>
        public Layer this[string key]
        {
            get
            {
                return m_LayersCollection[key];
            }
        }
    }
}
