/*
 * Keeps the plugin's settings as strings in the inherited Parameters store and converts them to
 * typed values on the way in and out. LoadDefaults seeds every key with a string default, each
 * getter parses the stored string with Boolean.Parse, Int64.Parse or Int32.Parse, and each setter
 * writes the value back as text, so any stored value must stay in a form the matching Parse
 * accepts.
 */
using System;
using Dranefen.General;
using System.Globalization;

public sealed partial class FlickrSettings : Dranefen.General.Configuration
{
    /// <summary>
    /// Defaults use the same text form the getters parse; for example false.ToString() yields
    /// "False", which GetOptionOne turns back into false.
    /// </summary>
    public override void LoadDefaults()
    {
        // General:
        base.Parameters.SetDefaultParameter(KEY_FREE_TO_USE, false.ToString());

        // Local:
        base.Parameters.SetDefaultParameter(KEY_LOCAL_ASPECT_PRESERVE, true.ToString());
        base.Parameters.SetDefaultParameter(KEY_LOCAL_BOX_UPLOAD, true.ToString());

        // Box.net
        base.Parameters.SetDefaultParameter(KEY_BOX_UPLOAD_FOLDER_ID, 0L.ToString(CultureInfo.InvariantCulture));

        // Flickr:
        base.Parameters.SetDefaultParameter(KEY_FLICKR_CONNECTION_SECURE, bool.TrueString);
		base.Parameters.SetDefaultParameter(KEY_FLICKR_UPLOAD_PUBLIC, bool.TrueString);
		// Stored as "6", which GetIntOption returns as 6 through Int32.Parse.
		base.Parameters.SetDefaultParameter(KEY_FLICKR_THUMBNAIL_SIZE, 6.ToString());
		base.Parameters.SetDefaultParameter(KEY_FLICKR_TITLE_USE_WORLDMAP, bool.TrueString);
    }

    #region Plugin specific setting names and accessors methods
    public override ConfigurationPanel ConfigurationPanel
    {
        get
        {
            // Builds a new panel on every access, each bound to this settings instance.
            return new GeneralConfigurationPanel(this);
        }
    }

    public bool GetOptionOne()
    {
        // Boolean.Parse accepts "True" or "False" ignoring case and surrounding whitespace, and
        // throws FormatException on any other text.
        return Boolean.Parse(Parameters.GetParameter(KEY_FREE_TO_USE));
    }

    public void SetOptionOne(bool value)
    {
        Parameters.SetParameter(KEY_FREE_TO_USE, value.ToString(CultureInfo.InvariantCulture));
    }

#region local
	public bool GetOptionTwo()
	{
		return Boolean.Parse( Parameters.GetParameter( KEY_LOCAL_ASPECT_PRESERVE ) );
	}

	public void SetOptionTwo(bool value)
	{
		Parameters.SetParameter( KEY_LOCAL_ASPECT_PRESERVE, value.ToString(CultureInfo.InvariantCulture) );
	}

	public bool GetOptionThree()
	{
		return Boolean.Parse( Parameters.GetParameter( KEY_LOCAL_BOX_UPLOAD ) );
	}

	public void SetOptionThree(bool value)
	{
		Parameters.SetParameter( KEY_LOCAL_BOX_UPLOAD, value.ToString(CultureInfo.InvariantCulture) );
	}
#endregion

#region box.net
	public long GetLongOption()
	{
		// Int64.Parse throws FormatException for non-numeric text and OverflowException for values
		// outside the long range.
		return Int64.Parse( Parameters.GetParameter( KEY_BOX_UPLOAD_FOLDER_ID ) );
	}

	public void SetLongOption(long value)
	{
		Parameters.SetParameter( KEY_BOX_UPLOAD_FOLDER_ID, value.ToString(CultureInfo.InvariantCulture) );
	}
#endregion

#region flickr
    public bool GetOptionFour()
    {
        return Boolean.Parse(Parameters.GetParameter(KEY_FLICKR_CONNECTION_SECURE));
    }

    public void SetOptionFour(bool value)
    {
        Parameters.SetParameter(KEY_FLICKR_CONNECTION_SECURE, value.ToString());
    }

	public int GetIntOption()
	{
		// Int32.Parse throws likewise on non-numeric text or values outside the int range.
		return Int32.Parse( Parameters.GetParameter( KEY_FLICKR_THUMBNAIL_SIZE ) );
	}

	public void SetIntOption(int value)
	{
		Parameters.SetParameter( KEY_FLICKR_THUMBNAIL_SIZE, value.ToString(CultureInfo.InvariantCulture) );
	}

	public bool GetOptionFive()
	{
		return Boolean.Parse( Parameters.GetParameter( KEY_FLICKR_UPLOAD_PUBLIC ) );
	}

	public void SetOptionFive(bool value)
	{
		Parameters.SetParameter( KEY_FLICKR_UPLOAD_PUBLIC, value.ToString() );
	}

	public bool GetOptionSix()
	{
		return Boolean.Parse( Parameters.GetParameter( KEY_FLICKR_TITLE_USE_WORLDMAP ) );
	}

	public void SetOptionSix(bool value)
	{
		Parameters.SetParameter( KEY_FLICKR_TITLE_USE_WORLDMAP, value.ToString() );
	}

#endregion

    #endregion
}
