using System;
using System.Windows.Forms;
using Dranefen.Flickr;

namespace Dranefen.Global
{
    public static partial class MainApplication
    {
        /// <summary>Opens the upload dialog for the pictures (none: the dialog opens empty).</summary>
        public static void ShowFlickrUploadDialog(PhotoUploadDetails[] photos, Control owner)
        {
            FileItem[] files = new FileItem[photos == null ? 0 : photos.Length];
            for (int i = 0; i < files.Length; i++)
                files[i] = new FileItem(photos[i].GetFilePath(), photos[i].GetTitle(), photos[i].GetDescription());
            PhotoBrowserPanel.TryUploadPhotos(files, owner);
        }

        /// <summary>Opens a new message in the desktop's mail program that recommends the program to a friend.</summary>
        public static void ShowRecommendationForm(Control owner)
        {
            OpenLink(Uri.EscapeUriString(string.Format("mailto:?subject={0}&body={1}", Application.ProductName,
                "I use " + Application.ProductName + " for my photos: " + new Uri(new Uri(ServicesBaseUrl), "visions/"))), owner);
        }
    }
}
