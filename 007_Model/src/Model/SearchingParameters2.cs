/*
 * Groups image search settings (a ComparisonRule, an AspectRatio, an OrientationHolder and an
 * ImageTypeHolder) into one plugin parameters object. Nothing in the class assigns these reference
 * fields, so each starts out null.
 */
using Dranefen.PluginsInterface;
using AspectRatios;
using Comparisons;
using idkDMVZkdWI3xmntb9;
using ImageTypes;

namespace ImageSearch
{
    /// <summary>
    /// Parameters of the searching plugin.
    /// </summary>
    internal class ImageSearchOptions : PluginParameters
    {
        private ComparisonRule comparisonRule;
        private AspectRatio aspectRatio;
        private OrientationHolder orientation;
        private ImageTypeHolder imageTypes;

        public ComparisonRule ComparisonRule => this.comparisonRule;
        public AspectRatio AspectRatio => this.aspectRatio;
        public OrientationHolder Orientation => this.orientation;
        public ImageTypeHolder ImageTypes => this.imageTypes;
    }
}
