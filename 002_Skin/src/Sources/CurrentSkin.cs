using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Dranefen.Skin
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	public class Cursors
	{
		internal Cursors()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Dranefen.Skin.Cursors", typeof(Cursors).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static Bitmap Cursors_AddSelection
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_AddSelection", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_AddToAlbum
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_AddToAlbum", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_CameraOffset
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_CameraOffset", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_CantMove
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_CantMove", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_CopyToDirectory
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_CopyToDirectory", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_Cross
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_Cross", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_Default
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_Default", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_Hand
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_Hand", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_Move
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_Move", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_MoveSelection
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_MoveSelection", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_MoveToDirectory
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_MoveToDirectory", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_OnBoard
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_OnBoard", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_OnThumbnail
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_OnThumbnail", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_RemoveSelection
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_RemoveSelection", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_RotateFormation
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_RotateFormation", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_RotateThumbnailsLevel
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_RotateThumbnailsLevel", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_Select
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_Select", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_SwitchBoards
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_SwitchBoards", resourceCulture);
				return (Bitmap)@object;
			}
		}

		public static Bitmap Cursors_SwitchBoardsLinked
		{
			get
			{
				object @object = ResourceManager.GetObject("Cursors_SwitchBoardsLinked", resourceCulture);
				return (Bitmap)@object;
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[DebuggerNonUserCode]
	public class General
	{
		internal General()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("Dranefen.Skin.General", typeof(General).Assembly);
					resourceMan = resourceManager;
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		public static Bitmap General_AppDranefenLogo
		{
			get
			{
				object @object = ResourceManager.GetObject("General_AppDranefenLogo", resourceCulture);
				return (Bitmap)@object;
			}
		}

		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;
	}
}
