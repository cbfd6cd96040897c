/// <summary>
/// Carries a provider, image arguments and three values for one queued task. The getters return
/// them as stored: GetStartOffset returns the quality, GetEndOffset the level, and GetName the
/// extension.
/// </summary>
internal sealed class PendingTask
{
	private PhotosPageProvider conf;
	private object[] imgs;
    private long quality;
    private long level;
    private string extension;

	public PendingTask(PhotosPageProvider _conf, string _extension, long _quality, long _level, object[] _imgs)
	{
		this.extension = _extension;
		this.conf = _conf;
		this.imgs = _imgs;
        this.quality = _quality;
        this.level = _level;
	}

	public object[] GetArguments()
	{
		return this.imgs; 
	}

	public PhotosPageProvider GetOwner()
	{
		return this.conf; 
	}

	public long GetEndOffset()
	{
		return this.level; 
	}

	public long GetStartOffset()
	{
		return this.quality; 
	}

    public string GetName()
    {
        return this.extension;
    }
}
