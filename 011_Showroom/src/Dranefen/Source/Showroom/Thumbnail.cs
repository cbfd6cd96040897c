/*
 * Represents one image on a showroom board. It picks a texture resolution from its scale, then
 * builds or shares a GPU texture for the image file and places itself on its board by its index.
 * ComputeTextureSize turns the current scale into a size tier and a hashed key. LoadTexture then
 * either reuses a texture the texture manager already holds under that key, or renders a bitmap
 * (optionally with a title) and registers it, releasing the key that was bound before. Setting
 * Info releases the old binding, recomputes the tier, loads synchronously and adds the thumbnail
 * to the shared static pool; Dispose undoes both. Reposition and AnimateTo derive column, row and
 * level from Index and apply position, rotation, scale and visibility, either directly or as tween
 * keyframes.
 */
#region using

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;

using GDI = System.Drawing;

using SlimDX;
using SlimDX.Direct3D9;

using Dranefen.Thumbnails;

using App.Showroom.Inventory;
using App.Showroom.Tweens;

using Frame = Notifications.Frame;

#endregion using

namespace Dranefen.Showroom
{
   /// <summary>
   /// Thumbnail
   /// </summary>
   public sealed partial class Thumbnail : Item, IDisposable
   {
      #region Internal fields

      #region Constants

      /// <summary>
      /// Point size of the small title font at a size factor of 1; CreateSmallTitleFont multiplies
      /// it by the factor passed in.
      /// </summary>
      private const float ProportionByWidth = 12;

      #endregion Constants

      #region Static

      /// <summary>
      /// Process-wide pool created in the static constructor; the Info setter adds to it and
      /// Dispose removes from it, both through UpdatableThumbnails.
      /// </summary>
      public static ThumbnailsDictionary AllThumbnails;

      #region Fonts

      /// <summary>
      /// Title fonts that LoadTexture draws onto Size256, Size512 and Size1024 textures
      /// respectively; InitializeFonts replaces all three together.
      /// </summary>
      private static GDI.Font smallTitleFont;
      private static GDI.Font mediumTitleFont;
      private static GDI.Font largeTitleFont;

      /// <summary>
      /// Shared by every thumbnail; it places the title centered at the bottom of its rectangle, on
      /// one line, ending in an ellipsis when the title does not fit.
      /// </summary>
      private static StringFormat stringFormatThumbnailTitle;

      #endregion Fonts

      #endregion Static

      #region Locals

      private ItemTypes type;

      //
      // Texture stuff:
      private string thumbnailFilename;
      /// <summary>
      /// Image file this thumbnail shows; its FullName feeds both the texture key and the thumbnail
      /// path lookup, so it must be set before either is computed.
      /// </summary>
      private FileInfo info;
      /// <summary>
      /// True only while the thumbnail's level equals the board's visible level, as set by
      /// Reposition or AnimateTo. The Texture getter reads it to decide whether a resolution
      /// mismatch should reset the state for a reload.
      /// </summary>
      private bool inScene = false;

      private ThumbnailCollection container;

      /// <summary>
      /// Goes from Unloaded to Started in LoadTextureAsync and to Loaded or Error in LoadTexture.
      /// It returns to Unloaded through CleanTextureParams, AbortTextureLoading or the Texture
      /// getter.
      /// </summary>
      private TextureLoadingStates textureLoadingState = TextureLoadingStates.Unloaded;
      private ITextureManager textureManager;

      /// <summary>
      /// Reflects the size of the thumbnail to load
      /// </summary>
      private ThumbnailSize loadedThumbnailSize;

      /// <summary>
      /// The key to this thumbnail image based on the
      /// Thumbnail.FullName and texture ThumbnailSize.
      /// </summary>
      private int thumbnailTextureKey;
      /// <summary>
      /// Key of the texture currently bound in the texture manager, with zero meaning nothing is
      /// bound. It can differ from thumbnailTextureKey, the key wanted for the current scale, until
      /// LoadTexture binds the wanted one.
      /// </summary>
      private int actualThumbnailTextureKey;
      /// <summary>
      /// The image ThumbnailSize we loaded and require.
      /// </summary>
      private ThumbnailSize actualThumbnailSize;

      #endregion Locals

      #endregion Internal fields

      #region Public fields

      public bool MarkCut = false;
      public string Name;
      /// <summary>
      /// Backing store for the Color override.
      /// </summary>
      private Color textColor;
      public bool AddedToFileList = false;

      // Texture members:
      private SizeF aspectRatio;
      /// <summary>
      /// When true, LoadTexture fits the image with AspectBleed and layout scale is multiplied by
      /// the measured aspect ratio. When false, AspectRatio reports 1:1 and the computed scale is
      /// used unchanged.
      /// </summary>
      private bool scaleWithAspectRatio;

      #endregion Public fields

      #region Enums

      public enum TextureLoadingStates : int
      {
         Unloaded = 0,
         Started = 1,
         Loaded = 2,
         Error = 3,
      }

      #endregion Enums

      #region Constructors

      /// <summary>
      /// Copies the source through the single-argument constructor first and then attaches the copy
      /// to the given collection, so it belongs to that collection rather than to the source's.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Thumbnail(ThumbnailCollection container, Thumbnail sourceThumbnail)
         : this(sourceThumbnail)
      {
         this.container = container;
      }

