using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[global::System.Runtime.CompilerServices.CompilerGenerated]
[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCode]
internal sealed class ImageResources2
{
	private static global::System.Resources.ResourceManager resourceMan;

	private static global::System.Globalization.CultureInfo resourceCulture;

	internal static global::System.Resources.ResourceManager GetResourceManager()
	{
		if (object.ReferenceEquals((object)resourceMan, (object)null))
		{
			global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(StringDecryptor.DecryptString(-949619100), typeof(ImageResources2).Assembly);
			resourceMan = resourceManager;
		}
		return resourceMan;
	}

	internal static global::System.Globalization.CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static global::System.Drawing.Bitmap GetBitmap01()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619124), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap02()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633985), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap03()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619167), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap04()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619181), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap05()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619196), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap06()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618956), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap07()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618972), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap08()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633821), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap09()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618987), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap10()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619006), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap11()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633840), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap12()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619021), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap13()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619039), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap14()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619028), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap15()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619045), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap16()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619064), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap17()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618823), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap18()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618844), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap19()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618860), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap20()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633916), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap21()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633678), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap22()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618876), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap23()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618892), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap24()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618903), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap25()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618921), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap26()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618942), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap27()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618703), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap28()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618709), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap29()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618730), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap30()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633788), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap31()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633556), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap32()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949633573), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap33()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618747), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap34()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618755), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap35()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618771), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap36()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949618808), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap37()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634484), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap38()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634502), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap39()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634520), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap40()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619615), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap41()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619629), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap42()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619643), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap43()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619664), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap44()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634557), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap45()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619649), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap46()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619667), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap47()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619686), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap48()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619701), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap49()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619464), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap50()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634331), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap51()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634352), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap52()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634337), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap53()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634356), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap54()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619479), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap55()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619520), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap56()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619525), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap57()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619546), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap58()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634432), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap59()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949634191), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}

	internal static global::System.Drawing.Bitmap GetBitmap60()
	{
		object @object = GetResourceManager().GetObject(StringDecryptor.DecryptString(-949619563), resourceCulture);
		return (global::System.Drawing.Bitmap)@object;
	}
}
