using System.Collections.Generic;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// A page of a template, on which items are drawn.
    /// </summary>
    public class Page
    {
        private bool m_FlipHorizontally;
        private bool m_FlipVertically;
        private PageType m_Type;
        private string m_Title;
        private LayersContainer m_Layers;
        private bool m_InvalidateOnConfigurationChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="Page"/> class.
        /// </summary>
        /// <param name="type">The type of page it was made as.</param>
        /// <param name="title">The title shown in the list of pages.</param>
        /// <param name="layers">The layers drawn on the page, bottom first.</param>
        public Page(PageType type, string title, LayersContainer layers)
        {
            m_Type = type;
            m_Title = title;
            m_Layers = layers;
        }

        /// <summary>
        /// Gets the type of page it was made as.
        /// </summary>
        public PageType Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Gets or sets the title shown in the list of pages.
        /// </summary>
        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        /// <summary>
        /// Gets the layers drawn on the page, bottom first.
        /// </summary>
        public LayersContainer Layers
        {
            get { return m_Layers; }
        }

        /// <summary>
        /// Gets or sets whether the page is drawn again when the settings of the template change.
        /// </summary>
        public bool InvalidateOnConfigurationChange
        {
            get { return m_InvalidateOnConfigurationChange; }
            set { m_InvalidateOnConfigurationChange = value; }
        }

        /// <summary>
        /// Gets or sets whether the page is drawn mirrored left to right.
        /// </summary>
        public bool FlipHorizontally
        {
            get { return m_FlipHorizontally; }
            set { m_FlipHorizontally = value; }
        }

        /// <summary>
        /// Gets or sets whether the page is drawn mirrored top to bottom.
        /// </summary>
        public bool FlipVertically
        {
            get { return m_FlipVertically; }
            set { m_FlipVertically = value; }
        }

        /// <summary>
        /// Returns a page of its own with the same title, flips and layers; the layers share their items and configurations.
        /// </summary>
        public Page Clone()
        {
            LayersContainer layers = new LayersContainer();
            Dictionary<Layer, Layer> copies = new Dictionary<Layer, Layer>();
            foreach (KeyValuePair<string, Layer> pair in m_Layers)
            {
                Layer layer = pair.Value;
                List<Layer> dependsOn = new List<Layer>();
                foreach (Layer dependency in layer.DependsOn)
                    dependsOn.Add(copies[dependency]);
                Layer copy = new Layer(layer.MetaData, layer.Item, layer.Configuration, layer.Configurable, layer.Visible,
                    layer.BlendingParameters, dependsOn.ToArray());
                copies.Add(layer, copy);
                layers.Add(copy);
            }
            Page page = new Page(m_Type, m_Title, layers);
            page.m_FlipHorizontally = m_FlipHorizontally;
            page.m_FlipVertically = m_FlipVertically;
            page.m_InvalidateOnConfigurationChange = m_InvalidateOnConfigurationChange;
            return page;
        }
    }
}