      #endregion Constructors

      #region Implementation of properties

      #region Static

      /// <summary>
      /// Builds the fonts at size factor 1, so titles can be drawn even before InitializeFonts
      /// runs.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      static Thumbnail()
      {
         AllThumbnails = new ThumbnailsDictionary();

         smallTitleFont = CreateSmallTitleFont(1F);
         mediumTitleFont = CreateMediumTitleFont(1F);
         largeTitleFont = CreateLargeTitleFont(1F);
         stringFormatThumbnailTitle = CreateTitleStringFormat();
      }

      /// <summary>
      /// Rebuilds the three title fonts scaled by size; the string format does not depend on size
      /// and is kept.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static void InitializeFonts(float size)
      {
         smallTitleFont = CreateSmallTitleFont(size);
         mediumTitleFont = CreateMediumTitleFont(size);
         largeTitleFont = CreateLargeTitleFont(size);
      }

      /// <summary>
      /// Uses the application's font name at 48 points times size, so size 1.5 gives 72 points. If
      /// constructing that font throws, it falls back to a generic bold sans-serif at 48 points.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static GDI.Font CreateLargeTitleFont(float size)
      {
         GDI.Font font = null;
         try
         {
            font = new GDI.Font(Global.MainApplication.DranefenFontName, 48F * size, FontStyle.Bold);
         }
         catch
         {
            font = new GDI.Font(FontFamily.GenericSansSerif, 48F, FontStyle.Bold);
         }
         return font;
      }

      /// <summary>
      /// Same scheme as the large font with a 24-point base: size 2 gives 48 points, and the
      /// fallback stays at 24.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static GDI.Font CreateMediumTitleFont(float size)
      {
         GDI.Font font = null;
         try
         {
            font = new GDI.Font(Global.MainApplication.DranefenFontName, 24F * size, FontStyle.Bold);
         }
         catch
         {
            font = new GDI.Font(FontFamily.GenericSansSerif, 24F, FontStyle.Bold);
         }
         return font;
      }

      /// <summary>
      /// Same scheme with ProportionByWidth as the base: size 2 gives 24 points, and the fallback
      /// stays at 12.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private static GDI.Font CreateSmallTitleFont(float size)
      {
         GDI.Font font = null;
         try
         {
            font = new GDI.Font(Global.MainApplication.DranefenFontName, ProportionByWidth * size, FontStyle.Bold);
         }
         catch
         {
            font = new GDI.Font(FontFamily.GenericSansSerif, ProportionByWidth, FontStyle.Bold);
         }
         return font;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private static StringFormat CreateTitleStringFormat()
      {
         StringFormat format = new StringFormat();
         format.Alignment = StringAlignment.Center;
         format.LineAlignment = StringAlignment.Far;
         format.Trimming = StringTrimming.EllipsisCharacter;
         format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
         return format;
      }

      /// <summary>
      /// Exposes the same object as AllThumbnails through the interface used for adding and
      /// removing entries.
      /// </summary>
      private static IUpdatableThumbnailsDictionary UpdatableThumbnails
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return AllThumbnails; }
      }

      #endregion Static

      #region Non public

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void ApplyScale()
      {
         ComputeTextureSize(Scale);
      }

      /// <summary>
      /// Picks a texture tier from the scale and the showroom size. The scale axis is X when the
      /// stored ratio's width is 1 (a landscape image in LoadTexture), and Y otherwise, including
      /// before the first load when the ratio is empty. That axis is multiplied by the larger
      /// showroom dimension over 20. Example: scale.X 2 in a 1280x720 showroom gives 2 * 1280 / 20
      /// = 128, which is not below 128, so Size256 is chosen.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void ComputeTextureSize(Vector3 scale)
      {
         float base_size =
            this.aspectRatio.Width == 1 ? scale.X :
            scale.Y;

         float max_showroom_size = 20;

         if (this.Showroom.Width < this.Showroom.Height)
            base_size *= (this.Showroom.Height / max_showroom_size);
         else
            base_size *= (this.Showroom.Width / max_showroom_size);

         if (base_size < 64)
            this.loadedThumbnailSize = ThumbnailSize.Size64;
         else if (base_size < 128)
            this.loadedThumbnailSize = ThumbnailSize.Size128;
         else if (base_size < 256)
            this.loadedThumbnailSize = ThumbnailSize.Size256;
         else if (base_size < 512)
            this.loadedThumbnailSize = ThumbnailSize.Size512;
         else
            this.loadedThumbnailSize = ThumbnailSize.Size1024;

         // The key changes with the tier, so each resolution of one file is kept under its own
         // key. The bound key in actualThumbnailTextureKey is left alone until LoadTexture
         // rebinds.
         this.thumbnailTextureKey = CalculateKey(this.loadedThumbnailSize);
      }

      #endregion Non public

      #region Public and overridden

