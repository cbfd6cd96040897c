using System;

namespace Dranefen.GUI
{
    /// <summary>
    /// A control whose content can be zoomed; a <see cref="ZoomControlBox"/> drives it.
    /// </summary>
    public interface ZoomableControl
    {
        float Zoom { get; set; }
        float ZoomSteps { get; set; }
        float MaximumZoom { get; set; }
        float MinimalZoom { get; set; }
        void Fit(AdvancedPictureBox.FitTypes fitType);
        event EventHandler ZoomChanged;
    }
}
