/*
 * Holds a scale, colour and opacity as plugin parameters. Public getters read them, while the
 * colour and opacity setters are private and scale has no setter, so only the class itself can
 * change these values.
 */
using System.Drawing;

using Dranefen.PluginsInterface;

namespace PluginAppearance
{
    internal sealed class PluginColorSettings : PluginParameters
    {
        #region Attributes

        private float _scale;
        private Color _color;
        /// <summary>
        /// Stored as a byte, so opacity ranges from 0 to 255.
        /// </summary>
        private byte _opacity;

        #endregion

        #region Methods

        public Color GetColor()
        {
            return _color;
        }

        private void SetColor(Color value)
        {
            _color = value;
        }

        public byte GetOpacity()
        {
            return _opacity;
        }

        private void SetOpacity(byte value)
        {
            _opacity = value;
        }

        public float GetScale()
        {
            return _scale;
        }

        #endregion

    }
}
