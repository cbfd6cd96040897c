/*
 * Keeps one process-wide ImageStatsCache. The static constructor builds the path and an empty
 * cache, the Cache getter replaces it with a loaded copy on first read, and Save2 writes it back
 * once.
 */
using System.IO;
using Dranefen.Plugins.Searching;

namespace ImageStats
{
    internal static class ImageStatsStore
    {
        private static bool loaded;
        private static bool saved;
        private static readonly string cachePath;
        private static ImageStatsCache cache;
        
        static ImageStatsStore()
        {
            cachePath = Path.Combine(Dranefen.PluginsInterface.Searching.SearchingConfiguration.RootConfigurationPath, "");
            cache = new ImageStatsCache();
        }

        public static ImageStatsCache Cache
        {
            get
            {
                // The flag is set before Load runs, so if Load throws, later reads return the
                // empty cache from the static constructor instead of retrying.
                if (!loaded)
                {
                    loaded = true;
                    cache = ImageStatsCache.Load(cachePath);
                }
                return cache;
            }
        }

        public static void Save2()
        {
            // Only the first call saves, and later calls do nothing even if the cache has changed;
            // reading Cache here first loads it if no load has happened yet.
            if (!saved)
            {
                saved = true;
                SaveCacheToPath(Cache, cachePath);
            }
        }

        internal static void SaveCacheToPath(object statsCache, object path)
        {
            ((ImageStatsCache)statsCache).Save((string)path);
        }
    }
}
