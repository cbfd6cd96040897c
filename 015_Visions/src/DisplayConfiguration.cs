/*
 * Stores display and selection settings for an image viewer as text values in the inherited
 * Parameters store. LoadDefaults registers a default for every key a getter reads. Each Get/Set
 * pair shares one key, so values round-trip as text: integers through invariant-culture formatting
 * and parsing, booleans through ToString and bool.Parse, and the selection type through the
 * store's enum helpers. Getters parse on every call and cache nothing.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

using Dranefen.GlobalConfiguration;
using Dranefen.GUI;
using Dranefen.General;

public sealed class DisplayConfiguration : Dranefen.General.Configuration
{
	/// <summary>
	/// Registers a fallback value for each key. The getters below rely on these because they parse
	/// whatever text the store returns, and empty, non-numeric or non-boolean text would make
	/// int.Parse or bool.Parse throw.
	/// </summary>
	public override void LoadDefaults()
	{
		// Boolean defaults use bool.TrueString and bool.FalseString, the same text that
		// value.ToString() writes in the setters, so defaults and stored values parse the same
		// way.
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646798), bool.TrueString);

		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646807), StringDecryptor.DecryptString(-949646847));

		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646840), StringDecryptor.DecryptString(-949640002));

		// default(SelectionTypes) is the enum's zero value, whichever member that is.
		Parameters.SetDefaultEnumParameter<AdvancedPictureBox.SelectionTypes>(StringDecryptor.DecryptString(-949646621), default(AdvancedPictureBox.SelectionTypes));
		// The border width and zoom step keys share one default text, and the minimum and maximum
		// zoom keys share another. A fresh configuration therefore reports equal minimum and
		// maximum zoom until one of them is set.
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646633), StringDecryptor.DecryptString(-949646671));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646661), StringDecryptor.DecryptString(-949646671));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646700), StringDecryptor.DecryptString(-949646479));
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646471), StringDecryptor.DecryptString(-949646479));

		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949640160), bool.TrueString);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646507), bool.TrueString);
		// Selection starts disabled, while the toolbar, scrollbars, dragging and status bar start
		// enabled.
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949646542), bool.FalseString);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949639991), bool.TrueString);
		Parameters.SetDefaultParameter(StringDecryptor.DecryptString(-949640051), bool.TrueString);
	}

	/// <summary>Returns the configuration panel for this plugin</summary>
	public override ConfigurationPanel ConfigurationPanel
	{
		// No panel is built here; the base class result is passed through unchanged.
		get { return base.ConfigurationPanel; }
	}

	public bool GetUseSelectionBorder()
	{
		// bool.Parse accepts "True" or "False" in any letter case and throws on any other text,
		// such as a hand-edited value.
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646798)));
	}

	public void SetUseSelectionBorder(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646798), value.ToString());
	}

	public int GetSelectionLimit()
	{
		// Parsing with InvariantCulture matches the setter's formatting, so -1500 is written as
		// "-1500" and reads back the same under any UI culture. Group separators such as "1,500"
		// are rejected and throw.
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646807)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetSelectionLimit(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646807), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public int GetSelectionCount()
	{
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646840)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetSelectionCount(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646840), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public AdvancedPictureBox.SelectionTypes GetSelectionType()
	{
		// The selection type goes through the store's generic enum helpers rather than through
		// string parsing like the other settings.
		return Parameters.GetEnumParameter<AdvancedPictureBox.SelectionTypes>(StringDecryptor.DecryptString(-949646621));
	}

	public void SetSelectionType(AdvancedPictureBox.SelectionTypes value)
	{
		Parameters.SetEnumParameter<AdvancedPictureBox.SelectionTypes>(StringDecryptor.DecryptString(-949646621), value);
	}

	public int GetBorderWidth()
	{
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646633)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetBorderWidth(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646633), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public int GetZoomStep()
	{
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646661)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetZoomStep(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646661), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// The value is returned as stored, with no range check against the maximum zoom or the zoom
	/// step.
	/// </summary>
	public int GetMinZoom()
	{
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646700)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetMinZoom(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646700), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public int GetMaxZoom()
	{
		return int.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646471)), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetMaxZoom(int value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646471), value.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public bool GetShowToolbar()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949640160)));
	}

	/// <summary>
	/// Writes value.ToString(), which is "True" or "False", the exact text bool.Parse reads back in
	/// GetShowToolbar.
	/// </summary>
	public void SetShowToolbar(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949640160), value.ToString());
	}

	public bool GetShowScrollbars()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646507)));
	}

	public void SetShowScrollbars(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646507), value.ToString());
	}

	public bool GetAllowDrag()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949639991)));
	}

	public void SetAllowDrag(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949639991), value.ToString());
	}

	/// <summary>
	/// This key defaults to false, unlike the other view toggles.
	/// </summary>
	public bool GetAllowSelection()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949646542)));
	}

	public void SetAllowSelection(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949646542), value.ToString());
	}

	public bool GetShowStatusBar()
	{
		return bool.Parse(Parameters.GetParameter(StringDecryptor.DecryptString(-949640051)));
	}

	public void SetShowStatusBar(bool value)
	{
		Parameters.SetParameter(StringDecryptor.DecryptString(-949640051), value.ToString());
	}

	/// <summary>Whether the image editor watches its open file for changes (set by the main window's minimal experience).</summary>
	public void SetFileWatchEnabled(bool value)
	{
		// The key here is a plain literal rather than a decrypted one. It gets no default in
		// LoadDefaults, and no getter in this class reads it.
		Parameters.SetParameter("FileWatchEnabled", value.ToString());
	}
}
