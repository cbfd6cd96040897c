using System;

namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Provides a base class for plugins that participate in search process.
    /// </summary>
    /// <remarks>
    /// Plugins inherit <see cref="SearchingPluginBase"/> in order to be able to participate in the search process.
    /// Searching plugins provide methods for analyzation of search criterias.
    /// </remarks>
    public abstract class SearchingPluginBase : ParameterizedPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginsInterface.Searching.SearchingPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public SearchingPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }
        
        /// <summary>
        /// Gets the cost of which the results of the search provider adds to the final results.
        /// </summary>
        public abstract SearchCost Cost { get; }

        /// <summary>
        /// Analyze files in the search process for results satisfying search criterias.
        /// </summary>
        /// <param name="file">Information about the file which is being examined.</param>
        /// <param name="searchParams">Parameters for the search.</param>
        /// <param name="providerParams">Parameters of the plugin instance.</param>
        /// <returns><see langword="true"/> if the file addition requested a halt the search process of the file; otherwise, <see langword="false"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="file"/> or/and <paramref name="searchParams"/> or/and <paramref name="providerParams"/> is <see langword="null"/> reference.
        /// </exception>
        public abstract bool AnalyzeFile(Dranefen.PluginsInterface.Searching.ExaminedFile file, SearchParameters searchParams, PluginParameters providerParams);
    }
}
