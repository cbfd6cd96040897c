using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[DebuggerNonUserCode()]
internal sealed class ImageResources3
{
	private static ResourceManager resourceMan;

	private static CultureInfo resourceCulture;

	internal static ResourceManager GetResourceManager()
	{
		bool flag = object.ReferenceEquals(ImageResources3.resourceMan, null);
		if (flag)
		{
			global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(StringDecryptor.DecryptString(-949667816), typeof(ImageResources3).Assembly);
			ImageResources3.resourceMan = resourceManager;
		}
		return ImageResources3.resourceMan;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return ImageResources3.resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo value)
	{
		ImageResources3.resourceCulture = value;
	}

	internal static Bitmap GetBitmap01()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667616), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap02()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667625), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap03()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634001), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap04()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667645), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap05()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634047), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap06()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667656), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap07()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633840), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap08()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619021), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap09()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667695), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap10()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667707), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap11()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667463), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap12()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619045), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap13()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619064), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap14()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667479), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap15()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667493), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap16()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667506), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap17()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667546), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap18()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667584), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap19()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667338), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap20()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667356), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap21()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667369), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap22()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667386), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap23()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633788), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap24()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633556), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap25()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633573), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap26()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634484), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap27()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634502), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap28()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667400), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap29()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667416), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap30()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949667426), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap31()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634520), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap32()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634557), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap33()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680524), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap34()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634331), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap35()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634352), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap36()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634337), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap37()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634356), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap38()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680539), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap39()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680558), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap40()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680573), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap41()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680592), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}

	internal static Bitmap GetBitmap42()
	{
		object @object = ImageResources3.GetResourceManager().GetObject(StringDecryptor.DecryptString(-949680577), ImageResources3.resourceCulture);
		return (Bitmap)@object;
	}
}
