using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.GUI
{
    /// <summary>
    /// Mouse cursors made from the skin's cursor images.
    /// </summary>
    public static class CustomCursors
    {
        private static readonly Dictionary<string, Cursor> cursors = new Dictionary<string, Cursor>();

        private static Cursor Get(string name)
        {
            lock (cursors)
            {
                Cursor cursor;
                if (!cursors.TryGetValue(name, out cursor))
                {
                    Bitmap bitmap = (Bitmap)Skin.Cursors.ResourceManager.GetObject(name, Skin.Cursors.Culture);
                    cursor = new Cursor(bitmap.GetHicon());
                    cursors[name] = cursor;
                }
                return cursor;
            }
        }

        public static Cursor Default { get { return Get("Cursors_Default"); } }
        public static Cursor Cross { get { return Get("Cursors_Cross"); } }
        public static Cursor MoveSelection { get { return Get("Cursors_MoveSelection"); } }
        public static Cursor AddSelection { get { return Get("Cursors_AddSelection"); } }
        public static Cursor RemoveSelection { get { return Get("Cursors_RemoveSelection"); } }
        public static Cursor CameraOffset { get { return Get("Cursors_CameraOffset"); } }
        public static Cursor RotateThumbnailsLevel { get { return Get("Cursors_RotateThumbnailsLevel"); } }
        public static Cursor OnBoard { get { return Get("Cursors_OnBoard"); } }
        public static Cursor OnThumbnail { get { return Get("Cursors_OnThumbnail"); } }
        public static Cursor CantMove { get { return Get("Cursors_CantMove"); } }
        public static Cursor CopyToDirectory { get { return Get("Cursors_CopyToDirectory"); } }
        public static Cursor MoveToDirectory { get { return Get("Cursors_MoveToDirectory"); } }
        public static Cursor AddToAlbum { get { return Get("Cursors_AddToAlbum"); } }
    }
}
