/*
 * Empty abstract base for the settings that Item.Draw receives and the editor's GenerateItem
 * returns.
 */
namespace Dranefen.PluginsInterface.AutoDesigner
{
    public abstract class ItemConfiguration
    {
    }
}
