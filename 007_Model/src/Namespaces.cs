namespace Dranefen.PluginsFramework { }
