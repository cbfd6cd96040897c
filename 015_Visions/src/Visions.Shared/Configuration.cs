/*
 * Gives a viewer typed get and set methods over the inherited Parameters store, and keeps the list
 * of watched folders. LoadDefaults registers a default text for each key. Each getter reads stored
 * text and parses it as a bool, an invariant-culture int or float, an ARGB color, an enum, a
 * string array or a three-part vector. Each setter writes the matching text back, so a getter and
 * its setter must agree on format. Some getters fall back to the registered default when parsing
 * fails, while the rest let the exception reach the caller. Changing the folder list rebuilds the
 * file system watchers from those stored folders that exist on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using Dranefen.General;
using Dranefen.Global;
using Dranefen.Showroom;
using Dranefen.Slideshow;
using Dranefen.Thumbnails;
using SlimDX;
using SlimDX.Direct3D9;

/// <summary>
/// The keys below are static readonly strings filled by StringDecryptor.DecryptString when the type
/// is initialized; the instance methods only pass them to Parameters, so one key names one stored
/// value.
/// </summary>
public sealed class ViewerConfiguration : Dranefen.General.Configuration
{
    /// <summary>
    /// Each setting key pairs with one default registered in LoadDefaults and one getter and setter
    /// further down; the numeric suffix in the method names matches the field's suffix.
    /// </summary>
    private static readonly string _setting01 = StringDecryptor.DecryptString(-949652220);
    private static readonly string _setting02 = StringDecryptor.DecryptString(-949651985);
    private static readonly string _setting03 = StringDecryptor.DecryptString(-949652024);
    private static readonly string _setting04 = StringDecryptor.DecryptString(-949652054);
    private static readonly string _setting05 = StringDecryptor.DecryptString(-949652875);
    private static readonly string _setting06 = StringDecryptor.DecryptString(-949652886);
    private static readonly string _setting07 = StringDecryptor.DecryptString(-949652808);
    private static readonly string _setting08 = StringDecryptor.DecryptString(-949652941);
    private static readonly string _setting09 = StringDecryptor.DecryptString(-949652740);
    private static readonly string _setting10 = StringDecryptor.DecryptString(-949652773);
    private static readonly string _setting11 = StringDecryptor.DecryptString(-949652945);
    private static readonly string _setting12 = StringDecryptor.DecryptString(-949652988);
    private static readonly string _setting13 = StringDecryptor.DecryptString(-949652683);
    private static readonly string _setting14 = StringDecryptor.DecryptString(-949652689);
    private static readonly string _setting15 = StringDecryptor.DecryptString(-949652730);
    private static readonly string _setting16 = StringDecryptor.DecryptString(-949652509);
    private static readonly string _setting17 = StringDecryptor.DecryptString(-949652544);
    private static readonly string _setting18 = StringDecryptor.DecryptString(-949652564);
    private static readonly string _setting19 = StringDecryptor.DecryptString(-949652595);
    private static readonly string _setting20 = StringDecryptor.DecryptString(-949653397);
    private static readonly string _setting21 = StringDecryptor.DecryptString(-949653425);
    private static readonly string _setting22 = StringDecryptor.DecryptString(-949653503);
    private static readonly string _setting23 = StringDecryptor.DecryptString(-949653273);
    private static readonly string _setting24 = StringDecryptor.DecryptString(-949653310);
    private static readonly string _setting25 = StringDecryptor.DecryptString(-949653318);
    private static readonly string _setting26 = StringDecryptor.DecryptString(-949653135);
    private static readonly string _setting27 = StringDecryptor.DecryptString(-949653348);
    private static readonly string _setting28 = StringDecryptor.DecryptString(-949653140);
    private static readonly string _setting29 = StringDecryptor.DecryptString(-949653154);
    private static readonly string _setting30 = StringDecryptor.DecryptString(-949653189);
    private static readonly string _setting31 = StringDecryptor.DecryptString(-949653220);
    private static readonly string _setting32 = StringDecryptor.DecryptString(-949653024);
    private static readonly string _setting33 = StringDecryptor.DecryptString(-949653049);
    private static readonly string _setting34 = StringDecryptor.DecryptString(-949653103);
    private static readonly string _setting35 = StringDecryptor.DecryptString(-949649799);
    private static readonly string _setting36 = StringDecryptor.DecryptString(-949649828);
    private static readonly string _setting37 = StringDecryptor.DecryptString(-949649884);
    private static readonly string _setting38 = StringDecryptor.DecryptString(-949649898);
    private static readonly string _setting39 = StringDecryptor.DecryptString(-949649695);
    private static readonly string _setting40 = StringDecryptor.DecryptString(-949649707);
    private static readonly string _setting41 = StringDecryptor.DecryptString(-949649724);
    private static readonly string _setting42 = StringDecryptor.DecryptString(-949649733);
    private static readonly string _setting43 = StringDecryptor.DecryptString(-949649771);
    private static readonly string _setting44 = StringDecryptor.DecryptString(-949649782);
    private static readonly string _setting45 = StringDecryptor.DecryptString(-949649565);
    private static readonly string _setting46 = StringDecryptor.DecryptString(-949649598);
    private static readonly string _setting47 = StringDecryptor.DecryptString(-949649623);
    private static readonly string _setting48 = StringDecryptor.DecryptString(-949649658);
    private static readonly string _setting49 = StringDecryptor.DecryptString(-949649447);
    private static readonly string _setting50 = StringDecryptor.DecryptString(-949650316);
    private static readonly string _setting51 = StringDecryptor.DecryptString(-949650342);
    private static readonly string _setting52 = StringDecryptor.DecryptString(-949650375);
    private static readonly string _setting53 = StringDecryptor.DecryptString(-949649478);
    private static readonly string _setting54 = StringDecryptor.DecryptString(-949650414);
    private static readonly string _setting55 = StringDecryptor.DecryptString(-949650418);
    private static readonly string _setting56 = StringDecryptor.DecryptString(-949649510);
    private static readonly string _setting57 = StringDecryptor.DecryptString(-949650195);
    private static readonly string _setting58 = StringDecryptor.DecryptString(-949650236);
    private static readonly string _setting62 = StringDecryptor.DecryptString(-949650116);
    private static readonly string _setting63 = StringDecryptor.DecryptString(-949650155);
    private static readonly string _setting64 = StringDecryptor.DecryptString(-949649923);
    private static readonly string _setting65 = StringDecryptor.DecryptString(-949649963);
    private static readonly string _setting66 = StringDecryptor.DecryptString(-949649998);
    private static readonly string _setting67 = StringDecryptor.DecryptString(-949650025);
    private static readonly string _setting68 = StringDecryptor.DecryptString(-949650025);
    private static readonly string _setting70 = StringDecryptor.DecryptString(-949650824);
    private static readonly string _setting71 = StringDecryptor.DecryptString(-949650856);
    /// <summary>
    /// Keys for stored paths. Only their defaults are read back here, through the GetDefault...
    /// methods below.
    /// </summary>
    private static readonly string _savepath = StringDecryptor.DecryptString(-949652840);
    private static readonly string _configFilePath = StringDecryptor.DecryptString(-949652626);
    private static readonly string _rootPath = StringDecryptor.DecryptString(-949650269);
    private static readonly string _localCachePath = StringDecryptor.DecryptString(-949650065);
    /// <summary>
    /// Key for the string-array value that holds every watched folder, whether or not it exists on
    /// disk.
    /// </summary>
    private static readonly string _watchedDirectories = StringDecryptor.DecryptString(-949650882);
    /// <summary>
    /// The separator that ToVector3 searches for and the format that ToString(Vector3) writes with;
    /// the two must describe the same layout for a stored vector to round-trip.
    /// </summary>
    private static readonly string _vectorSeparator = StringDecryptor.DecryptString(-949648884);
    private static readonly string _vectorFormat = StringDecryptor.DecryptString(-949650868);

    /// <summary>
    /// Its value at the moment LoadDefaults runs, converted with ToString(), becomes the default
    /// text for setting 24.
    /// </summary>
    private float _setting24Default;

    /// <summary>
    /// Registers a default text for every key so the getters have something to parse before any
    /// value is stored. The catch-based getters below read these defaults when the stored text
    /// fails. Besides registering defaults, it creates one folder on disk.
    /// </summary>
    public override void LoadDefaults()
    {
        Parameters.SetDefaultParameter(_setting01, StringDecryptor.DecryptString(-949651995));
        // bool.TrueString and bool.FalseString are "True" and "False", the same text
        // bool.ToString() gives in the setters, and bool.Parse in the getters accepts both.
        Parameters.SetDefaultParameter(_setting02, bool.TrueString);
        Parameters.SetDefaultParameter(_setting03, bool.FalseString);
        Parameters.SetDefaultParameter(_setting04, StringDecryptor.DecryptString(-949652089));
        Parameters.SetDefaultParameter(_setting05, bool.TrueString);
        Parameters.SetDefaultParameter(_setting06, bool.FalseString);
        // Enum defaults go through SetDefaultEnumParameter so that GetEnumParameter<T> reads them
        // back as the enum type; MultisampleType.None is Direct3D 9's no-multisampling value.
        Parameters.SetDefaultEnumParameter(_setting08, MultisampleType.None);
        Parameters.SetDefaultParameter(_setting11, bool.TrueString);
        Parameters.SetDefaultParameter(_setting12, StringDecryptor.DecryptString(-949646479));
        Parameters.SetDefaultParameter(_setting09, bool.FalseString);
        Parameters.SetDefaultParameter(_setting10, StringDecryptor.DecryptString(-949618596));
        Parameters.SetDefaultParameter(_setting07, StringDecryptor.DecryptString(-949652847));
        // These paths are rooted in MainApplication.Configuration.ConfigurationDirectory, so that
        // configuration must already be set up when LoadDefaults runs.
        Parameters.SetDefaultParameter(_savepath, Path.Combine(MainApplication.Configuration.ConfigurationDirectory.FullName, StringDecryptor.DecryptString(-949652617)));
        Parameters.SetDefaultParameter(_configFilePath, Path.Combine(MainApplication.Configuration.ConfigurationDirectory.FullName, StringDecryptor.DecryptString(-949652672)));
        Parameters.SetDefaultParameter(_setting13, bool.FalseString);
        // The default for setting 14 is the current user's My Pictures folder, resolved at the
        // time LoadDefaults runs.
        Parameters.SetDefaultParameter(_setting14, Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
        Parameters.SetDefaultParameter(_setting15, bool.FalseString);
        Parameters.SetDefaultParameter(_setting16, StringDecryptor.DecryptString(-949639970));
        Parameters.SetDefaultParameter(_setting17, StringDecryptor.DecryptString(-949652574));
        // Colors are stored as the decimal text of their ARGB int; Color.Gray is 0xFF808080, so
        // the stored default is "-8355712".
        Parameters.SetDefaultParameter(_setting18, Color.Gray.ToArgb().ToString());
        Parameters.SetDefaultParameter(_setting19, bool.TrueString);
        Parameters.SetDefaultParameter(_setting20, bool.TrueString);
        Parameters.SetDefaultParameter(_setting21, StringDecryptor.DecryptString(-949653481));
        Parameters.SetDefaultParameter(_setting22, StringDecryptor.DecryptString(-949653252));
        Parameters.SetDefaultParameter(_setting23, bool.TrueString);
        // Setting 24's default comes from the instance field rather than a literal, so it reflects
        // whatever that field holds at this point.
        Parameters.SetDefaultParameter(_setting24, _setting24Default.ToString());
        Parameters.SetDefaultParameter(_setting25, bool.TrueString);
        // String-array settings default to empty arrays, so GetStringArraySetting26 and 27 have a
        // value before anything is saved.
        Parameters.SetDefaultParameter(_setting27, new string[0]);
        Parameters.SetDefaultParameter(_setting26, new string[0]);
        Parameters.SetDefaultParameter(_setting28, string.Empty);
        // default(BoardCollection.FormationTypes) is the enum member whose underlying value is
        // zero.
        Parameters.SetDefaultEnumParameter(_setting29, default(BoardCollection.FormationTypes));

        // The seven vector defaults use SlimDX's own Vector3.ToString for a zero vector, not this
        // class's ToString(Vector3). If ToVector3 cannot split that text, its catch returns new
        // Vector3(), which is the same zero value.
        Parameters.SetDefaultParameter(_setting30, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting31, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting32, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting33, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting34, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting35, new Vector3().ToString());
        Parameters.SetDefaultParameter(_setting36, new Vector3().ToString());

        Parameters.SetDefaultParameter(_setting37, bool.FalseString);
        Parameters.SetDefaultParameter(_setting38, StringDecryptor.DecryptString(-949649671));
        Parameters.SetDefaultParameter(_setting39, bool.TrueString);
        Parameters.SetDefaultParameter(_setting40, bool.TrueString);
        Parameters.SetDefaultParameter(_setting41, bool.TrueString);
        Parameters.SetDefaultParameter(_setting42, bool.FalseString);
        Parameters.SetDefaultParameter(_setting43, bool.TrueString);

        // The preview-size default is the enum member Size512, stored by name through the enum
        // helper.
        Parameters.SetDefaultEnumParameter(_setting44, ShowroomBase.ImagePreviewSizes.Size512);

        Parameters.SetDefaultParameter(_setting45, StringDecryptor.DecryptString(-949649573));
        Parameters.SetDefaultParameter(_setting46, StringDecryptor.DecryptString(-949649604));
        Parameters.SetDefaultParameter(_setting47, StringDecryptor.DecryptString(-949646671));
        Parameters.SetDefaultParameter(_setting48, StringDecryptor.DecryptString(-949649430));
        Parameters.SetDefaultParameter(_setting49, StringDecryptor.DecryptString(-949649430));
        // Color.Black is 0xFF000000, stored as "-16777216"; Color.White is 0xFFFFFFFF, stored as
        // "-1".
        Parameters.SetDefaultParameter(_setting53, Color.Black.ToArgb().ToString());
        Parameters.SetDefaultParameter(_setting56, Color.White.ToArgb().ToString());

        Parameters.SetDefaultParameter(_setting50, StringDecryptor.DecryptString(-949650351));
        // ThumbnailFitTypes.FillShort is stored through the enum helper like the other enum
        // defaults.
        Parameters.SetDefaultEnumParameter(_setting51, ThumbnailFitTypes.FillShort);
        Parameters.SetDefaultParameter(_setting52, bool.TrueString);

        Parameters.SetDefaultParameter(_setting54, StringDecryptor.DecryptString(-949679252));
        Parameters.SetDefaultParameter(_setting55, StringDecryptor.DecryptString(-949679274));

        Parameters.SetDefaultParameter(_setting57, bool.TrueString);
        Parameters.SetDefaultParameter(_setting58, bool.FalseString);

        // This joins with + rather than Path.Combine, so the appended text is attached directly to
        // the directory name with no separator inserted.
        Parameters.SetDefaultParameter(_rootPath, MainApplication.Configuration.ConfigurationDirectory.FullName + StringDecryptor.DecryptString(-949650275));

        // The folder under Globals.CustomLocalAppData is created here if it is absent; the cache
        // path one level below it is only registered as a default and is not created.
        string hm = Path.Combine(Globals.CustomLocalAppData, StringDecryptor.DecryptString(-949650060));
        Parameters.SetDefaultParameter(_localCachePath, Path.Combine(hm, StringDecryptor.DecryptString(-949650105)));
        if (!Directory.Exists(hm))
            Directory.CreateDirectory(hm);

        Parameters.SetDefaultParameter(_setting62, bool.TrueString);
        Parameters.SetDefaultParameter(_setting63, StringDecryptor.DecryptString(-949649936));
        Parameters.SetDefaultParameter(_setting64, StringDecryptor.DecryptString(-949646671));
        Parameters.SetDefaultParameter(_setting65, bool.FalseString);
        Parameters.SetDefaultParameter(_setting66, StringDecryptor.DecryptString(-949650003));
        Parameters.SetDefaultParameter(_setting67, bool.TrueString);
        Parameters.SetDefaultParameter(_setting68, StringDecryptor.DecryptString(-949649936));
        Parameters.SetDefaultParameter(_setting70, bool.TrueString);
        Parameters.SetDefaultParameter(_setting71, bool.TrueString);
    }

    /// <summary>
    /// Hands back the base class panel unchanged.
    /// </summary>
    public override ConfigurationPanel ConfigurationPanel
    {
        get { return base.ConfigurationPanel; }
    }

    /// <summary>
    /// Parses with InvariantCulture and has no fallback, so text that is not an integer throws
    /// FormatException and a number beyond Int32 range throws OverflowException to the caller.
    /// </summary>
    public int GetIntSetting01()
    {
        return int.Parse(Parameters.GetParameter(_setting01), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes with InvariantCulture, matching the getter, so a value such as -5 is stored as "-5"
    /// and reads back as -5 on any locale.
    /// </summary>
    public void SetIntSetting01(int value)
    {
        if (Parameters.SetParameter(_setting01, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// bool.Parse accepts "True" or "False" in any letter case, with surrounding white space; any
    /// other stored text throws FormatException here, because this getter has no fallback.
    /// </summary>
    public bool GetBoolSetting02()
    {
        return bool.Parse(Parameters.GetParameter(_setting02));
    }

    /// <summary>
    /// bool.ToString() produces "True" or "False", the same text as the defaults, so the plain
    /// getter can always parse what this writes.
    /// </summary>
    public void SetBoolSetting02(bool value)
    {
        if (Parameters.SetParameter(_setting02, value.ToString()))
        { }
    }

    public bool GetBoolSetting03()
    {
        return bool.Parse(Parameters.GetParameter(_setting03));
    }

    public void SetBoolSetting03(bool value)
    {
        if (Parameters.SetParameter(_setting03, value.ToString()))
        { }
    }

    /// <summary>
    /// Same invariant-culture integer pattern as setting 01, with no fallback on bad text.
    /// </summary>
    public int GetIntSetting04()
    {
        return int.Parse(Parameters.GetParameter(_setting04), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting04(int value)
    {
        if (Parameters.SetParameter(_setting04, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public bool GetBoolSetting05()
    {
        return bool.Parse(Parameters.GetParameter(_setting05));
    }

    public void SetBoolSetting05(bool value)
    {
        if (Parameters.SetParameter(_setting05, value.ToString()))
        { }
    }

    public bool GetBoolSetting06()
    {
        return bool.Parse(Parameters.GetParameter(_setting06));
    }

    public void SetBoolSetting06(bool value)
    {
        if (Parameters.SetParameter(_setting06, value.ToString()))
        { }
    }

    public int GetIntSetting07()
    {
        return int.Parse(Parameters.GetParameter(_setting07), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting07(int value)
    {
        if (Parameters.SetParameter(_setting07, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// The enum value is read and written through GetEnumParameter and SetEnumParameter rather than
    /// by parsing text here.
    /// </summary>
    public MultisampleType GetMultisampleTypeSetting08()
    {
        return Parameters.GetEnumParameter<MultisampleType>(_setting08);
    }

    /// <summary>
    /// The value is stored through SetEnumParameter, the counterpart of the enum getter above.
    /// </summary>
    public void SetMultisampleTypeSetting08(MultisampleType value)
    {
        if (Parameters.SetEnumParameter(_setting08, value))
        { }
    }

    public bool GetBoolSetting09()
    {
        return bool.Parse(Parameters.GetParameter(_setting09));
    }

    public void SetBoolSetting09(bool value)
    {
        if (Parameters.SetParameter(_setting09, value.ToString()))
        { }
    }

    public int GetIntSetting10()
    {
        return int.Parse(Parameters.GetParameter(_setting10), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting10(int value)
    {
        if (Parameters.SetParameter(_setting10, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public bool GetBoolSetting11()
    {
        return bool.Parse(Parameters.GetParameter(_setting11));
    }

    public void SetBoolSetting11(bool value)
    {
        if (Parameters.SetParameter(_setting11, value.ToString()))
        { }
    }

    /// <summary>
    /// Float text is parsed with InvariantCulture, so a stored "2.5" reads as 2.5 even where the
    /// current culture uses a comma as the decimal mark.
    /// </summary>
    public float GetFloatSetting12()
    {
        return float.Parse(Parameters.GetParameter(_setting12), System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// For example, 0.75f is written as "0.75" whatever the current culture.
    /// </summary>
    public void SetFloatSetting12(float value)
    {
        if (Parameters.SetParameter(_setting12, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Any exception while reading or parsing the stored text sends it to the registered default. A
    /// stored "yes" yields the default False. The default text is parsed without a guard of its
    /// own.
    /// </summary>
    public bool GetBoolSetting13()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting13));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting13));
        }

        return result;
    }

    public void SetBoolSetting13(bool value)
    {
        if (Parameters.SetParameter(_setting13, value.ToString()))
        { }
    }

    /// <summary>
    /// Returns the stored folder text. If reading it throws, it returns the default, which is the
    /// My Pictures path captured in LoadDefaults.
    /// </summary>
    public string GetStringSetting14()
    {
        string result = string.Empty;
        try
        {
            result = Parameters.GetParameter(_setting14);
        }
        catch
        {
            result = Parameters.GetDefaultParameter(_setting14);
        }

        return result;
    }

    public void SetStringSetting14(string value)
    {
        if (Parameters.SetParameter(_setting14, value))
        { }
    }

    /// <summary>
    /// Same fallback pattern as setting 13; the default here is False.
    /// </summary>
    public bool GetBoolSetting15()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting15));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting15));
        }
        return result;
    }

    public void SetBoolSetting15(bool value)
    {
        if (Parameters.SetParameter(_setting15, value.ToString()))
        { }
    }

    /// <summary>
    /// Settings 16 and 17 are plain invariant-culture integers whose failures reach the caller.
    /// </summary>
    public int GetIntSetting16()
    {
        return int.Parse(Parameters.GetParameter(_setting16), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting16(int value)
    {
        if (Parameters.SetParameter(_setting16, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public int GetIntSetting17()
    {
        return int.Parse(Parameters.GetParameter(_setting17), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting17(int value)
    {
        if (Parameters.SetParameter(_setting17, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Turns the stored ARGB int back into a color, so "-1" gives opaque white. Color.FromArgb
    /// returns an unnamed color, so comparing it with Color.White using == is false even though the
    /// channels match.
    /// </summary>
    public System.Drawing.Color GetColorSetting18()
    {
        return System.Drawing.Color.FromArgb(int.Parse(Parameters.GetParameter(_setting18), System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Stores the color as ARGB int text in InvariantCulture; alpha is kept, so a translucent color
    /// round-trips with its transparency.
    /// </summary>
    public void SetColorSetting18(System.Drawing.Color value)
    {
        Parameters.SetParameter(_setting18, value.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Falls back to the default True when the stored text cannot be parsed, so a stored "1" reads
    /// as true.
    /// </summary>
    public bool GetBoolSetting19()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting19));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting19));
        }
        return result;
    }

    public void SetBoolSetting19(bool value)
    {
        if (Parameters.SetParameter(_setting19, value.ToString()))
        { }
    }

    /// <summary>
    /// Same pattern as setting 19, again with a default of True.
    /// </summary>
    public bool GetBoolSetting20()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting20));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting20));
        }
        return result;
    }

    public void SetBoolSetting20(bool value)
    {
        if (Parameters.SetParameter(_setting20, value.ToString()))
        { }
    }

    /// <summary>
    /// Settings 21 and 22 are plain invariant-culture integers whose failures reach the caller.
    /// </summary>
    public int GetIntSetting21()
    {
        return int.Parse(Parameters.GetParameter(_setting21), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting21(int value)
    {
        if (Parameters.SetParameter(_setting21, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public int GetIntSetting22()
    {
        return int.Parse(Parameters.GetParameter(_setting22), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting22(int value)
    {
        if (Parameters.SetParameter(_setting22, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Plain bool parse with no fallback; the default is True.
    /// </summary>
    public bool GetBoolSetting23()
    {
        return bool.Parse(Parameters.GetParameter(_setting23));
    }

    public void SetBoolSetting23(bool value)
    {
        if (Parameters.SetParameter(_setting23, value.ToString()))
        { }
    }

    /// <summary>
    /// Read with InvariantCulture; the default text was produced in LoadDefaults from the instance
    /// field.
    /// </summary>
    public float GetFloatSetting24()
    {
        return float.Parse(Parameters.GetParameter(_setting24), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetFloatSetting24(float value)
    {
        if (Parameters.SetParameter(_setting24, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Plain bool parse with no fallback; the default is True.
    /// </summary>
    public bool GetBoolSetting25()
    {
        return bool.Parse(Parameters.GetParameter(_setting25));
    }

    public void SetBoolSetting25(bool value)
    {
        if (Parameters.SetParameter(_setting25, value.ToString()))
        { }
    }

    /// <summary>
    /// Reads the multi-value form of the parameter through GetParameterValues rather than a single
    /// text value.
    /// </summary>
    public string[] GetStringArraySetting26()
    {
        return Parameters.GetParameterValues(_setting26);
    }

    /// <summary>
    /// The whole array replaces whatever was stored under this key.
    /// </summary>
    public void SetStringArraySetting26(string[] value)
    {
        if (Parameters.SetParameter(_setting26, value))
        { }
    }

    /// <summary>
    /// Same array read as setting 26; its default is also an empty array.
    /// </summary>
    public string[] GetStringArraySetting27()
    {
        return Parameters.GetParameterValues(_setting27);
    }

    public void SetStringArraySetting27(string[] value)
    {
        if (Parameters.SetParameter(_setting27, value))
        { }
    }

    public string[] GetStringArraySetting28()
    {
        return Parameters.GetParameterValues(_setting28);
    }

    public void SetStringArraySetting28(string[] value)
    {
        if (Parameters.SetParameter(_setting28, value))
        { }
    }

    /// <summary>
    /// The formation enum is read through the enum helper; its default is the zero member.
    /// </summary>
    public BoardCollection.FormationTypes GetFormationTypesSetting29()
    {
        return Parameters.GetEnumParameter<BoardCollection.FormationTypes>(_setting29);
    }

    public void SetFormationTypesSetting29(BoardCollection.FormationTypes value)
    {
        if (Parameters.SetEnumParameter(_setting29, value))
        { }
    }

    /// <summary>
    /// Parsed by ToVector3, which returns the zero vector for any text it cannot split into three
    /// floats, so this getter does not throw on malformed text.
    /// </summary>
    public Vector3 GetVector3Setting30()
    {
        return ToVector3(Parameters.GetParameter(_setting30));
    }

    /// <summary>
    /// Written by the private ToString(Vector3) using _vectorFormat, which has to produce text that
    /// ToVector3 can split back apart.
    /// </summary>
    public void SetVector3Setting30(Vector3 value)
    {
        Parameters.SetParameter(_setting30, ToString(value));
    }

    public Vector3 GetVector3Setting31()
    {
        return ToVector3(Parameters.GetParameter(_setting31));
    }

    public void SetVector3Setting31(Vector3 value)
    {
        Parameters.SetParameter(_setting31, ToString(value));
    }

    public Vector3 GetVector3Setting32()
    {
        return ToVector3(Parameters.GetParameter(_setting32));
    }

    public void SetVector3Setting32(Vector3 value)
    {
        Parameters.SetParameter(_setting32, ToString(value));
    }

    public Vector3 GetVector3Setting33()
    {
        return ToVector3(Parameters.GetParameter(_setting33));
    }

    public void SetVector3Setting33(Vector3 value)
    {
        Parameters.SetParameter(_setting33, ToString(value));
    }

    public Vector3 GetVector3Setting34()
    {
        return ToVector3(Parameters.GetParameter(_setting34));
    }

    public void SetVector3Setting34(Vector3 value)
    {
        Parameters.SetParameter(_setting34, ToString(value));
    }

    public Vector3 GetVector3Setting35()
    {
        return ToVector3(Parameters.GetParameter(_setting35));
    }

    public void SetVector3Setting35(Vector3 value)
    {
        Parameters.SetParameter(_setting35, ToString(value));
    }

    public Vector3 GetVector3Setting36()
    {
        return ToVector3(Parameters.GetParameter(_setting36));
    }

    public void SetVector3Setting36(Vector3 value)
    {
        Parameters.SetParameter(_setting36, ToString(value));
    }

    /// <summary>
    /// Settings 37 to 43 are plain bools with no fallback, so non-boolean stored text throws to the
    /// caller.
    /// </summary>
    public bool GetBoolSetting37()
    {
        return bool.Parse(Parameters.GetParameter(_setting37));
    }

    public void SetBoolSetting37(bool value)
    {
        if (Parameters.SetParameter(_setting37, value.ToString()))
        { }
    }

    public int GetIntSetting38()
    {
        return int.Parse(Parameters.GetParameter(_setting38), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting38(int value)
    {
        if (Parameters.SetParameter(_setting38, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public bool GetBoolSetting39()
    {
        return bool.Parse(Parameters.GetParameter(_setting39));
    }

    public void SetBoolSetting39(bool value)
    {
        if (Parameters.SetParameter(_setting39, value.ToString()))
        { }
    }

    public bool GetBoolSetting40()
    {
        return bool.Parse(Parameters.GetParameter(_setting40));
    }

    public void SetBoolSetting40(bool value)
    {
        if (Parameters.SetParameter(_setting40, value.ToString()))
        { }
    }

    public bool GetBoolSetting41()
    {
        return bool.Parse(Parameters.GetParameter(_setting41));
    }

    public void SetBoolSetting41(bool value)
    {
        if (Parameters.SetParameter(_setting41, value.ToString()))
        { }
    }

    public bool GetBoolSetting42()
    {
        return bool.Parse(Parameters.GetParameter(_setting42));
    }

    public void SetBoolSetting42(bool value)
    {
        if (Parameters.SetParameter(_setting42, value.ToString()))
        { }
    }

    public bool GetBoolSetting43()
    {
        return bool.Parse(Parameters.GetParameter(_setting43));
    }

    public void SetBoolSetting43(bool value)
    {
        if (Parameters.SetParameter(_setting43, value.ToString()))
        { }
    }

    /// <summary>
    /// The preview size is read through the enum helper; its default is Size512.
    /// </summary>
    public ShowroomBase.ImagePreviewSizes GetImagePreviewSizesSetting44()
    {
        return Parameters.GetEnumParameter<ShowroomBase.ImagePreviewSizes>(_setting44);
    }

    public void SetImagePreviewSizesSetting44(ShowroomBase.ImagePreviewSizes value)
    {
        if (Parameters.SetEnumParameter(_setting44, value))
        { }
    }

    /// <summary>
    /// Setting 45 is exposed as GetSlideshowSlideDuration and setting 46 as
    /// GetSlideshowTransitionDuration; both are invariant-culture integers.
    /// </summary>
    public int GetIntSetting45()
    {
        return int.Parse(Parameters.GetParameter(_setting45), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting45(int value)
    {
        if (Parameters.SetParameter(_setting45, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public int GetIntSetting46()
    {
        return int.Parse(Parameters.GetParameter(_setting46), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting46(int value)
    {
        if (Parameters.SetParameter(_setting46, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public int GetIntSetting47()
    {
        return int.Parse(Parameters.GetParameter(_setting47), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting47(int value)
    {
        if (Parameters.SetParameter(_setting47, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Setting 48 feeds GetSlideshowPhotoTransition and setting 49 feeds
    /// GetSlideshowTextTransition; both hold a TransitionType.
    /// </summary>
    public Dranefen.Slideshow.TransitionType GetTransitionTypeSetting48()
    {
        return Parameters.GetEnumParameter<Dranefen.Slideshow.TransitionType>(_setting48);
    }

    public void SetTransitionTypeSetting48(Dranefen.Slideshow.TransitionType value)
    {
        if (Parameters.SetEnumParameter(_setting48, value)) { }
    }

    public Dranefen.Slideshow.TransitionType GetTransitionTypeSetting49()
    {
        return Parameters.GetEnumParameter<Dranefen.Slideshow.TransitionType>(_setting49);
    }

    public void SetTransitionTypeSetting49(Dranefen.Slideshow.TransitionType value)
    {
        if (Parameters.SetEnumParameter(_setting49, value)) { }
    }

    /// <summary>
    /// The slideshow engine choice, exposed again as GetSlideshowEngine.
    /// </summary>
    public Dranefen.Slideshow.EngineType GetEngineTypeSetting50()
    {
        return Parameters.GetEnumParameter<Dranefen.Slideshow.EngineType>(_setting50);
    }

    public void SetEngineTypeSetting50(Dranefen.Slideshow.EngineType value)
    {
        if (Parameters.SetEnumParameter(_setting50, value)) { }
    }

    /// <summary>
    /// The slideshow fit type, exposed again as GetSlideshowImageFitType and
    /// SetSlideshowImageFitType.
    /// </summary>
    public Dranefen.Thumbnails.ThumbnailFitTypes GetThumbnailFitTypesSetting51()
    {
        return Parameters.GetEnumParameter<Dranefen.Thumbnails.ThumbnailFitTypes>(_setting51);
    }

    public void SetThumbnailFitTypesSetting51(Dranefen.Thumbnails.ThumbnailFitTypes value)
    {
        if (Parameters.SetEnumParameter(_setting51, value)) { }
    }

    /// <summary>
    /// Backs GetSlideshowShowFileNames; the default is True.
    /// </summary>
    public bool GetBoolSetting52()
    {
        return bool.Parse(Parameters.GetParameter(_setting52));
    }

    public void SetBoolSetting52(bool value)
    {
        if (Parameters.SetParameter(_setting52, value.ToString()))
        { }
    }

    /// <summary>
    /// Backs GetSlideshowBackColor; the default is opaque black, stored as "-16777216".
    /// </summary>
    public System.Drawing.Color GetColorSetting53()
    {
        return System.Drawing.Color.FromArgb(int.Parse(Parameters.GetParameter(_setting53), System.Globalization.CultureInfo.InvariantCulture));
    }

    public void SetColorSetting53(System.Drawing.Color value)
    {
        Parameters.SetParameter(_setting53, value.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Settings 54 and 55 back GetSlideshowWidth and GetSlideshowHeight.
    /// </summary>
    public int GetIntSetting54()
    {
        return int.Parse(Parameters.GetParameter(_setting54), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting54(int value)
    {
        if (Parameters.SetParameter(_setting54, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    public int GetIntSetting55()
    {
        return int.Parse(Parameters.GetParameter(_setting55), System.Globalization.CultureInfo.InvariantCulture);
    }

    public void SetIntSetting55(int value)
    {
        if (Parameters.SetParameter(_setting55, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Color setting whose default is opaque white, stored as "-1".
    /// </summary>
    public System.Drawing.Color GetColorSetting56()
    {
        return System.Drawing.Color.FromArgb(int.Parse(Parameters.GetParameter(_setting56), System.Globalization.CultureInfo.InvariantCulture));
    }

    public void SetColorSetting56(System.Drawing.Color value)
    {
        Parameters.SetParameter(_setting56, value.ToArgb().ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    public bool GetBoolSetting57()
    {
        return bool.Parse(Parameters.GetParameter(_setting57));
    }

    public void SetBoolSetting57(bool value)
    {
        if (Parameters.SetParameter(_setting57, value.ToString()))
        { }
    }

    /// <summary>
    /// Backs GetSlideshowFullScreen and SetSlideshowFullScreen; the default is False.
    /// </summary>
    public bool GetBoolSetting58()
    {
        return bool.Parse(Parameters.GetParameter(_setting58));
    }

    public void SetBoolSetting58(bool value)
    {
        if (Parameters.SetParameter(_setting58, value.ToString()))
        { }
    }

    /// <summary>
    /// These three return the default registered in LoadDefaults, not any value stored later, so a
    /// changed path is not reflected here.
    /// </summary>
    public string GetDefaultRootPath()
    {
        return Parameters.GetDefaultParameter(_rootPath);
    }

    public string GetDefaultConfigFilePath()
    {
        return Parameters.GetDefaultParameter(_configFilePath);
    }

    public string GetDefaultLocalCachePath()
    {
        return Parameters.GetDefaultParameter(_localCachePath);
    }

    /// <summary>
    /// Falls back to the default True when the stored text cannot be parsed.
    /// </summary>
    public bool GetBoolSetting62()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting62));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting62));
        }
        return result;
    }

    public void SetBoolSetting62(bool value)
    {
        if (Parameters.SetParameter(_setting62, value.ToString()))
        { }
    }

    /// <summary>
    /// Any failure falls back to the default, including text such as "abc" and a number beyond
    /// Int32 range that throws OverflowException.
    /// </summary>
    public int GetIntSetting63()
    {
        int result = 0;
        try
        {
            result = int.Parse(Parameters.GetParameter(_setting63), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            result = int.Parse(Parameters.GetDefaultParameter(_setting63), System.Globalization.CultureInfo.InvariantCulture);
        }
        return result;
    }

    public void SetIntSetting63(int value)
    {
        if (Parameters.SetParameter(_setting63, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Same fallback pattern as setting 63.
    /// </summary>
    public int GetIntSetting64()
    {
        int result = 0;
        try
        {
            result = int.Parse(Parameters.GetParameter(_setting64), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            result = int.Parse(Parameters.GetDefaultParameter(_setting64), System.Globalization.CultureInfo.InvariantCulture);
        }
        return result;
    }

    public void SetIntSetting64(int value)
    {
        if (Parameters.SetParameter(_setting64, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Falls back to the default False when the stored text cannot be parsed.
    /// </summary>
    public bool GetBoolSetting65()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting65));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting65));
        }
        return result;
    }

    public void SetBoolSetting65(bool value)
    {
        if (Parameters.SetParameter(_setting65, value.ToString()))
        { }
    }

    /// <summary>
    /// An invariant-culture float with a fallback to the default when the stored text cannot be
    /// parsed.
    /// </summary>
    public float GetFloatSetting66()
    {
        float result = 0;
        try
        {
            result = float.Parse(Parameters.GetParameter(_setting66), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            result = float.Parse(Parameters.GetDefaultParameter(_setting66), System.Globalization.CultureInfo.InvariantCulture);
        }

        return result;
    }

    public void SetFloatSetting66(float value)
    {
        if (Parameters.SetParameter(_setting66, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Falls back to the default True when the stored text cannot be parsed.
    /// </summary>
    public bool GetBoolSetting67()
    {
        bool result = false;
        try
        {
            result = bool.Parse(Parameters.GetParameter(_setting67));
        }
        catch
        {
            result = bool.Parse(Parameters.GetDefaultParameter(_setting67));
        }
        return result;
    }

    public void SetBoolSetting67(bool value)
    {
        if (Parameters.SetParameter(_setting67, value.ToString()))
        { }
    }

    /// <summary>
    /// Same integer fallback pattern as settings 63 and 64.
    /// </summary>
    public int GetIntSetting68()
    {
        int result = 0;
        try
        {
            result = int.Parse(Parameters.GetParameter(_setting68), System.Globalization.CultureInfo.InvariantCulture);
        }
        catch
        {
            result = int.Parse(Parameters.GetDefaultParameter(_setting68), System.Globalization.CultureInfo.InvariantCulture);
        }
        return result;
    }

    public void SetIntSetting68(int value)
    {
        if (Parameters.SetParameter(_setting68, value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
        { }
    }

    /// <summary>
    /// Builds a new list on each call with only the stored folders that exist right now, so the
    /// result can be smaller than what is saved and is never null.
    /// </summary>
    public List<string> GetExistingDirectories()
    {
        string[] paths = Parameters.GetParameterValues(_watchedDirectories);

        if (paths != null)
        {
            List<string> returnValue = new List<string>();
            foreach (string directory in paths)
            {
                // Directory.Exists returns false rather than throwing for null, empty or malformed
                // paths, so a bad entry is simply left out.
                if (Directory.Exists(directory))
                    returnValue.Add(directory);
            }
            return returnValue;
        }

        // Reached when no array is stored; callers get an empty list instead of null.
        return new List<string>();
    }

    /// <summary>
    /// Stores the folder list as given, including folders that do not exist, then rebuilds the
    /// watchers. A null list is stored as an empty array.
    /// </summary>
    public void SetWatchedDirectories(List<string> value)
    {
        if (value != null)
        {
            string[] listItems = new string[value.Count];
            for (int i = 0; i < value.Count; i++)
                listItems[i] = value[i];
            Parameters.SetParameter(_watchedDirectories, listItems);
        }
        else
            Parameters.SetParameter(_watchedDirectories, new string[] { });

        // Refreshing right after the store means the watchers always match the list just saved,
        // limited to folders that exist.
        RefreshDirectoryWatchers();
    }

    /// <summary>
    /// Removes every watcher first, then adds one per existing folder, so repeated calls do not
    /// stack duplicate watchers on the same path.
    /// </summary>
    public void RefreshDirectoryWatchers()
    {
        Dranefen.General.FileSystemWatchers.RemoveAllWatchers();
        if (GetExistingDirectories() != null)
            foreach (string path in GetExistingDirectories())
                Dranefen.General.FileSystemWatchers.AddWatcher(path);
    }

    /// <summary>
    /// Only stops the watchers; the stored folder list is left as it is, so a later
    /// RefreshDirectoryWatchers brings them back.
    /// </summary>
    public void ClearDirectoryWatchers()
    {
        Dranefen.General.FileSystemWatchers.RemoveAllWatchers();
    }

    /// <summary>
    /// Setting 70 is written by SetFolderWatchEnabled; setting 71 is read by HookInsertRemove and
    /// written by SetOptionHookInsertRemove.
    /// </summary>
    public bool GetBoolSetting70()
    {
        return bool.Parse(Parameters.GetParameter(_setting70));
    }

    public void SetBoolSetting70(bool value)
    {
        if (Parameters.SetParameter(_setting70, value.ToString()))
        { }
    }

    public bool GetBoolSetting71()
    {
        return bool.Parse(Parameters.GetParameter(_setting71));
    }

    public void SetBoolSetting71(bool value)
    {
        if (Parameters.SetParameter(_setting71, value.ToString()))
        { }
    }

    /// <summary>
    /// Static field initializers run in textual order, and this one comes after all the key fields,
    /// so the keys already hold their strings when this instance is built.
    /// </summary>
    public static ViewerConfiguration Settings = new ViewerConfiguration();

    /// <summary>
    /// These one-line members give named access to settings 70 and 71.
    /// </summary>
    public bool HookInsertRemove() { return GetBoolSetting71(); }
    public void SetOptionHookInsertRemove(bool value) { SetBoolSetting71(value); }
    public void SetFolderWatchEnabled(bool value) { SetBoolSetting70(value); }
    public void LeaveFullscreen() { }

    /// <summary>
    /// Starts from the existing folders only, so stored folders missing from disk are dropped when
    /// it saves. For example, stored [A, B] with B gone, plus AddFolders([C]), saves [A, C].
    /// Contains compares with case-sensitive string equality, so the same path in different casing
    /// is added twice. New folders are not checked for existence before saving.
    /// </summary>
    public void AddFolders(string[] folders)
    {
        List<string> directories = GetExistingDirectories();
        foreach (string folder in folders)
            if (!directories.Contains(folder))
                directories.Add(folder);
        SetWatchedDirectories(directories);
    }

    /// <summary>
    /// Slideshow accessors that map onto the numbered settings: engine 50, photo and text
    /// transitions 48 and 49, fit type 51, file names 52, back color 53, size 54 and 55, durations
    /// 45 and 46, full screen 58.
    /// </summary>
    public EngineType GetSlideshowEngine() { return GetEngineTypeSetting50(); }
    public TransitionType GetSlideshowPhotoTransition() { return GetTransitionTypeSetting48(); }
    public TransitionType GetSlideshowTextTransition() { return GetTransitionTypeSetting49(); }
    public ThumbnailFitTypes GetSlideshowImageFitType() { return GetThumbnailFitTypesSetting51(); }
    public void SetSlideshowImageFitType(ThumbnailFitTypes value) { SetThumbnailFitTypesSetting51(value); }
    public bool GetSlideshowShowFileNames() { return GetBoolSetting52(); }
    public Color GetSlideshowBackColor() { return GetColorSetting53(); }
    public int GetSlideshowWidth() { return GetIntSetting54(); }
    public int GetSlideshowHeight() { return GetIntSetting55(); }
    public int GetSlideshowSlideDuration() { return GetIntSetting45(); }
    public int GetSlideshowTransitionDuration() { return GetIntSetting46(); }
    public bool GetSlideshowFullScreen() { return GetBoolSetting58(); }
    public void SetSlideshowFullScreen(bool value) { SetBoolSetting58(value); }

    #region custom utils

    /// <summary>
    /// Splits text of the form x, separator, y, separator, z into three floats, each parsed with
    /// the current culture. Any failure from IndexOf, Substring or float.Parse, including a null
    /// string, lands in the catch and yields the zero vector.
    /// </summary>
    private Vector3 ToVector3(string v)
    {
        int start = 0;
        int separatorPosition;
        try
        {
            // If the separator is absent, IndexOf returns -1, the Substring length becomes
            // negative and throws, and the catch returns the zero vector.
            separatorPosition = v.IndexOf(_vectorSeparator);
            float x = float.Parse(v.Substring(start, separatorPosition - start));
            // The next field starts one character after the separator's position.
            start = separatorPosition + 1;
            // The second search begins one character past the start of y.
            separatorPosition = v.IndexOf(_vectorSeparator, start + 1);
            float y = float.Parse(v.Substring(start, separatorPosition - start));
            start = separatorPosition + 1;
            // z takes everything after the second separator to the end of the string.
            float z = float.Parse(v.Substring(start, v.Length - start));
            return new Vector3(x, y, z);
        }
        catch
        {
            return new Vector3();
        }
    }

    /// <summary>
    /// Formats X, Y and Z as arguments 0, 1 and 2 of _vectorFormat using string.Format's
    /// current-culture formatting. As a private overload that takes a parameter, it sits beside
    /// object.ToString() without replacing it.
    /// </summary>
    private string ToString(Vector3 value)
    {
        return string.Format(
            _vectorFormat,
            value.X,
            value.Y,
            value.Z);
    }

    #endregion -/custom utils-
}
