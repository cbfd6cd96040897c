/*
 * Implements a Windows Forms control that hosts a Direct3D 9 scene of boards carrying thumbnails,
 * turning mouse input into hit tests and drawing a fading hover preview of the thumbnail under the
 * cursor. Every mouse override first calls Pick, which casts a ray through the cursor against each
 * visible board and its thumbnails and returns the nearest hit wrapped in ItemEventArgs. Mouse
 * moves set the active thumbnail and record the cursor position in centerX and centerY. DrawFrame
 * uses that position to place the preview texture built by BuildPreview. BuildPreview and
 * DrawFrame share backdropTexture, boardSize, fadeAlpha and the isDropPending flag, which keeps
 * the preview from being drawn while its texture is being replaced.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.Thumbnails;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace Dranefen.Showroom
{
	public partial class ShowroomBase : System.Windows.Forms.Control, ITextureManager
	{
        #region Events

        /// <summary>
        /// Raises the level-count change to the attached handler, if there is one; with no handler
        /// the call does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void OnThumbnailsInLevelCountChanged(object sender, BoardEventArgs e)
        {
            if (thumbnailsInLevelCountChangedHandler != null)
                thumbnailsInLevelCountChangedHandler(sender, e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Restarts the preview at full transparency so DrawFrame fades it in again, and rebuilds
        /// its texture for whatever thumbnail is active now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetPreviewFade(object sender, EventArgs e)
        {
            fadeAlpha = 0;
            BuildPreview(activeThumbnail);
        }
        /// <summary>
        /// Draws the hover preview near the cursor at the current fadeAlpha, then raises the alpha
        /// one step and asks for another frame until the preview is fully opaque.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFrame()
        {
            int previewX;
            int previewY;

            // BuildPreview sets this while it disposes and recreates backdropTexture, so no frame
            // is drawn from a texture in that state.
            if (isDropPending)
                return;

            #region Move it around

            // The preview is shown only for a hovered thumbnail and only while the scene is not
            // animating.
            if (activeThumbnail == null || IsAnimating)
                return;

            // The preview's top-left sits at the cursor but is pulled back so it ends at the right
            // or bottom edge. For example, with Width 800, boardSize.Width 300 and centerX 600,
            // 600 + 300 > 800, so previewX becomes 500. Only overflow past the right and bottom
            // edges is corrected.
            previewX = centerX;
            if (previewX + boardSize.Width > Width)
                previewX = Width - boardSize.Width;
            previewY = centerY;
            if (previewY + boardSize.Height > Height)
            {
                previewY = Height - boardSize.Height;
            }

            // The color passed to Draw is white with alpha fadeAlpha, so the texture keeps its
            // colors and only its opacity follows the fade.
            sprite.Begin(SpriteFlags.AlphaBlend);
            if (backdropTexture != null && !backdropTexture.Disposed)
            {
                sprite.Draw(backdropTexture, new Vector3(), new Vector3(previewX, previewY, 0), new SlimDX.Color4(Color.FromArgb(fadeAlpha, 255, 255, 255).ToArgb()));
            }
            sprite.End();

            #endregion

            #region Increase the preview alpha

            // The alpha used for drawing is the value from before this increment. Starting from 0
            // it goes 25, 50, up to 250, with a redraw requested after each step. The next step
            // gives 275, which is clamped to 255 and returns without UpdateScene, so the fade
            // stops requesting frames.
            fadeAlpha += 25;
            if (fadeAlpha > 255)
            {
                fadeAlpha = 255;
                return;
            }
            UpdateScene();

            #endregion
        }
        /// <summary>
        /// Callback for a queued thread job. Its first parameter is taken as the Thumbnail; if it
        /// is not one, the `as` cast yields null and BuildPreview returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnThumbnailLoaded(QueuedThreadState state)
        {
            BuildPreview(((object[])GetQueuedThreadParameters(state))[0] as Thumbnail);
        }
        /// <summary>Gets the image of the Thumbnail and overlays the Thumbnail name and details. Also, makes a Texture of the image.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildPreview(Thumbnail thumbnail)
        {
            if (thumbnail == null)
                return;

            // From here until the flag is cleared, DrawFrame skips drawing.
            isDropPending = true;
            try
            {
                MemoryStream imageMemStream = new MemoryStream();

                // The requested preview is a square of imagePreviewSize pixels on each side. Text
                // and the frame are inset by a 12-pixel padding on every side.
                Size imageDimensions = new Size((int)imagePreviewSize, (int)imagePreviewSize);
                Padding padding = new Padding(12);
                ThumbnailAttributes imageAttributes = new ThumbnailAttributes();
                imageAttributes.Size = imageDimensions;
                imageAttributes.FitType = ThumbnailFitTypes.Ratio;
                imageAttributes.LeaveEmptyRegions = false;

                // The bitmap is loaded from the ThumbnailPath of the data returned for the file's
                // full path, fitted by ratio into the requested size.
                Bitmap image = ThumbnailCreator.FromFile(((ThumbnailData)GetThumbnailImage(thumbnail.Info.FullName, imageDimensions)).ThumbnailPath, imageAttributes, true);

                if (image != null)
                {
                    // Ratio fitting can return a size other than the requested square, so all
                    // later layout and boardSize use the bitmap's real size.
                    imageDimensions = image.Size;

                    using (Graphics graphics = Graphics.FromImage(image))
                    {
                        #region Definitions

                        int titleHeight;
                        int detailsHeight;

                        string titleText = thumbnail.Info.Name;
                        string detailsText = StringDecoder.DecodeBase64("UwBpAHoAZQA6ACAAewAyAH0ASwBCAA0ACgBEAGEAdABlACAAQwByAGUAYQB0AGUAZAA6ACAAewAwAH0ADQAKAHsAMQB9AA==");
                        // The format string takes the creation date as {0}, the full path as {1},
                        // and the file length as {2}; integer division by 1024 gives kilobytes
                        // rounded down.
                        detailsText = string.Format(detailsText, (object)thumbnail.Info.CreationTime.ToShortDateString(), (object)thumbnail.Info.FullName, (object)(GetFileLength(GetThumbnailInfo(thumbnail)) / 1024L));

                        RectangleF titleRect;
                        RectangleF detailsRect;

                        StringFormat format;
                        Rectangle rectSize;

                        SizeF detailSize;
                        SizeF titleSize;

                        Region imageRegion;

                        #endregion

                        #region Measure necessary strings

                        titleSize = graphics.MeasureString(titleText, nameFont);
                        // Measured heights are truncated to whole pixels and then used to size the
                        // text rectangles.
                        titleHeight = (int)titleSize.Height;
                        detailSize = graphics.MeasureString(detailsText, detailFont);
                        detailsHeight = (int)detailSize.Height;

                        #endregion

                        graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                        #region Initialize the renderers and brushes

                        format = new StringFormat();
                        format.Trimming = StringTrimming.EllipsisCharacter;

                        #endregion

                        #region Draw them onto the thumbnail

                        // The title band spans the padded width at the top. For a 256 by 256
                        // bitmap it is 232 wide, starting at (12, 12), and one pixel taller than
                        // the measured text. With EllipsisCharacter trimming, a long name is cut
                        // with an ellipsis instead of spilling outside the band.
                        titleRect = new RectangleF(
                            padding.Left,
                            padding.Top,
                            imageDimensions.Width - padding.Horizontal,
                            titleHeight + 1
                        );
                        graphics.DrawString(titleText, nameFont, new SolidBrush(Color.Black), titleRect, format);
                        // The text is drawn in black first and then in white one pixel up and to
                        // the left, so the black copy shows as a shadow under the white.
                        titleRect.X -= 1;
                        titleRect.Y -= 1;
                        graphics.DrawString(titleText, nameFont, new SolidBrush(Color.White), titleRect, format);

                        // The details band sits on the bottom padding. Its top is at the height
                        // minus 12 minus detailsHeight, so its last line ends 12 pixels above the
                        // bottom edge.
                        detailsRect = new RectangleF(
                            padding.Left,
                            imageDimensions.Height - padding.Bottom - detailsHeight,
                            imageDimensions.Width - padding.Horizontal,
                            detailsHeight
                        );
                        graphics.DrawString(detailsText, detailFont, new SolidBrush(Color.Black), detailsRect, format);
                        detailsRect.X -= 1;
                        detailsRect.Y -= 1;
                        graphics.DrawString(detailsText, detailFont, new SolidBrush(Color.White), detailsRect, format);

                        rectSize = new Rectangle(default(System.Drawing.Point), imageDimensions);
                        imageRegion = new Region(rectSize);
                        // Removing the inner padded rectangle leaves only the 12-pixel border.
                        // That border is then washed with white at alpha 100, framing the image
                        // without covering its middle.
                        imageRegion.Exclude(new Rectangle(padding.Left, padding.Top, imageDimensions.Width - padding.Horizontal, imageDimensions.Height - padding.Vertical));
                        graphics.FillRegion(new SolidBrush(Color.FromArgb(100, Color.White)), imageRegion);

                        // GDI+ draws a rectangle outline one pixel wider and taller than its size,
                        // so shrinking it by one keeps the 1-pixel border inside the bitmap.
                        rectSize.Width -= 1;
                        rectSize.Height -= 1;
                        graphics.DrawRectangle(new Pen(Color.FromArgb(200, Color.Black), 1), rectSize);

                        #endregion
                    }

                    image.Save(imageMemStream, ImageFormat.Bmp);

                    // Saving leaves the stream positioned at its end, so it is rewound for
                    // Texture.FromStream to read the bitmap from its start.
                    imageMemStream.Seek(0, SeekOrigin.Begin);
                    // The previous preview texture is released before a new one replaces it, so
                    // each rebuild holds only one texture.
                    if (backdropTexture != null && !backdropTexture.Disposed)
                    {
                        ((ComObject)backdropTexture).Dispose();
                        backdropTexture = null;
                    }
                    // DrawFrame clamps the preview position using boardSize, so it must match the
                    // new texture's pixel size.
                    boardSize = imageDimensions;
                    // The texture has the bitmap's exact size, a single mip level, no filtering,
                    // and lives in the managed pool.
                    backdropTexture = Texture.FromStream(device, imageMemStream, image.Width, image.Height, 1, Usage.None, Format.R8G8B8, Pool.Managed, Filter.None, Filter.None, 0);

                    image.Dispose();
                    image = null;
                }
                imageMemStream.Dispose();
                imageMemStream = null;
            }
            catch
            {

            }
            // Control reaches here whether the build succeeded or threw, so the flag is always
            // cleared and a redraw requested.
            isDropPending = false;

            UpdateScene();
        }

        #endregion

    	/// <summary>
    	/// Hit-tests a screen point without a real mouse event by wrapping it in a button-less
    	/// MouseEventArgs.
    	/// </summary>
    	[MethodImpl(MethodImplOptions.NoInlining)]
    	public ItemEventArgs Pick(System.Drawing.Point mouseLocation)
        {
    	    return Pick(new MouseEventArgs(MouseButtons.None, 0, mouseLocation.X, mouseLocation.Y, 0));
        }
        /// <summary>
        /// Returns the nearest visible board or thumbnail under the cursor, or null in Item when
        /// nothing is hit. On a right click it also records the hit in the matching context menu's
        /// ClickedItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemEventArgs Pick(MouseEventArgs e)
        {
            try
            {
            if (isInitialized)
            {
                Camera cCamera = Scene.LastItem().Cameras.CurrentCamera;

                // Used to determine what was clicked on (closest intersection point)
                float closestIntersection = 10000000;
                Item closestItem = null;

                // A right click clears the board menu's ClickedItem first, so a click on empty
                // space leaves it null. The thumbnail menu's ClickedItem is not cleared here.
                if (BoardContextMenu != null)
                {
                    if (e.Button == MouseButtons.Right)
                        BoardContextMenu.ClickedItem = null;
                }

                for (int i = 0; i < Boards.Count; i++)
                {
                    Board board = Boards[i];
                    // Fully transparent boards are neither hit nor searched for thumbnails.
                    if (board.Alpha <= 0)
                        continue;

                    // Unprojecting the cursor at depth 0 and depth 1 with the board's world matrix
                    // gives a ray in the board's local space. The far point minus the near point
                    // is its direction, and it is not normalized.
                    Vector3 mouseNear = new Vector3(e.X, e.Y, 0);
                    Vector3 mouseFar = new Vector3(e.X, e.Y, 1.0f);
                    // Un-project the mouse position onto the screen at both near and far Z index.
                    mouseNear = Vector3.Unproject(mouseNear, device.Viewport, cCamera.ProjectionMatrix, cCamera.ViewMatrix, board.WorldMatrix);
                    mouseFar = Vector3.Unproject(mouseFar, device.Viewport, cCamera.ProjectionMatrix, cCamera.ViewMatrix, board.WorldMatrix);

                    // The direction of the ray is used to detect intersections.
                    mouseFar = Vector3.Subtract(mouseFar, mouseNear);
                    float intersectionDistance;
                    // When the ray misses the board mesh, the board's thumbnails are not tested
                    // either.
                    if (!this.boardMesh.Intersects(new Ray(mouseNear, mouseFar), out intersectionDistance))
                        continue;

                    // Each hit closer than the best so far replaces it. The 10,000,000 start value
                    // lets the first real hit win.
                    if (intersectionDistance < closestIntersection)
                    {
                        closestIntersection = intersectionDistance;
                        closestItem = board;
                        if (BoardContextMenu != null)
                        {
                            if (e.Button == MouseButtons.Right)
                                BoardContextMenu.ClickedItem = board;
                        }
                    }

                    if (board.Thumbnails == null)
                        continue;

                    for (int j = 0; j < board.Thumbnails.Count; j++)
                    {
                        Thumbnail thumbnail = board.Thumbnails[j];
                        // If the Thumbnail shouldn't be rendered, dont process it
                        if (!thumbnail.InScene || thumbnail.Alpha <= 0)
                            continue;
                        // A thumbnail being dragged is ignored, so the pick finds whatever lies
                        // beneath it.
                        if (thumbnail.Dragged)
                            continue;
                        // Thumbnail rays use the thumbnail's matrix combined with its board's,
                        // putting the ray in the thumbnail's own space. There it is tested against
                        // the flat floor mesh.
                        Vector3 mouse = new Vector3(e.X, e.Y, 0);
                        mouseFar = new Vector3(e.X, e.Y, 1.0f);
                        // Un-project the mouse position onto the screen at both near and far Z index.
                        mouse = Vector3.Unproject(mouse, device.Viewport, cCamera.ProjectionMatrix, cCamera.ViewMatrix, thumbnail.WorldMatrix * board.WorldMatrix);
                        mouseFar = Vector3.Unproject(mouseFar, device.Viewport, cCamera.ProjectionMatrix, cCamera.ViewMatrix, Matrix.Multiply(thumbnail.WorldMatrix, board.WorldMatrix));

                        // The direction of the ray is used to detect intersections.
                        mouseFar = Vector3.Subtract(mouseFar, mouse);

                        if (this.floorMesh.Intersects(new Ray(mouse, mouseFar), out intersectionDistance))
                        {
                            if (intersectionDistance < closestIntersection)
                            {
                                closestIntersection = intersectionDistance;
                                closestItem = thumbnail;
                                if (ThumbnailContextMenu != null)
                                {
                                    if (e.Button == MouseButtons.Right)
                                        ThumbnailContextMenu.ClickedItem = thumbnail;
                                }
                            }
                        }
                    }
                }

                // The scene is redrawn after every successful pick.
                ItemEventArgs result = new ItemEventArgs(closestItem, e);
                UpdateScene();
                return result;
            }
            else
                throw new Exception(StringDecoder.DecodeBase64("UwBoAG8AdwByAG8AbwBtACAAbgBvAHQAIABpAG4AaQB0AGkAYQBsAGkAegBlAGQALgA="));
            }
            catch(Exception)
            {
                // Any failure, including picking before initialization, is treated as a lost
                // device. The caller still gets an ItemEventArgs, with a null item.
                HandleDeviceLost();
                return new ItemEventArgs(null, e);
            }
        }
        /// <summary>
        /// The click and double-click overrides raise the item-level virtual with the pick result
        /// before the standard Control event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseClick(MouseEventArgs e)
        {
            OnMouseClick(this, Pick(e));
            base.OnMouseClick(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseDoubleClick(MouseEventArgs e)
        {
            OnMouseDoubleClick(this, Pick(e));
            base.OnMouseDoubleClick(e);
        }
    	
    	#region Mouse events
        /// <summary>
        /// The hovered item decides the active thumbnail, which is cleared when a board or nothing
        /// is under the cursor. The lasso rectangle follows the cursor while lassoing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseMove(MouseEventArgs e)
        {
        	ItemEventArgs itemEventArgs;

            itemEventArgs = Pick(e);
            if (itemEventArgs.Item != null)
            {
                if (itemEventArgs.Item.Type == ItemTypes.Thumbnail)
                    SetActiveThumbnail(itemEventArgs.Item as Thumbnail);
                else
                    SetActiveThumbnail(null);
            }
            else
            {
                SetActiveThumbnail(null);
            }

            if (isLassoing)
                UpdateLassoRectangle(e);

            // The stored cursor position is where DrawFrame places the preview.
            centerX = e.X;
            centerY = e.Y;
            OnMouseMove(this, itemEventArgs);
        }
        /// <summary>
        /// OnMouseDown override
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseDown(MouseEventArgs e)
        {
            ItemEventArgs itemEventArgs;
            itemEventArgs = Pick(e);

            OnMouseDown(this, itemEventArgs);
            base.OnMouseDown(e);
        }
        /// <summary>
        /// OnMouseUp override.  Contains item type and context sensitive stuff (generates the context menu, if one exists, 
        /// and passes back the hit object from a ray cast)
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseUp(MouseEventArgs e)
        {
            ItemEventArgs itemEventArgs;
            ContextItemEventArgs contextArgs;

            // Context menus are handled on mouse up. The picked item's type chooses the thumbnail
            // or board menu, and a miss chooses the general menu.
            itemEventArgs = Pick(e);
            contextArgs = new ContextItemEventArgs(itemEventArgs.Item, e);

            #region Show context menus, if they exist
            if (e.Button == MouseButtons.Right)
            {
                if (itemEventArgs.Item != null)
                {
                    switch (itemEventArgs.Item.Type)
                    {
                        case ItemTypes.Thumbnail:
                            if (ThumbnailContextMenu != null)
                            {
                                // Handlers of the showing event can set Cancel to suppress the
                                // menu. Show takes screen coordinates, so the client location is
                                // converted first.
                                RaiseThumbnailContextShowing(this, contextArgs);
                                if (!contextArgs.Cancel)
                                    ThumbnailContextMenu.Show(PointToScreen(e.Location));
                            }
                            break;

                        case ItemTypes.Board:
                            if (BoardContextMenu != null)
                            {
                                RaiseBoardContextShowing(this, contextArgs);
                                if (!contextArgs.Cancel)
                                    BoardContextMenu.Show(PointToScreen(e.Location));
                            }
                            break;
                    }
                }
                else if (GeneralContextMenu != null)
                {
                    RaiseGeneralContextShowing(this, contextArgs);
                    if (!contextArgs.Cancel)
                        GeneralContextMenu.Show(PointToScreen(e.Location));
                }
            }
            #endregion

            OnMouseUp(this, itemEventArgs);
            base.OnMouseUp(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected sealed override void OnMouseWheel(MouseEventArgs e)
        {
            OnMouseWheel(this, Pick(e));
            base.OnMouseWheel(e);
        }
		
    	#endregion
    	
        #region Virtual Methods: the base form (Showroom) is in charge of these (these methods trigger the events you're more apt to use
        /// <summary>
        /// Each of these virtuals forwards a picked result to one handler field when it is
        /// attached. Subclasses can override them to change what a mouse action raises.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseClick(object sender, ItemEventArgs e)
        {
            if (itemAddedHandler != null)
                itemAddedHandler(sender, (ItemEventArgs)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseDoubleClick(object sender, ItemEventArgs e)
        {
            if (itemRemovedHandler != null)
                itemRemovedHandler(sender, (ItemEventArgs)e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseMove(object sender, ItemEventArgs e)
        {
            if (this.itemCheckedHandler != null)
                this.itemCheckedHandler(sender, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseDown(object sender, ItemEventArgs e)
        {
            if (this.itemSelectedHandler != null)
                this.itemSelectedHandler(sender, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseUp(object sender, ItemEventArgs e)
        {
            if (this.itemDraggedHandler != null)
                this.itemDraggedHandler(sender, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnMouseWheel(object sender, ItemEventArgs e)
        {
            if (this.itemMovedHandler != null)
                this.itemMovedHandler(sender, e);
        }

        #endregion
        #region Misc events
        // Focus and key events
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            // Focus is taken on hover only while this control's form is the application's active
            // form, so keys such as Escape then reach OnKeyDown.
            Form f = FindForm();
            if (Form.ActiveForm == f)
                Focus();

            base.OnMouseEnter(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
    	protected override void OnMouseLeave(EventArgs e)
        {
            // While items are being dragged, leaving the control replays a move to the client
            // centre, such as (320, 240) for a 640 by 480 control. This re-runs picking and the
            // lasso update and moves the stored cursor position there.
            if (DraggedItems.Count > 0)
            {
                MouseEventArgs m = new MouseEventArgs(MouseButtons.None,
                                    0,
                                    ClientRectangle.Width / 2,
                                    ClientRectangle.Height / 2, 0);
                OnMouseMove(m);
            }
            SetActiveThumbnail(null); // On mouse leave, get rid of the Thumbnail
                                      // preview
            base.OnMouseLeave(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            Keys keyCode;
            keyCode = e.KeyCode;
            // Escape leaves full screen before the key is passed on to the base handler.
            if (keyCode == Keys.Escape)
                ExitFullScreen();

            base.OnKeyDown(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsInputKey(Keys keyData)
        {
			// Returning true for every key makes arrows, Tab and similar keys reach OnKeyDown
			// instead of being used for dialog navigation.
			return true;
        }
        #endregion
    }
}
