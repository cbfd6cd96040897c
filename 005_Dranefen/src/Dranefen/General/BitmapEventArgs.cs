using System;

namespace Dranefen.General
{
    /// <summary>
    /// Names the picture file an event is about.
    /// </summary>
    public class BitmapEventArgs : EventArgs
    {
        private readonly string m_SourcePath;

        public BitmapEventArgs(string sourcePath)
        {
            m_SourcePath = sourcePath;
        }

        /// <summary>The picture's file.</summary>
        public string SourcePath
        {
            get { return m_SourcePath; }
        }
    }

    /// <summary>
    /// A picture downloaded from a photo service, to be edited and uploaded again.
    /// </summary>
    public class UploadEventArgs : BitmapEventArgs
    {
        private readonly string m_Name;
        private readonly string m_Description;
        private string m_FlickrPhotoID;

        public UploadEventArgs(string sourcePath, string name, string description)
            : base(sourcePath)
        {
            m_Name = name;
            m_Description = description;
        }

        /// <summary>The id of the photo on the service, if it came from there.</summary>
        public string FlickrPhotoID
        {
            get { return m_FlickrPhotoID; }
        }
    }

    /// <summary>
    /// A file that a panel of the application changed.
    /// </summary>
    public class FileEventArgs : EventArgs
    {
    }
}
