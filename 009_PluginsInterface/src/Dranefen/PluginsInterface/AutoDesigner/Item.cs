namespace Dranefen.PluginsInterface.AutoDesigner
{
    /// <summary>
    /// Abstract drawable item. A Layer holds one together with an ItemConfiguration, and Draw
    /// receives that configuration as an argument.
    /// </summary>
    public abstract class Item
    {
        /// <summary>
        /// Returns an editor for this item's configuration. The base class supplies no default.
        /// </summary>
        public abstract ItemConfigurationEditor CreateConfigurationEditor();

        /// <summary>
        /// Nakreslí položku na cieľovú plochu a podľa parametrov zostaví konečný obraz
        /// </summary>
        /// <param name="ownerPage">Odkaz na objekt strany na ktorom je položka umiestnená</param>
        /// <param name="config">Konfigurácia položky</param>
        /// <param name="templateParams">Globálne parametre šablóny</param>
        /// <param name="processParams">Parametre priebehu spracovania</param>
        /// <returns>Výsledný obraz</returns>
        public abstract TargetSurface Draw(Page ownerPage, ItemConfiguration config,
            TemplateGlobalParameters templateParams, ProcessParameters processParams);
    }
}
