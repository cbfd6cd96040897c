using System;
using Dranefen.General;

namespace Dranefen.PluginsInterface.Searching
{
    /// <summary>
    /// Represents a file that is examined in searching proccess.
    /// </summary>
    /// <remarks>
    /// This class opens a <see cref="System.IO.FileStream"/> and an <see cref="System.Drawing.Image"/> when the examined file is set.
    /// </remarks>
    public sealed class ExaminedFile : IDisposable
    {
        private static int _totalTrials = 1;

        private FilenameBuilder _filename;
        private System.Drawing.Bitmap _image;
        private System.IO.FileStream _stream;

        private int _imageTrial;
        private int _streamTrial;

        /// <summary>
        /// Gets or sets the number of attempts to open a file before failing.
        /// </summary>
        public static int TotalTrials
        {
            get { return _totalTrials; }
            set { _totalTrials = Math.Min(Math.Max(value, 1), 10); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExaminedFile"/> class, based on a full filename with its path.
        /// </summary>
        /// <param name="path">The full path of the file to examine.</param>
        public ExaminedFile(string path)
        {
            _filename = new FilenameBuilder(path);
        }

        /// <summary>
        /// Gets the image of the examined file.
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            get
            {
                if (_imageTrial < _totalTrials && _image == null)
                {
                    try
                    {
                        _image = System.Drawing.Image.FromStream(BinaryStream, false, false) as System.Drawing.Bitmap;
                    }
                    catch
                    {
                        _image = null;
                    }
                    finally
                    {
                        ++_imageTrial;
                    }
                }

                return _image;
            }
        }

        /// <summary>
        /// Gets the stream of the examined file.
        /// </summary>
        public System.IO.FileStream BinaryStream
        {
            get
            {
                if (_streamTrial < _totalTrials && _stream == null)
                {
                    try
                    {
                        if (_stream != null)
                            _stream.Close();

                        _stream = new System.IO.FileStream(_filename.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    }
                    catch
                    {
                        _stream = null;
                    }
                    finally
                    {
                        ++_streamTrial;
                    }
                }

                return _stream;
            }
        }

        /// <summary>
        /// Gets the filename of the examined file.
        /// </summary>
        public FilenameBuilder Filename { get { return _filename; } }

        /// <summary>
        /// Unloads the examined file by closing the opened binary stream and disposing raw image, that both occurs
        /// when this class is being garbage collected.
        /// </summary>
        public void Dispose()
        {
            _imageTrial = 0;
            _streamTrial = 0;

            if (_stream != null)
            {
                _stream.Close();
            }
            _stream = null;

            if (_image != null)
            {
                _image.Dispose();
                _image = null;
            }
        }

        /// <summary>
        /// Sets the <see cref="ExaminedFile"/> to release all resources when garbage collected.
        /// </summary>
        ~ExaminedFile()
        {
            Dispose();
        }
    }
}
