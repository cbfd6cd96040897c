namespace Dranefen.Imaging
{
    /// <summary>
    /// Identifiers of the EXIF tags the application shows and edits.
    /// </summary>
    public enum EXIFIDCodes
    {
        Unknown = -1,
        ImageDescription = 0x010E,
        Make = 0x010F,
        Model = 0x0110,
        XResolution = 0x011A,
        YResolution = 0x011B,
        ResolutionUnit = 0x0128,
        Software = 0x0131,
        DateTime = 0x0132,
        Artist = 0x013B,
        ThumbnailDateTime = 0x5033,
        Copyright = 0x8298,
        ExposureTime = 0x829A,
        ExposureProg = 0x8822,
        ISOSpeed = 0x8827,
        DateTimeOriginal = 0x9003,
        DateTimeDigitized = 0x9004,
        ShutterSpeedValue = 0x9201,
        ApertureValue = 0x9202,
        BrightnessValue = 0x9203,
        SubjectDist = 0x9206,
        LightSource = 0x9208,
        Flash = 0x9209,
        PixelXDimension = 0xA002,
        PixelYDimension = 0xA003
    }

    /// <summary>
    /// The types an EXIF tag's value is stored as, by their EXIF numbers.
    /// </summary>
    public enum EXIFPropertyTypes : short
    {
        Byte = 1,
        ASCII = 2,
        UShort = 3,
        ULong = 4,
        Rational = 5,
        SByte = 6,
        Undefined = 7,
        Short = 8,
        SLong = 9,
        SRational = 10,
        Float = 11,
        Double = 12
    }

    /// <summary>
    /// How the value of an EXIF tag is edited.
    /// </summary>
    public enum ExifEditModes
    {
        Standard,
        Ascii,
        Row,
        EmptyTag,
        RationalTime,
        ReadOnlyRational,
        RestrictedList
    }

    /// <summary>
    /// How an edit changed the EXIF tags of a picture.
    /// </summary>
    public enum ApplyMode
    {
        Add,
        Edit,
        Modify,
        Remove,
        Delete
    }

    /// <summary>
    /// What an edit of a picture changed.
    /// </summary>
    public enum EditKind
    {
        Exif,
        Pixels
    }

    /// <summary>
    /// A fraction, as EXIF keeps rational values.
    /// </summary>
    public struct RationalNumber
    {
        public long Numerator;
        public long Denominator;

        public RationalNumber(long numerator, long denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        /// <summary>Returns the value of the fraction.</summary>
        public double GetResult()
        {
            return Denominator == 0 ? 0 : (double)Numerator / Denominator;
        }

        public override string ToString()
        {
            return Denominator == 1 ? Numerator.ToString() : string.Format("{0}/{1}", Numerator, Denominator);
        }
    }

    /// <summary>
    /// What the application knows of an EXIF tag: its title, description, type and how it is edited.
    /// </summary>
    public class ExifTag
    {
        /// <summary>The tag's identifier.</summary>
        public int ID;
        /// <summary>The tag's title.</summary>
        public string Title;
        /// <summary>What the tag holds.</summary>
        public string Description;
        /// <summary>How the tag's value is edited.</summary>
        public ExifEditModes EditMode;
        /// <summary>The EXIF type a new value is written as (2 ASCII, 3 SHORT, 4 LONG, 5 RATIONAL, 10 SRATIONAL).</summary>
        public short EncodeAs;
        /// <summary>The type of the tag, as <see cref="EncodeAs"/>.</summary>
        public EXIFPropertyTypes Type;
        /// <summary>The units the value is in, shown after it.</summary>
        public string Units;
        /// <summary>The named values of a <see cref="ExifEditModes.RestrictedList"/> tag.</summary>
        public ExifTagSection[] Sections;

        public ExifTag(EXIFIDCodes id, string title, string description, ExifEditModes editMode, short type, string units)
        {
            ID = (int)id;
            Title = title;
            Description = description;
            EditMode = editMode;
            EncodeAs = type;
            Type = (EXIFPropertyTypes)type;
            Units = units;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
