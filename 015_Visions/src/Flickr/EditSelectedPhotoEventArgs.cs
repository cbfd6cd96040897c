/*
 * Event data that carries a photo bitmap and its identifier, each exposed through a get-only
 * property that returns a private field.
 */
using System;
using System.Drawing;

namespace Dranefen.Flickr
{
    public class EditSelectedPhotoEventArgs : EventArgs
    {
        private string _photoID;
        private Bitmap _photo;

        public Bitmap Photo
        {
            get
            {
                return this._photo;
            }
        }

        public string ID
        {
            get
            {
                return this._photoID;
            }
        }
    }
}
