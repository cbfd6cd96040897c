using System;

namespace Dranefen.FlickrServices
{
    #region Photo Transfer Events

    public delegate void TransferStartedHandler(object sender, FlickrPhotoEventArgs e);

    public delegate void TransferProgressHandler(object sender, TransferProgressEventArgs e);

    public delegate void TransferFinishedHandler(object sender, FlickrPhotoEventArgs e);

    public class TransferProgressEventArgs : FlickrPhotoEventArgs
    {
        readonly long current;
        readonly long total;

        public TransferProgressEventArgs(string photoID, long current, long total) : base( photoID )
        {
            this.current = current;
            this.total = total;
        }
        public float ProgressPercents {get{return (float)(current * 100) / (float)total;}}
    }
    #endregion

}
