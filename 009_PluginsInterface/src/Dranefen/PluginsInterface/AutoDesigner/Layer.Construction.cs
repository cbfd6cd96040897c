using Dranefen.Imaging;

namespace Dranefen.PluginsInterface.AutoDesigner
{
    public partial class Layer
    {
        #region Konštruktory
        public Layer(LayerMeta metaData, Item item, ItemConfiguration configuration, bool configurable, bool visible,
            BlendingParameters blendingParameters, params Layer[] dependsOn)
        {
            m_MetaData = metaData;
            m_Item = item;
            m_ItemConfiguration = configuration;
            m_Configurable = configurable;
            m_Visible = visible;
            m_BlendingParameters = blendingParameters;
            m_DependsOn = new LayerDependsOnList(this);
            m_DependentBy = new LayerDependentByList(this);
            m_DependsOn.Add(dependsOn);
        }
        #endregion
    }
}
