/*
 * Gives the showroom control, which implements ITextureManager, a set of internal static helpers,
 * each forwarding to one call into SlimDX Direct3D9, System.Drawing, Windows Forms, the thumbnail
 * library or the showroom itself. Most take their arguments as object and cast them to the
 * concrete type at the call, so a wrongly typed argument throws InvalidCastException there rather
 * than failing to compile. Two private wrappers let these static helpers reach the Control base
 * handlers for double-click and mouse-up. The file also holds a small texture record and the
 * preview size enum.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

using SlimDX;
using SlimDX.Direct3D9;
using SlimDX.Windows;

using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.Thumbnails;

namespace Dranefen.Showroom
{
	public partial class ShowroomBase : Control, ITextureManager
	{
		#region Helpers
		/// <summary>
		/// The texture is read from the stream's current position; width, height, levels, filters
		/// and colour key pass through unchanged to Direct3D.
		/// </summary>
		internal static object CreateTextureFromStream(object device, object stream, int width, int height, int levels, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
		{
			return Texture.FromStream((Device)device, (Stream)stream, width, height, levels, usage, format, pool, filter, mipFilter, colorKey);
		}

		/// <summary>
		/// Reports whether the queue manager's worker threads are running.
		/// </summary>
		internal static bool IsThreadQueueRunning(object manager)
		{
			return ((ThreadQueueManager)manager).IsThreadsRunning;
		}

		/// <summary>
		/// Accepts any CollectionBase, not just one collection type.
		/// </summary>
		internal static int GetCollectionCount(object collection)
		{
			return ((CollectionBase)collection).Count;
		}

		internal static object GetReferencedThumbnail(object collection, int index)
		{
			return ((ReferencedThumbnailCollection)collection)[index];
		}

		/// <summary>
		/// Lets static code raise the instance handler that finishes a texture load.
		/// </summary>
		internal static void RaiseCompletingLoadingTexture(object showroom, object sender, object e)
		{
			((ShowroomBase)showroom).OnCompletingLoadingTexture(sender, (EventArgs)e);
		}

		internal static bool IsThumbnailInScene(object thumbnail)
		{
			return ((Thumbnail)thumbnail).InScene;
		}

		/// <summary>
		/// Returns the materials stored with the mesh, such as those read by Mesh.FromStream.
		/// </summary>
		internal static ExtendedMaterial[] GetMeshMaterials(object mesh)
		{
			return ((Mesh)mesh).GetMaterials();
		}

		internal static VertexFormat GetMeshVertexFormat(object mesh)
		{
			return ((BaseMesh)mesh).VertexFormat;
		}

		internal static void WriteBytesToStream(object stream, byte[] buffer, int offset, int count)
		{
			((Stream)stream).Write(buffer, offset, count);
		}

		/// <summary>
		/// Loads from the stream's current position onto the given device.
		/// </summary>
		internal static object LoadMeshFromStream(object device, object stream, MeshFlags flags)
		{
			return Mesh.FromStream((Device)device, (Stream)stream, flags);
		}

		internal static object GetResourceObject(object resourceManager, object name)
		{
			return ((System.Resources.ResourceManager)resourceManager).GetObject((string)name);
		}

		/// <summary>
		/// Builds a new mesh on the target device whose vertices use the requested vertex format.
		/// </summary>
		internal static object CloneMesh(object mesh, object device, MeshFlags flags, VertexFormat vertexFormat)
		{
			return ((BaseMesh)mesh).Clone((Device)device, flags, vertexFormat);
		}

		/// <summary>
		/// Delegate.Combine returns the other delegate when either one is null, so this also works
		/// for the first subscriber.
		/// </summary>
		internal static object CombineDelegates(object first, object second)
		{
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}

		/// <summary>
		/// Delegate.Remove returns null once the last handler is removed, so the result must be
		/// stored back in place of the old list.
		/// </summary>
		internal static object RemoveDelegate(object source, object value)
		{
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}

		/// <summary>
		/// A null handler casts without error but throws NullReferenceException on Invoke, so
		/// callers check for subscribers first.
		/// </summary>
		internal static void InvokeEventHandler(object handler, object sender, object e)
		{
			((EventHandler)handler).Invoke(sender, (EventArgs)e);
		}

		internal static void InvokeBoardEventHandler(object handler, object sender, object e)
		{
			((BoardEventEventHandler)handler).Invoke(sender, (BoardEventArgs)e);
		}

		/// <summary>
		/// Draw calls must sit between this Begin and EndSprite on the same sprite.
		/// </summary>
		internal static Result BeginSprite(object sprite, SpriteFlags flags)
		{
			return ((Sprite)sprite).Begin(flags);
		}

		/// <summary>
		/// Each component must be in 0 to 255, or System.Drawing throws ArgumentException.
		/// </summary>
		internal static Color ColorFromArgb(int alpha, int red, int green, int blue)
		{
			return Color.FromArgb(alpha, red, green, blue);
		}

		internal static Result DrawSpriteTexture(object sprite, object texture, Vector3 center, Vector3 position, Color4 color)
		{
			return ((Sprite)sprite).Draw((Texture)texture, center, position, color);
		}

		internal static Result EndSprite(object sprite)
		{
			return ((Sprite)sprite).End();
		}

		/// <summary>
		/// The cast needs Parameters to hold an object[] (or null); any other array type throws.
		/// </summary>
		internal static object GetQueuedThreadParameters(object state)
		{
			return (object[])((QueuedThreadState)state).Parameters;
		}

		internal static object GetThumbnailInfo(object thumbnail)
		{
			return ((Thumbnail)thumbnail).Info;
		}

		internal static object GetFileSystemFullName(object info)
		{
			return ((FileSystemInfo)info).FullName;
		}

		internal static object GetThumbnailImage(object path, Size size)
		{
			return ThumbnailsManager.GetThumbnail((string)path, size);
		}

		internal static Size GetImageSize(object image)
		{
			return ((Image)image).Size;
		}

		internal static object GetFileSystemName(object info)
		{
			return ((FileSystemInfo)info).Name;
		}

		internal static DateTime GetCreationTime(object info)
		{
			return ((FileSystemInfo)info).CreationTime;
		}

		/// <summary>
		/// Unlike GetFileSystemName, this casts to FileInfo, so a DirectoryInfo throws
		/// InvalidCastException.
		/// </summary>
		internal static long GetFileLength(object info)
		{
			return ((FileInfo)info).Length;
		}

		internal static void SetTextRenderingHint(object graphics, TextRenderingHint hint)
		{
			((Graphics)graphics).TextRenderingHint = hint;
		}

		internal static void DrawTextString(object graphics, object text, object font, object brush, RectangleF layout, object format)
		{
			((Graphics)graphics).DrawString((string)text, (System.Drawing.Font)font, (Brush)brush, layout, (StringFormat)format);
		}

		/// <summary>
		/// Changes the region in place by cutting the rectangle out of it.
		/// </summary>
		internal static void ExcludeRegion(object region, Rectangle rectangle)
		{
			((Region)region).Exclude(rectangle);
		}

		internal static void FillRegionWithBrush(object graphics, object brush, object region)
		{
			((Graphics)graphics).FillRegion((Brush)brush, (Region)region);
		}

		internal static int GetImageWidth(object image)
		{
			return ((Image)image).Width;
		}

		/// <summary>
		/// Maps a screen-space point with depth back through the viewport, projection, view and
		/// world transforms, the inverse of projecting it.
		/// </summary>
		internal static Vector3 UnprojectVector(Vector3 vector, SlimDX.Viewport viewport, SlimDX.Matrix projection, SlimDX.Matrix view, SlimDX.Matrix world)
		{
			return Vector3.Unproject(vector, viewport, projection, view, world);
		}

		internal static MouseButtons GetMouseButtons(object e)
		{
			return ((MouseEventArgs)e).Button;
		}

		internal static int GetMouseX(object e)
		{
			return ((MouseEventArgs)e).X;
		}

		internal static SlimDX.Matrix GetCameraViewMatrix(object camera)
		{
			return ((Camera)camera).ViewMatrix;
		}

		/// <summary>
		/// Intersects writes the hit distance through out, so whatever distance held on entry is
		/// overwritten.
		/// </summary>
		internal static bool MeshIntersects(object mesh, Ray ray, ref float distance)
		{
			return ((BaseMesh)mesh).Intersects(ray, out distance);
		}

		internal static void OnControlMouseDoubleClick(object control, object e)
		{
			((ShowroomBase)control).BaseOnMouseDoubleClick((MouseEventArgs)e);
		}

		internal static object GetItemFromEventArgs(object e)
		{
			return ((ItemEventArgs)e).Item;
		}

		internal static Point GetMouseLocation(object e)
		{
			return ((MouseEventArgs)e).Location;
		}

		internal static void OnItemMouseUp(object showroom, object sender, object e)
		{
			((ShowroomBase)showroom).OnMouseUp(sender, (ItemEventArgs)e);
		}

		internal static void OnControlMouseUp(object control, object e)
		{
			((ShowroomBase)control).BaseOnMouseUp((MouseEventArgs)e);
		}

		internal static void OnItemMouseWheel(object showroom, object sender, object e)
		{
			((ShowroomBase)showroom).OnMouseWheel(sender, (ItemEventArgs)e);
		}

		internal static void InvokeItemEventHandler(object handler, object sender, object e)
		{
			((ItemEventHandler)handler).Invoke(sender, (ItemEventArgs)e);
		}

		/// <summary>
		/// Form.ActiveForm is null when no form of this application is active.
		/// </summary>
		internal static object GetActiveForm()
		{
			return Form.ActiveForm;
		}

		internal static Keys GetKeyCode(object e)
		{
			return ((KeyEventArgs)e).KeyCode;
		}

		internal static void SetItemWorldMatrix(object item)
		{
			((Item)item).SetWorldMatrix();
		}

		internal static Vector3 GetItemPosition(object item)
		{
			return ((Item)item).Position;
		}

		internal static Vector3 GetItemRotation(object item)
		{
			return ((Item)item).Rotation;
		}

		internal static SlimDX.Matrix GetCameraTransform(object camera)
		{
			return ((Camera)camera).BuildItemViewMatrix();
		}

		internal static SlimDX.Viewport GetDeviceViewport(object device)
		{
			return ((Device)device).Viewport;
		}

		internal static SlimDX.Matrix GetCameraProjectionMatrix(object camera)
		{
			return ((Camera)camera).ProjectionMatrix;
		}

		internal static SlimDX.Matrix GetIdentityMatrix()
		{
			return SlimDX.Matrix.Identity;
		}

		/// <summary>
		/// The angle is in radians, so SineOf(Math.PI / 2) gives 1.
		/// </summary>
		internal static double SineOf(double angle)
		{
			return Math.Sin(angle);
		}

		internal static double CosineOf(double angle)
		{
			return Math.Cos(angle);
		}

		/// <summary>
		/// Reads the collection's own Focused flag.
		/// </summary>
		internal static bool IsBoardCollectionFocused(object boards)
		{
			return ((BoardCollection)boards).Focused;
		}

		/// <summary>
		/// Scales each component, so (1, 2, 3) with factor 2 gives (2, 4, 6).
		/// </summary>
		internal static Vector3 ScaleVector(Vector3 vector, float factor)
		{
			return vector * factor;
		}

		internal static object GetFocusedBoard(object boards)
		{
			return ((BoardCollection)boards).FocusedBoard;
		}

		internal static SizeF GetThumbnailAspectRatio(object thumbnail)
		{
			return ((Thumbnail)thumbnail).AspectRatio;
		}

		internal static void SetFormBorderStyle(object form, FormBorderStyle style)
		{
			((Form)form).FormBorderStyle = style;
		}

		internal static void SetFormControlBox(object form, bool value)
		{
			((Form)form).ControlBox = value;
		}

		internal static void SetFormShowInTaskbar(object form, bool value)
		{
			((Form)form).ShowInTaskbar = value;
		}

		internal static object GetControlParent(object control)
		{
			return ((Control)control).Parent;
		}

		internal static object GetControlCollection(object control)
		{
			return ((Control)control).Controls;
		}

		internal static void AddControlToCollection(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static void OnFullScreenModeChangedBase(object showroom, object sender, object e)
		{
			((ShowroomBase)showroom).OnFullScreenModeChanged(sender, (EventArgs)e);
		}

		internal static void RemoveControlFromCollection(object controls, object control)
		{
			((Control.ControlCollection)controls).Remove((Control)control);
		}

		internal static void PerformControlLayout(object control)
		{
			((Control)control).PerformLayout();
		}

		/// <summary>
		/// Math.Abs throws OverflowException for int.MinValue, whose positive value does not fit in
		/// an int.
		/// </summary>
		internal static int AbsoluteValue(int value)
		{
			return Math.Abs(value);
		}

		internal static void StopOnIdleCommand(object command)
		{
			((OnIdleCommand)command).Stop();
		}

		internal static void SelectThumbnail(object thumbnail)
		{
			((Thumbnail)thumbnail).Select();
		}

		internal static void DeselectThumbnail(object thumbnail)
		{
			((Thumbnail)thumbnail).Deselect();
		}

		/// <summary>
		/// Static helpers cannot use base, so this wrapper lets OnControlMouseDoubleClick reach
		/// Control's own double-click handling.
		/// </summary>
		private void BaseOnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// Same role as BaseOnMouseDoubleClick for mouse-up, reached through OnControlMouseUp.
		/// </summary>
		private void BaseOnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
		}
		#endregion

		/// <summary>
		/// Pairs a loaded texture with its index and size; texture and size are read-only after
		/// construction, while index stays writable from inside the assembly.
		/// </summary>
		private sealed class LoadedAsset
		{
			private Texture texture;
			private SizeF size;
			internal int index;

			public LoadedAsset(Texture texture, int index, SizeF size)
			{
				this.texture = texture;
				this.index = index;
				this.size = size;
			}

			public Texture Texture
			{
				get { return texture; }
			}

			public SizeF Size
			{
				get { return size; }
			}
		}

		#region static

		/// <summary>
		/// Casting a member to int gives its number: 128, 256 or 512. Large and Size512 share 512,
		/// so they compare equal and ToString on 512 cannot tell which name was meant.
		/// </summary>
		public enum ImagePreviewSizes
		{
			Small = 128,
			Normal = 256,
			Large = 512,
			Size512 = 512
		}
		#endregion
	}
}
