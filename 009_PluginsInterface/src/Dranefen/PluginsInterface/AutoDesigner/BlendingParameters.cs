namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// How a layer is blended onto the layers below it.
    /// </summary>
    public class BlendingParameters
    {
    }
}