      public bool InScene
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return inScene; }
      }

      public override ItemTypes Type
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return type; }
      }

      public FileInfo Info
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return info; }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            // Only a different FileInfo reference triggers work. The old pool entry and texture
            // are released first, then the tier and key are recomputed from the new file, the
            // texture is loaded synchronously, and the thumbnail is added back to the pool.
            if (info != value)
            {
               Dispose();
               info = value;
               ApplyScale();

               LoadTexture();

               UpdatableThumbnails.Add(this);
            }
         }
      }

      #region Item overrides

      /// <summary>
      /// Position within the owning collection; GetColRowIndex derives the layout column, row and
      /// level from it.
      /// </summary>
      public override int Index
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return ThumbnailCollection.IndexOf(this); }
      }

      public override Color Color
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return textColor; }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { textColor = value; }
      }

      #endregion Item overrides

      #region Thumbnail member specific

      public Texture Texture
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // When the bound tier differs from the tier wanted for the current scale and the
            // thumbnail is visible, the state is reset to Unloaded so a later LoadTextureAsync
            // will queue a reload. The lower or higher resolution texture is still returned in the
            // meantime.
            if (this.textureLoadingState == TextureLoadingStates.Loaded && this.actualThumbnailSize != this.loadedThumbnailSize)
            {
               if (this.inScene)
                  this.textureLoadingState = TextureLoadingStates.Unloaded;
            }

            //
            // Return loaded thumbnail texture
            if (textureManager.ContainsKey(actualThumbnailTextureKey))
               return (Texture)textureManager.GetTexture(actualThumbnailTextureKey);

            // Reached when the manager no longer holds the bound key although the state says
            // Loaded. Clearing the parameters zeroes the keys and sets Unloaded, so the thumbnail
            // can be loaded again.
            if (this.textureLoadingState == TextureLoadingStates.Loaded)
               CleanTextureParams();

            return null;
         }
      }

      public ThumbnailCollection ThumbnailCollection
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return this.container; }
      }

      public ThumbnailSize LoadedTextureQuality
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return actualThumbnailSize; }
      }

      /// <summary>
      /// The path of the thumbnail image file
      /// </summary>
      public string ThumbnailPath
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // The path is resolved lazily and cached; LoadTexture empties the cache first so the
            // lookup matches the current tier. The request is a square of the tier's side, for
            // example 256x256 for Size256.
            if (string.IsNullOrEmpty(thumbnailFilename))
            {
               thumbnailFilename = ThumbnailsManager.GetThumbnail(Info.FullName, new Size((int)this.loadedThumbnailSize, (int)this.loadedThumbnailSize)).ThumbnailPath;
            }

            return thumbnailFilename;
         }
      }

      public TextureLoadingStates TextureLoadingState
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return textureLoadingState; }
      }

      public Device Device
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return (Device)Board.Device; }
      }

      public BoardCollection BoardCollection
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return Board.BoardCollection; }
      }

      public Board Board
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return this.ThumbnailCollection.Board; }
      }

      /// <summary>
      /// Board layout info cast to ItemRegistry. Reposition reads its version as the animation
      /// start time and adds frames to its Layout.
      /// </summary>
      internal ItemRegistry BoardSceneNode
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return (ItemRegistry)this.Board.GetLayoutInfo(); }
      }

      public ShowroomBase Showroom
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return this.ThumbnailCollection.Showroom; }
      }

      #endregion Thumbnail member specific

      #endregion Public and overridden

      #region Methods

      #region Public

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Deselect()
      {
         // Local copy exists because the selection list methods take the item by ref.
         Thumbnail thumb = this;
         // Selected is cleared unconditionally, but the list, the event and the redraw below only
         // happen when this thumbnail was actually in the selection.
         Selected = false;

         if (this.Showroom.SelectedThumbnails.IsThumbnailInList(ref thumb))
         {
            this.Showroom.SelectedThumbnails.Remove(ref thumb);

            // The selection-changed event fires only when the collection's removedFromFileList
            // flag is set.
            if (ThumbnailCollection.removedFromFileList)
               this.Showroom.OnThumbnailsSelectionChanged(this, EventArgs.Empty);

            this.Showroom.UpdateScene();
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void MoveToBoard(Board board)
      {
         MoveToBoard(board, -1);
      }

      /// <summary>
      /// Detaches from the current collection, converts the pose into the target board's local
      /// space and adds the thumbnail there at index; the short overload passes -1.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void MoveToBoard(Board board, int index)
      {
         Vector4 v;
         Thumbnail thumb;

         // Detach thumbnail from its old board
         this.ThumbnailCollection.Remove(this);
         // Recomputes the wanted tier from the current scale; the bound texture is kept.
         this.ApplyScale();

         // A dragged thumbnail's Position is treated as world space, so only the inverse of the
         // target board's world matrix is applied. It is also taken out of the showroom's dragged
         // items.
         if (this.Dragged)
         {
            v = Vector3.Transform(this.Position, Matrix.Invert(board.WorldMatrix));
            this.Position = new Vector3(v.X, v.Y, v.Z);
            this.Rotation -= board.Rotation;
            this.SetWorldMatrix();

            thumb = this;
            thumb.Dragged = false;

            if (this.BoardCollection.Showroom.DraggedItems.Contains(ref thumb))
               this.BoardCollection.Showroom.DraggedItems.Remove(ref thumb);
         }
         else
         {
            // A non-dragged position is local to the old board: the old world matrix followed by
            // the inverse target matrix maps it into target-local space. The old board is still
            // reached through ThumbnailCollection, since this method reassigns container only at
            // its end.
            v = Vector3.Transform(this.Position, this.ThumbnailCollection.Board.WorldMatrix * Matrix.Invert(board.WorldMatrix));
            this.Position = new Vector3(v.X, v.Y, v.Z);
            this.Rotation += this.ThumbnailCollection.Board.Rotation - board.Rotation;
         }

         board.Thumbnails.Add(this, index);
         // Reassigned last, so every transform above still reads the old board.
         this.container = (ThumbnailCollection)board.Thumbnails;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public Thumbnail CopyToBoard(Board board)
      {
         return CopyToBoard(board, -1);
      }

      /// <summary>
      /// Creates a copy attached to the target collection, maps its pose into the target board's
      /// space the same way MoveToBoard does, and adds it at index; the short overload passes -1.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Thumbnail CopyToBoard(Board board, int index)
      {
         Thumbnail t = new Thumbnail((ThumbnailCollection)board.Thumbnails, this);

         // Both thumbnails recompute their wanted tier from the other's scale. The manager updates
         // the count on the source's bound key before the copy's UnloadTexture, which releases
         // whatever key the copy holds and leaves it Unloaded with zeroed keys. The copy's next
         // LoadTexture therefore recomputes its tier through ApplyScale.
         this.ComputeTextureSize(t.Scale);
         this.textureManager.UpdateTextureCount(this.actualThumbnailTextureKey);
         t.ComputeTextureSize(this.Scale);
         t.UnloadTexture();

         if (!this.Dragged)
         {
            Vector4 v = Vector3.Transform(this.Position, this.ThumbnailCollection.Board.WorldMatrix * Matrix.Invert(board.WorldMatrix));
            t.Position = new Vector3(v.X, v.Y, v.Z);
            // The rotations add up the same way the positions compose: old board, minus target
            // board, plus the thumbnail's own rotation.
            t.Rotation = this.ThumbnailCollection.Board.Rotation - board.Rotation + this.Rotation;
            t.Scale = this.Scale;
         }
         else
         {
            // Starts from the source's world-space pose and maps it into target-local space.
            // Dragging of the source then stops, and the copy is left neither dragged nor
            // selected.
            t.Position = this.Position;
            t.Rotation = this.Rotation;
            t.Scale = this.Scale;

            Vector4 v = Vector3.Transform(t.Position, Matrix.Invert(board.WorldMatrix));
            t.Position = new Vector3(v.X, v.Y, v.Z);
            t.Rotation -= board.Rotation;
            t.SetWorldMatrix();

            this.BoardCollection.Showroom.StopDrag(this);
            t.Dragged = false;
            t.Deselect();
         }

         t.Alpha = this.Alpha;

         board.Thumbnails.Add(t, index);

         return t;
      }

      /// <summary>
      /// Projects only the thumbnail's position through its board's world matrix, the current
      /// camera and the device viewport. The resulting screen point is tested inclusively against
      /// the rectangle's edges.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool InScreenRectangle(Rectangle screenRectangle)
      {
         Camera camera = this.BoardCollection.Scene.Cameras.CurrentCamera;

         Vector3 projectedThumbPos =
            Vector3.Project(this.Position,
            ((Device)this.BoardCollection.Device).Viewport,
            camera.ProjectionMatrix,
            camera.ViewMatrix,
            this.Board.WorldMatrix);
         if (projectedThumbPos.X >= screenRectangle.X && projectedThumbPos.X <= screenRectangle.Right &&
            projectedThumbPos.Y >= screenRectangle.Y && projectedThumbPos.Y <= screenRectangle.Bottom)
            return true;

         return false;
      }

      public SizeF AspectRatio
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { if (this.scaleWithAspectRatio) return this.aspectRatio; return new SizeF(1, 1); }
      }

      public bool ScaleWithAspectRatio
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return this.scaleWithAspectRatio; }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { this.scaleWithAspectRatio = value; }
      }

      /// <summary>
      /// Loads the texture of the thumbnail.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void LoadTexture()
      {
         bool redraw;
         SizeF newAspectRatio;
         ThumbnailAttributes attrs;

         // A zero key means CleanTextureParams ran or no tier was computed yet, so the tier and
         // key are recomputed from the current scale first.
         if (this.thumbnailTextureKey == 0)
            this.ApplyScale();

         // A stored ratio of exactly 1:1 forces a reposition after loading; otherwise a reposition
         // happens only when the new ratio differs from the stored one.
         redraw = this.aspectRatio == new SizeF(1, 1);
         newAspectRatio = SizeF.Empty;

         ThumbnailSize ts = this.loadedThumbnailSize;

         if (this.textureManager.ContainsKey(this.thumbnailTextureKey))
         {
            // The texture is already loaded, share it
            this.textureManager.UpdateTextureCount(this.thumbnailTextureKey);
            // The ratio measured when the texture was first built is reused, so every thumbnail
            // sharing it lays out alike.
            newAspectRatio = this.textureManager.GetAspectRatio(this.thumbnailTextureKey);
         }
         else
         {
            try
            {
               attrs = new ThumbnailAttributes();

               // TextureSizeFactor scales the requested bitmap beyond the tier size: Size256 with
               // factor 1.5 requests 384x384.
               float thumbnailMultiplier = this.Showroom.TextureSizeFactor;

               attrs.Size = new Size(
                  (int)((int)ts * thumbnailMultiplier),
                  (int)((int)ts * thumbnailMultiplier));

               if (this.scaleWithAspectRatio)
               {
                  attrs.FitType = ThumbnailFitTypes.AspectBleed;
                  attrs.LeaveEmptyRegions = false;
               }
               else
                  attrs.FitType = ThumbnailFitTypes.Bleed;

               // Emptying the cached path makes ThumbnailPath query ThumbnailsManager again for
               // the current tier instead of reusing an earlier tier's file.
               thumbnailFilename = string.Empty;

               Bitmap thumbnail_bitmap = ThumbnailCreator.FromFile(ThumbnailPath, attrs, true);

               // The longer side is taken as 1 and the shorter side relative to the requested
               // size. A 256x170 bitmap from a 256x256 request gives (1, 0.664).
               if (thumbnail_bitmap.Width > thumbnail_bitmap.Height)
                  newAspectRatio = new SizeF(1, (float)thumbnail_bitmap.Height / attrs.Size.Height);
               else
                  newAspectRatio = new SizeF((float)thumbnail_bitmap.Width / attrs.Size.Width, 1);

               // if we are using big thumbnails, add a title area:
               if (this.Showroom.ShowImagesTitles && (int)ts >= 256)
               {
                  // At factor 1, Size256 uses a 14-pixel inset, offset 1 and the small font;
                  // Size512 gives 28 and 2 with the medium font; Size1024 gives 56 and 4 with the
                  // large font. At factor 1.5, Size512 gives 21 * (int)3.0 = 63.
                  int stringAreaHeight = (int)(14 * thumbnailMultiplier);
                  int textOffset = 1;
                  GDI.Font fnt = smallTitleFont;

                  switch (ts)
                  {
                     case ThumbnailSize.Size512:
                        stringAreaHeight *= (int)(2 * thumbnailMultiplier);
                        textOffset *= (int)(2 * thumbnailMultiplier);
                        fnt = mediumTitleFont;
                        break;
                     case ThumbnailSize.Size1024:
                        stringAreaHeight *= (int)(4 * thumbnailMultiplier);
                        textOffset *= (int)(4 * thumbnailMultiplier);
                        fnt = largeTitleFont;
                        break;
                  }

                  // The title is drawn twice, black first and then whitesmoke shifted up and left
                  // by textOffset, which gives a drop shadow. The rectangle shrinks by
                  // stringAreaHeight on every side, and far line alignment puts the text at its
                  // bottom.
                  using (Graphics titleGraphics = Graphics.FromImage(thumbnail_bitmap))
                  {
                     Rectangle stringArea = new Rectangle(Point.Empty, thumbnail_bitmap.Size);
                     stringArea.Inflate(-stringAreaHeight, -stringAreaHeight);
                     titleGraphics.DrawString(this.Info.Name, fnt, Brushes.Black, stringArea, stringFormatThumbnailTitle);
                     stringArea.Offset(-textOffset, -textOffset);
                     titleGraphics.DrawString(this.Info.Name, fnt, Brushes.WhiteSmoke, stringArea, stringFormatThumbnailTitle);
                  }
               }

               // Mip levels come from the showroom setting, or one level when mip mapping is off.
               // The bitmap is disposed as soon as the texture exists.
               Texture thumbnail_texture = (Texture)this.Showroom.LoadTextureFromImage(thumbnail_bitmap, ImageFormat.Jpeg,
                  this.Showroom.UseThumbnailMipMapping ? this.Showroom.ThumbnailMipMappingLevel : 1, Format.R8G8B8);
               thumbnail_bitmap.Dispose();

               thumbnail_bitmap = null;

               attrs = null;
               // Registered under the wanted key together with the measured ratio, so later
               // thumbnails of the same file and tier share it through the first branch.
               this.textureManager.LoadTexture(this.thumbnailTextureKey, thumbnail_texture, newAspectRatio);
            }
            catch
            {
               // Any failure from the path lookup to texture creation sets Error and returns
               // before rebinding, so the previous bound key, tier and ratio stay as they were.
               // LoadTextureAsync queues only Unloaded thumbnails, so this one is not queued again
               // until its parameters are cleaned.
               this.textureLoadingState = TextureLoadingStates.Error;
               return;
            }
         }

         // if another thumb is bound, release it:
         this.textureManager.UnloadTexture(this.actualThumbnailTextureKey);
         // From here the wanted key and tier become the bound ones, so the Texture getter sees
         // matching tiers.
         this.actualThumbnailTextureKey = this.thumbnailTextureKey;

         this.actualThumbnailSize = this.loadedThumbnailSize;
         this.textureLoadingState = TextureLoadingStates.Loaded;

         if (!redraw)
            redraw = this.aspectRatio != newAspectRatio;

         this.aspectRatio = newAspectRatio;

         // Only aspect-scaled thumbnails change layout with the ratio, so the others skip the
         // reposition.
         if (redraw && this.scaleWithAspectRatio)
            this.Reposition();

         this.Showroom.UpdateScene();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void LoadTextureAsync()
      {
         // Does no loading itself; it only marks the thumbnail Started and queues it in the
         // showroom's untextured list. Because this happens only from Unloaded, repeated calls
         // while Started, Loaded or Error add no duplicates.
         if (this.TextureLoadingState == TextureLoadingStates.Unloaded)
         {
            Thumbnail thumb;

            this.textureLoadingState = TextureLoadingStates.Started;

            thumb = this;
            this.Showroom.UntexturedThumbnails.Add(ref thumb);
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void UnloadTexture()
      {
         // Releases the bound key, then zeroes every key so a second call or Dispose does not
         // release it again.
         this.textureManager.UnloadTexture(this.actualThumbnailTextureKey);
         CleanTextureParams();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void CleanTextureParams()
      {
         // Clear the texture keys to make sure we don't
         // unload the texture twice.
         this.actualThumbnailTextureKey = 0;
         // Zeroing the wanted key as well makes the next LoadTexture recompute the tier through
         // ApplyScale.
         this.actualThumbnailSize = 0;
         this.thumbnailTextureKey = 0;
         this.loadedThumbnailSize = 0;
         this.textureLoadingState = TextureLoadingStates.Unloaded;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void RemoveTexture()
      {
         // Drops the texture of every tier for this file, not only the bound one. The thumbnail
         // then stays Unloaded with a freshly computed wanted tier until it is loaded again.
         this.textureManager.RemoveTexture(CalculateKey(ThumbnailSize.Size64));
         this.textureManager.RemoveTexture(CalculateKey(ThumbnailSize.Size128));
         this.textureManager.RemoveTexture(CalculateKey(ThumbnailSize.Size256));
         this.textureManager.RemoveTexture(CalculateKey(ThumbnailSize.Size512));
         this.textureManager.RemoveTexture(CalculateKey(ThumbnailSize.Size1024));
         CleanTextureParams();

         this.ApplyScale();
         this.Showroom.UpdateScene();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void AbortTextureLoading()
      {
         // Only a Started load is cancelled; the reset to Unloaded lets a later LoadTextureAsync
         // queue it again.
         if (this.textureLoadingState == TextureLoadingStates.Started)
         {
            this.textureLoadingState = TextureLoadingStates.Unloaded;
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Reposition()
      {
         // Animates unless the owning collection has animation suspended.
         this.Reposition(!this.ThumbnailCollection.AnimationSuspended);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Reposition(bool animate)
      {
         if (this.Board == null)
            return;

         // The animated path builds a start frame at the layout's version and an end frame
         // AnimationDuration later, lets AnimateTo fill them and adds both to the layout. No fade
         // frame is passed, so the tween goes straight from the current pose to the target.
         if (animate)
         {
            int time = this.BoardSceneNode.version;
            Frame startFrame = new Frame(time);
            Frame fadeFrame = null;
            Frame endFrame = new Frame(time + this.BoardCollection.AnimationDuration);

            this.AnimateTo(ref startFrame, ref fadeFrame, ref endFrame);
            this.BoardSceneNode.Layout.AddFrame(startFrame);
            this.BoardSceneNode.Layout.AddFrame(endFrame);
            return;
         }

         int col, row, i;
         Vector3 scale;

         this.GetColRowIndex(out col, out row, out i);

         this.Position = this.CalculateBasicLocation(this, col, row, i);
         this.Rotation = this.CalculateRotation(this, col, row, i);
         scale = this.CalculateScale(this, col, row, i);

         scale = this.ApplyAspectRatio(scale);

         // The texture tier is recomputed only when the scale actually changes; nothing is
         // reloaded here.
         if (scale != this.Scale)
            this.ComputeTextureSize(scale);

         this.Scale = scale;

         // Only thumbnails on the board's current level are shown; all others become fully
         // transparent and are marked out of the scene.
         if (i == this.Board.ThumbnailsLevel)
         {
            this.Alpha = 255;
            this.inScene = true;
         }
         else
         {
            this.Alpha = 0;
            this.inScene = false;
         }

         this.SetWorldMatrix();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void ClearAnimation()
      {
         throw new Exception();
      }

      #endregion Public

      #region Non public

      [MethodImpl(MethodImplOptions.NoInlining)]
      private int CalculateKey(ThumbnailSize ts)
      {
         // For Size256 the hashed text is the file's full name followed by "_TS.256", so each tier
         // of a file gets its own key.
         string text = string.Format("{0}_TS.{1}", this.Info.FullName, (int)ts);
         return text.GetHashCode();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 CalculateBasicLocation(Thumbnail th, int col, int row, int i)
      {
         // Linear slot within one level: column 2, row 1 on a 4-column board is page 6.
         int page = col + row * this.Board.Columns;

         float left = this.Board.ThumbsArea.Left * this.BoardCollection.BoardWidth;
         float right = this.Board.ThumbsArea.Right * this.BoardCollection.BoardWidth;
         float top = this.Board.ThumbsArea.Top * this.BoardCollection.BoardHeight;
         float bottom = this.Board.ThumbsArea.Bottom * this.BoardCollection.BoardHeight;

         // Centering offset for the leftover width. With BoardWidth 10, zero area margins,
         // ThumbnailWidth 2, XSpacing 0.5 and 3 columns, it is (10 - 7.5) * 0.5 = 1.25, and column
         // 1 lands at X = 4 - 2.5 - 1.25 = 0.25.
         float offsetX = (this.BoardCollection.BoardWidth - left - right -
            (this.Board.ThumbnailWidth + this.Board.XSpacing) * this.Board.Columns) * 0.5f;
         float offsetY = (this.BoardCollection.BoardHeight - top - bottom -
            (this.Board.ThumbnailHeight + this.Board.YSpacing) * this.Board.Rows) * 0.5f;

         Vector3 v = new Vector3();

         switch (this.Board.PositioningType)
         {
            case Board.PositioningTypes.Board:
               v.X = (this.BoardCollection.BoardWidth - this.Board.ThumbnailWidth) * 0.5f -
                  (this.Board.ThumbnailWidth + this.Board.XSpacing) * col -
                  left - offsetX;
               v.Y = (this.BoardCollection.BoardHeight - this.Board.ThumbnailHeight) * 0.5f -
                  (this.Board.ThumbnailHeight + this.Board.YSpacing) * row -
                  top - offsetY;
               v.Z = this.Board.ZSpacing + this.BoardCollection.BoardDepth;
               return v;
            case Board.PositioningTypes.Circle:
               // The radius equals the angle, which grows by 0.1 per page, while the polar angle
               // is six times it, so the pages trace a spiral. Earlier pages get larger Z: page 0
               // of a 3x4 level gets 12 * ZSpacing.
               float angle = 0.1f * page;
               return new Vector3(
                  angle * (float)Math.Cos(6 * angle),
                  angle * (float)Math.Sin(6 * angle),
                  this.Board.ZSpacing * (this.Board.Rows * this.Board.Columns - page));
            case Board.PositioningTypes.Cards:
               v.X = (this.Board.Columns * (this.Board.ThumbnailWidth / 2f) / 2f +
                  (this.Board.Columns - 1) / 2 * this.Board.XSpacing -
                  col * (this.Board.ThumbnailWidth / 2f + this.Board.XSpacing) -
                  this.Board.ThumbnailWidth / 4f) * 1.5f;
               v.Y = (this.Board.Rows / 2 * this.Board.ThumbnailHeight * 2f / 2f +
                  (this.Board.Rows / 2 - 1) / 2 * this.Board.YSpacing -
                  row * (this.Board.ThumbnailHeight + this.Board.YSpacing) -
                  this.Board.ThumbnailHeight / 2f) * 1.5f;
               // The first column sits one thumbnail depth above the board and every other column
               // sits two depths above it.
               v.Z = this.Board.ThumbnailDepth * (col == 0 ? 1 : 2) + this.BoardCollection.BoardDepth;
               return v;
         }
         return Vector3.Zero;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 CalculateScale(Thumbnail th, int col, int row, int i)
      {
         // Cards thumbnails are drawn at double the board's thumbnail size in every axis.
         if (this.Board.PositioningType == Board.PositioningTypes.Cards)
            return new Vector3(
               this.Board.ThumbnailWidth * 2f,
               this.Board.ThumbnailHeight * 2f,
               this.Board.ThumbnailDepth * 2f);

         return new Vector3(this.Board.ThumbnailWidth, this.Board.ThumbnailHeight, this.Board.ThumbnailDepth);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 CalculateRotation(Thumbnail th, int col, int row, int i)
      {
         Random r;
         float angle;
         float tilt;

         switch (this.Board.PositioningType)
         {
            case Board.PositioningTypes.Cards:
               // Seeding from column, row and level gives each slot the same random angle on every
               // layout pass; for example, column 1, row 0, level 0 gives seed 2.
               r = new Random((col + 1) * (row + 1) * (i + 1));
               angle = (float)r.NextDouble();
               // The angle starts in [0, 1), is negated on even linear slots and divided by ten in
               // column 0, then scaled to at most pi/20 radians. When XSpacing exceeds half the
               // thumbnail width, the card is turned a further quarter turn about Z and gets no
               // tilt.
               if ((col + row * this.Board.Columns) % 2 == 0)
                  angle = -angle;
               if (col == 0)
                  angle = angle / 10;
               angle = angle * (float)Math.PI / 20;

               tilt = -(float)Math.Sin(this.Board.ThumbnailDepth * 4f / this.Board.ThumbnailWidth);
               if (col == 0)
                  tilt = 0;

               if (this.Board.XSpacing > this.Board.ThumbnailWidth / 2f)
                  return new Vector3(0, 0, angle - (float)Math.PI / 2);
               return new Vector3(tilt, 0, angle);
         }
         return new Vector3();
      }

      /// <summary>
      /// Fade waypoint used by AnimateTo when a fade frame is supplied. The Board layout lifts the
      /// final location by one thumbnail depth, Circle uses the origin, and Cards uses an unscaled
      /// form of the card location with a small Z step per page.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 GetPreferredLocation(Thumbnail th, int col, int row, int i)
      {
         Vector3 v;

         int page = col + row * this.Board.Rows;

         switch (this.Board.PositioningType)
         {
            case Board.PositioningTypes.Board:
               v = this.CalculateBasicLocation(th, col, row, i);
               v.Z += this.Board.ThumbnailDepth;
               return v;
            case Board.PositioningTypes.Circle:
               return new Vector3();
            case Board.PositioningTypes.Cards:
               return new Vector3(
                  this.Board.Columns * (this.Board.ThumbnailWidth / 2f) / 2f +
                  (this.Board.Columns - 1) / 2 * this.Board.XSpacing -
                  col * (this.Board.ThumbnailWidth / 2f + this.Board.XSpacing) -
                  this.Board.ThumbnailWidth / 4f,
                  this.Board.Rows * this.Board.ThumbnailHeight / 2f +
                  (this.Board.Rows - 1) / 2 * this.Board.YSpacing -
                  row * (this.Board.ThumbnailHeight + this.Board.YSpacing) -
                  this.Board.ThumbnailHeight / 2f,
                  this.Board.ThumbnailDepth + page / 500f);
         }
         return new Vector3();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 GetPreferredRotation(Thumbnail th, int col, int row, int i)
      {
         return new Vector3();
      }

      /// <summary>
      /// Scale at the fade waypoint: a tenth of the board size for the Board layout, unit scale for
      /// Circle, and the thumbnail's current scale for Cards.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 GetPreferredScale(Thumbnail th, int col, int row, int i)
      {
         switch (this.Board.PositioningType)
         {
            case Board.PositioningTypes.Board:
               return new Vector3(
                  this.Board.ThumbnailWidth * 0.1f,
                  this.Board.ThumbnailHeight * 0.1f,
                  this.Board.ThumbnailDepth * 0.1f);
            case Board.PositioningTypes.Circle:
               return new Vector3(1, 1, 1);
            case Board.PositioningTypes.Cards:
               return th.Scale;
         }
         return new Vector3(1, 1, 1);
      }

      /// <summary>
      /// Computes the target pose and alpha for the current index and appends tween steps. Without
      /// a fade frame, a start step from the current pose links straight to the end step. With one,
      /// the start step leads to a transparent waypoint at the preferred pose, which leads to the
      /// end step.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void AnimateTo(ref Frame startFrame, ref Frame fadeFrame, ref Frame endFrame)
      {
         if (this.Board == null)
            return;

         int col, row, i;
         this.GetColRowIndex(out col, out row, out i);

         Vector3 newPos = this.CalculateBasicLocation(this, col, row, i);
         Vector3 newRot = this.CalculateRotation(this, col, row, i);
         Vector3 newScale = this.CalculateScale(this, col, row, i);

         newScale = this.ApplyAspectRatio(newScale);

         if (newScale != this.Scale)
            this.ComputeTextureSize(newScale);

         // Hidden thumbnails far from the visible level are set in place directly
         if (this.Alpha == 0 && i - this.Board.ThumbnailsLevel > 1)
         {
            this.Position = newPos;
            this.Rotation = newRot;
            this.Scale = newScale;
            this.SetWorldMatrix();
            return;
         }

         short newAlpha;

         if (i == this.Board.ThumbnailsLevel)
         {
            newAlpha = 255;
            this.inScene = true;
         }
         else
         {
            newAlpha = 0;
            this.inScene = false;
         }

         // One end step instance is shared: it is both the link target of the earlier step and the
         // item added to the end frame.
         TweenStep endStep = new TweenStep(this, new TweenStep.Keyframe(newPos, newRot, newScale, newAlpha));

         if (fadeFrame == null)
         {
            startFrame.Items.Add(new TweenStep(this, new TweenStep.Keyframe(this.Position, this.Rotation, this.Scale, this.Alpha), endStep));
            endFrame.Items.Add(endStep);
            return;
         }

         Vector3 fadePos = this.GetPreferredLocation(this, col, row, i);
         Vector3 fadeRot = this.GetPreferredRotation(this, col, row, i);
         Vector3 fadeScale = this.GetPreferredScale(this, col, row, i);

         fadeScale = this.ApplyAspectRatio(fadeScale);

         TweenStep fadeStep = new TweenStep(this, new TweenStep.Keyframe(fadePos, fadeRot, fadeScale, (short)0), endStep);

         fadeFrame.Items.Add(fadeStep);
         startFrame.Items.Add(new TweenStep(this, new TweenStep.Keyframe(this.Position, this.Rotation, this.Scale, this.Alpha), fadeStep));
         endFrame.Items.Add(endStep);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 ApplyAspectRatio(Vector3 scale)
      {
         return this.ApplyAspectRatio(scale, aspectRatio);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private Vector3 ApplyAspectRatio(Vector3 scale, SizeF aspectRatio)
      {
         // With a ratio of (1, 0.664), a scale of (4, 4, 1) becomes (4, 2.656, 1); depth is never
         // changed.
         if (this.scaleWithAspectRatio)
            return new Vector3(scale.X * aspectRatio.Width, scale.Y * aspectRatio.Height, scale.Z);
         return scale;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      private void GetColRowIndex(out int col, out int row, out int i)
      {
         // Index 17 on a board of 3 rows and 4 columns gives column 1, row 17 / 4 % 3 = 1 and
         // level 17 / 12 = 1.
         int index = this.Index;
         int rows = this.Board.Rows;
         int columns = this.Board.Columns;

         col = index % columns;
         row = index / columns % rows;
         i = index / (rows * columns);
      }

      #endregion Non public

      #endregion Methods

      #region Implementation of IDisposable

      /// <summary>
      /// Leaves the thumbnail reusable rather than finished: the Info setter calls this before
      /// binding a new file and then adds the thumbnail back to the pool.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public void Dispose()
      {
         // Firstly, remove this item from the pool
         UpdatableThumbnails.Remove(this);
         // Then release the texture
         this.UnloadTexture();
      }

      #endregion Implementation of IDisposable

      #endregion Implementation of properties
   }
}
