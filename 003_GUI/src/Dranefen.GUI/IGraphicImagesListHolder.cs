/*
 * Declares the callbacks an implementer gets when a GraphicImage is added, removed or cleared,
 * along with the current selection list and four border bitmaps it must expose.
 */
using System.Drawing;

namespace Dranefen.GUI
{
    public interface IGraphicImagesListHolder
    {
        void OnAdd(GraphicImage image, bool reposition);
        void OnRemove(GraphicImage image, bool reposition);
        void OnClear();

        GraphicImagesList CurrentSelection { get; }

        Bitmap BorderMaskImage
        {
            get; 
        }
        Bitmap BorderImage
        {
            get;
        }
        Bitmap SelectedBorderImage
        {
            get;
        }
        Bitmap HoverBorderImage
        {
            get;
        }
    }
}
