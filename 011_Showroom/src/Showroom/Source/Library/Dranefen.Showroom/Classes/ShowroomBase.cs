/*
 * Renders the showroom's thumbnails with Direct3D9, either through the effect when MeshLoaded is
 * true or through fixed-function material, world-transform and texture-stage state otherwise.
 * CaptureSnapshot and DrawOverlay paint with GDI+ straight into locked texture memory, unlock it,
 * and then blend that texture over the scene with the sprite. Texture creation goes through
 * LoadTextureInternal, which holds the drawState lock while it creates the texture. Thumbnail
 * textures load on thread-queue workers, and drawing a thumbnail whose texture is still Unloaded
 * is what queues its load. LoadMesh loads a mesh file and adds normals to it when the file has
 * none.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Exceptions;
using Dranefen.General.Extras;
using Dranefen.General.Threading;
using SlimDX;
using SlimDX.Direct3D9;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Imaging = System.Drawing.Imaging;

#endregion

namespace Dranefen.Showroom {
	public partial class ShowroomBase : Control, ITextureManager {
		#region Private Methods

		/// <summary>
		/// Draws one thumbnail in several passes: the image quad (two triangles from vertex 0),
		/// then untextured frame geometry (ten triangles from vertex 6), then optional hover and
		/// selection frame quads. On the effect path, CommitChanges is called before each draw so
		/// the new texture and flags take effect.
		/// </summary>
		private void DrawThumbnail(Thumbnail thumbnail) {
			Material material = new Material();
			Texture primaryTexture = thumbnail.Texture;
			Matrix worldMatrix = thumbnail.WorldMatrix;
			short alpha = this.GetItemAlpha(thumbnail);

			// A dragged thumbnail keeps its own transform and alpha; otherwise it takes on its
			// board's fade and placement. Example: item alpha 200 on a board with Alpha 128 gives
			// 200 * 128 / 255 ≈ 100.
			if (!thumbnail.Dragged) {
				alpha = (short)(alpha * (thumbnail.Board.Alpha / 255f));
				worldMatrix *= thumbnail.Board.WorldMatrix;
			}

			if (this.MeshLoaded) {
				this.effect.SetValue(Effects_Handles.WorldMatrix, worldMatrix);
				// The colour channels are passed as raw bytes (0 to 255), not normalized, with a
				// zero fourth component.
				this.effect.SetValue(Effects_Handles.Color, new Vector4(thumbnail.Color.R, thumbnail.Color.G, thumbnail.Color.B, 0f));
				this.effect.SetValue(Effects_Handles.LightingEnabled, true);
				this.effect.SetValue(Effects_Handles.Alpha, (float)alpha);
			}
			else {
				// Without the effect, alpha is carried in the material colours, so fixed-function
				// blending fades the whole thumbnail.
				material.Ambient = new Color4(Color.FromArgb(alpha, Color.Black));
				material.Specular = new Color4(Color.FromArgb(alpha, Color.White));
				material.Diffuse = new Color4(Color.FromArgb(alpha, Color.White));

				this.device.Material = material;
				this.device.SetTransform(TransformState.World, worldMatrix);
			}

			// A cut-marked thumbnail is highlighted at half its current alpha on the effect path;
			// the fixed-function branch instead halves the diffuse alpha and tints it with the
			// thumbnail colour.
			if (thumbnail.MarkCut && this.MeshLoaded) {
				this.effect.SetValue(Effects_Handles.HighlightAmount, alpha / 2f);
			}
			else if (thumbnail.MarkCut) {
				Color4 tempColor = material.Diffuse;

				// Color4 holds alpha as 0 to 1, so it is scaled back to a byte. Example: alpha 200
				// becomes about 0.784, and 0.784 / 2 * 255 gives 100.
				material.Diffuse = new Color4(Color.FromArgb((int)(tempColor.Alpha / 2f * 255f), thumbnail.Color));

				this.device.Material = material;
			}

			// While the real texture is missing or disposed, a placeholder is drawn, or the error
			// texture once loading has failed.
			if (primaryTexture == null || primaryTexture.Disposed) {
				Texture tempTexture = this.placeholderThumbnailTexture;

				if (thumbnail.TextureLoadingState == Thumbnail.TextureLoadingStates.Error) {
					tempTexture = this.errorThumbnailTexture;
				}

				if (this.MeshLoaded) {
					this.effect.SetTexture(StringDecoder.DecodeBase64("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), tempTexture);
					this.effect.CommitChanges();
				}
				else {
					this.device.SetTexture(0, tempTexture);
				}

				this.device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
			}
			else {
				if (this.MeshLoaded) {
					this.effect.SetTexture(StringDecoder.DecodeBase64("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), primaryTexture);
					this.effect.CommitChanges();
				}
				else {
					this.device.SetTexture(0, primaryTexture);
				}

				this.device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
			}

			// The first draw of an unloaded thumbnail starts its texture load, so only thumbnails
			// that actually get drawn request textures.
			if (thumbnail.TextureLoadingState == Thumbnail.TextureLoadingStates.Unloaded
				&& thumbnail.TextureLoadingState != Thumbnail.TextureLoadingStates.Error) {
				this.BeginTextureLoad(thumbnail);
			}

			// Texturing is switched off so the frame geometry that follows is drawn with material
			// or effect colour only.
			if (this.MeshLoaded) {
				this.effect.SetValue(Effects_Handles.PrimaryTextureEnabled, false);

				this.effect.CommitChanges();
			}
			else {
				this.device.SetTexture(0, null);
			}

			this.device.DrawPrimitives(PrimitiveType.TriangleList, 6, 10);

			// The hover and selection frames reuse the image quad with their own textures, and
			// each is drawn on top of the previous passes.
			if (thumbnail == this.HoverThumbnail) {
				if (this.MeshLoaded) {
					this.effect.SetValue(Effects_Handles.PrimaryTextureEnabled, true);
					this.effect.SetTexture(StringDecoder.DecodeBase64("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), this.hoverFrameTexture);
					this.effect.CommitChanges();
				}
				else {
					this.device.SetTexture(0, this.hoverFrameTexture);
				}

				this.device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
			}

			if (this.IsItemSelected(thumbnail) && !thumbnail.Dragged) {
				if (this.MeshLoaded) {
					this.effect.SetValue(Effects_Handles.PrimaryTextureEnabled, true);
					this.effect.SetTexture(StringDecoder.DecodeBase64("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), this.selectionFrameTexture);
					this.effect.CommitChanges();
				}
				else {
					this.device.SetTexture(0, this.selectionFrameTexture);
				}

				this.device.DrawPrimitives(PrimitiveType.TriangleList, 0, 2);
			}
		}

		/// <summary>
		/// Does nothing without a paint handler or a usable depth texture. Level 0 is locked and
		/// its memory is wrapped in a Bitmap with a stride of Width * 4, so GDI+ drawing lands
		/// directly in the texture. This requires the texture to cover the control's size in a
		/// 32-bit layout.
		/// </summary>
		private void CaptureSnapshot() {
			if (this.paintHandler == null) {
				return;
			}

			if (this.depthTexture == null || this.depthTexture.Disposed) {
				return;
			}

			DataRectangle textureRectangle = this.depthTexture.LockRectangle(0, LockFlags.None);

			Bitmap textureBitmap = new Bitmap(this.Width, this.Height, this.Width * 4, System.Drawing.Imaging.PixelFormat.Format32bppArgb, textureRectangle.Data.DataPointer);

			using (Graphics graphicsHandle = Graphics.FromImage(textureBitmap)) {
				graphicsHandle.Clear(Color.Transparent);

				// When a debugger is attached, a texture-memory readout is drawn in the top-left
				// corner before the host paints.
				if (this.isDebuggerAttached) {
					string memoryText = string.Format(StringDecoder.DecodeBase64("QQB2AGEAaQBsAGEAYgBsAGUAVABlAHgAdAB1AHIAZQBNAGUAbQBvAHIAeQA6ACAAewAwADoATgAwAH0AIABNAEIA"), this.device.AvailableTextureMemory / 1024);

					graphicsHandle.DrawString(memoryText, Control.DefaultFont, Brushes.Black, PointF.Empty);
				}

				// The host paint handler gets a cleared, transparent surface and a clip rectangle
				// covering the whole control.
				this.paintHandler(this, new PaintEventArgs(graphicsHandle, new Rectangle(0, 0, this.Width, this.Height)));
			}

			// The texture must be unlocked before the sprite can draw it.
			this.depthTexture.UnlockRectangle(0);

			textureBitmap.Dispose();

			textureRectangle.Data.Dispose();

			this.sprite.Begin(SpriteFlags.AlphaBlend);

			this.sprite.Draw(this.depthTexture, new Color4(Color.White));

			this.sprite.End();
		}

		/// <summary>
		/// Draws the lasso only while lassoing. It uses the same lock, wrap and paint sequence as
		/// CaptureSnapshot, on emptyTexture.
		/// </summary>
		private void DrawOverlay() {
			if (!this.isLassoing) {
				return;
			}

			if (this.emptyTexture == null || this.emptyTexture.Disposed) {
				return;
			}

			Pen borderPen = new Pen(Color.White, 1f);
			borderPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			DataRectangle textureRectangle = this.emptyTexture.LockRectangle(0, LockFlags.None);

			Bitmap textureBitmap = new Bitmap(this.Width, this.Height, this.Width * 4, System.Drawing.Imaging.PixelFormat.Format32bppArgb, textureRectangle.Data.DataPointer);

			using (Graphics graphicsHandle = Graphics.FromImage(textureBitmap)) {
				graphicsHandle.Clear(Color.Transparent);

				graphicsHandle.FillRectangle(new SolidBrush(Color.FromArgb(100, Color.White)), new Rectangle(this.lassoRectangle.X, this.lassoRectangle.Y, this.lassoRectangle.Width, this.lassoRectangle.Height));
				// Width - 1 and Height - 1 keep the dashed border inside the filled area, because
				// DrawRectangle covers one extra pixel on the right and bottom.
				graphicsHandle.DrawRectangle(borderPen, new Rectangle(this.lassoRectangle.X, this.lassoRectangle.Y, this.lassoRectangle.Width - 1, this.lassoRectangle.Height - 1));
			}

			this.emptyTexture.UnlockRectangle(0);

			Memory.DisposeObject(textureBitmap);
			Memory.DisposeObject(textureRectangle.Data);
			Memory.DisposeObject(borderPen);

			this.sprite.Begin(SpriteFlags.AlphaBlend);

			this.sprite.Draw(this.emptyTexture, new Color4(Color.White));

			this.sprite.End();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Default overload: one mip level in R8G8B8 format.
		/// </summary>
		public SlimDX.Direct3D9.Texture LoadTextureFromImage(Bitmap image, System.Drawing.Imaging.ImageFormat format) {
			return this.LoadTextureFromImage(image, format, 1, Format.R8G8B8);
		}

		/// <summary>
		/// The bitmap is encoded into memory in the given format and rewound so the loader reads
		/// from the start. Passing the bitmap size keeps the texture at the image's dimensions.
		/// </summary>
		public SlimDX.Direct3D9.Texture LoadTextureFromImage(Bitmap image, System.Drawing.Imaging.ImageFormat format, int mipLevels, Format textureFormat) {
			SlimDX.Direct3D9.Texture texture = null;

			MemoryStream imageStream = new MemoryStream();

			image.Save(imageStream, format);
			imageStream.Position = 0;

			texture = this.LoadTextureFromStream(imageStream, image.Size, mipLevels, textureFormat);

			imageStream.Dispose();

			return texture;
		}

		/// <summary>
		/// A zero size and zero mip levels let Direct3D take the dimensions from the image data and
		/// build a full mip chain.
		/// </summary>
		public SlimDX.Direct3D9.Texture LoadTextureFromStream(System.IO.Stream stream) {
			return this.LoadTextureInternal(stream, Size.Empty, 0, Format.A8R8G8B8);
		}

		public SlimDX.Direct3D9.Texture LoadTextureFromStream(System.IO.Stream stream, Size imageSize, int mipLevels, Format textureFormat) {
			return this.LoadTextureInternal(stream, imageSize, mipLevels, textureFormat);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns null while the device is lost. The arguments must be, in order, the stream,
		/// Size, int mip levels and Format, or the casts throw. Managed-pool textures survive a
		/// device reset.
		/// </summary>
		private SlimDX.Direct3D9.Texture LoadTextureInternal(params object[] args) {
			if (this.deviceLost) {
				return null;
			}

			System.IO.Stream stream = args[0] as System.IO.Stream;

			Size imageSize = (Size)args[1];
			int mipLevels = (int)args[2];
			Format textureFormat = (Format)args[3];

			lock (this.drawState) {
				return Texture.FromStream(this.device, stream, imageSize.Width, imageSize.Height, mipLevels, Usage.None, textureFormat, Pool.Managed, Filter.Box, Filter.None, 0);
			}
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Queues loading of the remaining untextured thumbnails at lowest priority, but only when
		/// initQueue is not already running, so batches never overlap.
		/// </summary>
		private void threadQueueManager_CreateLoadTextureComplete(object sender, EventArgs e) {
			if (IsThreadQueueRunning(this.initQueue)) {
				return;
			}

			if (this.UntexturedThumbnails.Count > 0) {
				this.initQueue.EnqueueThread(new QueuedThreadStart(this.LoadUntexturedThumbnails), ThreadPriority.Lowest, new object[0]);
			}
		}

		/// <summary>
		/// Thread-queue worker; its parameter is an object array whose first element is the
		/// thumbnail. The texture loads only if the thumbnail's board is still listed and the
		/// thumbnail is in the scene or being dragged; otherwise loading is aborted. Any exception
		/// is swallowed, and the counter still advances.
		/// </summary>
		private void LoadThumbnailTexture(QueuedThreadState sender) {
			Thumbnail thumbnailToLoad = ((object[])sender.Parameters)[0] as Thumbnail;

			try {
				if (this.Boards.Contains(thumbnailToLoad.Board)) {
					if (IsThumbnailInScene(thumbnailToLoad) || thumbnailToLoad.Dragged) {
						thumbnailToLoad.LoadTexture();

						if (this.OnLoadingTexturesProgressChanged != null) {
							// Progress is read before the counter is incremented. Example: 3
							// loaded with 10 columns reports 0.3.
							this.OnLoadingTexturesProgressChanged(this, new ProgressEventArgs((float)this.loadedThumbnails / (float)this.columnCount));
						}
					}
					else {
						thumbnailToLoad.AbortTextureLoading();
					}
				}
				else {
					thumbnailToLoad.AbortTextureLoading();
				}
			}
			catch {
			}

			this.loadedThumbnails++;
		}

		private void HandleNoOp(object sender, EventArgs e) {
		}

		#endregion

		/// <summary>
		/// Replaces the caller's materials and textures only when the mesh has materials; otherwise
		/// both arrays are left unchanged. A texture slot stays null when its material names no
		/// texture file.
		/// </summary>
		private Mesh LoadMesh(string fileName, ref Material[] materials, ref Texture[] textures) {
			// Load the mesh from the specified file.
			Mesh mesh = Mesh.FromFile(this.device, fileName, MeshFlags.Managed);

			// Get material info.
			ExtendedMaterial[] extendedMaterials = mesh.GetMaterials();

			if (extendedMaterials != null && extendedMaterials.Length > 0) {
				// Make D3D friendly format.
				materials = new Material[extendedMaterials.Length];

				textures = new Texture[extendedMaterials.Length];

				// Get needed data from extended materials.
				for (int i = 0; i < extendedMaterials.Length; i++) {
					materials[i] = extendedMaterials[i].MaterialD3D;

					if (!String.IsNullOrEmpty(extendedMaterials[i].TextureFileName)) {
						// Load this texture file.
						textures[i] = Texture.FromFile(this.device, extendedMaterials[i].TextureFileName);
					}
				}
			}

			// Lighting needs vertex normals, so a mesh without them is cloned with a Normal
			// component, its normals are computed, and the original mesh is disposed.
			if ((mesh.VertexFormat & VertexFormat.Normal) == 0) {
				// No normal data, calculate normals.
				Mesh normalMesh = mesh.Clone(this.device, MeshFlags.Managed, mesh.VertexFormat | VertexFormat.Normal);

				// Recompute normals.
				normalMesh.ComputeTangentFrame(TangentOptions.CalculateNormals);

				// Free the original mesh.
				mesh.Dispose();
				mesh = normalMesh;
			}

			return mesh;
		}
	}
}
