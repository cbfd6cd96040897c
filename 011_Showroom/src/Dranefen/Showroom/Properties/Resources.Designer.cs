namespace Dranefen.Showroom.Properties
{
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Dranefen.Showroom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ResourceImage1()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64(""), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ResourceImage2()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64(""), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ResourceImage3()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("QgBvAGEAcgBkAFMAZQBsAGUAYwB0AGUAZABCAGEAYwBrAGcAcgBvAHUAbgBkAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] EnviromentBox()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("RQBuAHYAaQByAG8AbQBlAG4AdABCAG8AeAA="), resourceCulture);
            return (byte[])obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap EnviromentThumbs_Horizontal()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8ASABvAHIAaQB6AG8AbgB0AGEAbAA="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap EnviromentThumbs_Vertical()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8AVgBlAHIAdABpAGMAYQBsAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ErrThumbnail()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("RQByAHIAbwByAFQAaAB1AG0AYgBuAGEAaQBsAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap HoverThumbnial()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("SABvAHYAZQByAFQAaAB1AG0AYgBuAGEAaQBsAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap HoverThumnailPattern()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("SQBtAGEAZwBlAFQAaAB1AG0AYgBuAGEAaQBsAFAAYQB0AHQAZQByAG4A"), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap bt()
        {
            object obj2 = ResourceManager.GetObject("bt", resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap MguseGestures_Compass()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("TQBvAHUAcwBlAEcAZQBzAHQAdQByAGUAcwBDAG8AbQBwAGEAcwBzAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap None24()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("TgBvAG4AZQAyADQA"), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap SelectedThumbnail()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("UwBlAGwAZQBjAHQAZQBkAFQAaAB1AG0AYgBuAGEAaQBsAA=="), resourceCulture);
            return (Bitmap)obj2;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] SchadowedScene()
        {
            object obj2 = ResourceManager.GetObject(StringDecoder.DecodeBase64("UwBoAGEAZABvAHcAZQBkAFMAYwBlAG4AZQA="), resourceCulture);
            return (byte[])obj2;
        }
        /// <summary>The effect (shader) of the scene.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] GetShader()
        {
            return SchadowedScene();
        }
        /// <summary>The room's model.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] GetModel()
        {
            return EnviromentBox();
        }
        /// <summary>The sky box's picture.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetSkyBox()
        {
            return EnviromentThumbs_Horizontal();
        }
        /// <summary>The room's side picture.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetRight()
        {
            return EnviromentThumbs_Vertical();
        }
        /// <summary>The frame drawn over a selected thumbnail.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetOverlay()
        {
            return SelectedThumbnail();
        }
        /// <summary>The background of a selected board.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap GetSelectedBoardBackground()
        {
            return ResourceImage3();
        }
    }
}
