/*
 * Renders a slideshow through Direct3D 9 via SlimDX, drawing photos and text as alpha-blended
 * sprites onto the stage control's window. A frame is drawn by calling PrePaint, then any
 * PaintBackground, PaintImage or PaintText calls, then PostPaint. Photos are scaled to the stage
 * size, turned into textures and kept in a path-keyed pool whose size is capped by evicting the
 * oldest entry. Rendered text bitmaps go into a second cache keyed by font, text and colours. A
 * lost device is tracked in a flag that makes every paint step a no-op until the device can be
 * reset and the caches rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.Slideshow.Engines;
using Font = System.Drawing.Font;


namespace Dranefen.Slideshow.Engines
{
    /// <summary>
    /// Defines the DirectX 9 slideshow engine.
    /// </summary>
    public sealed class DirectXEngine : ISlideshowEngine
    {
        private Device device;
        private Sprite sprite;
        /// <summary>
        /// Set when the device reports it is lost; while true, every paint method returns early and
        /// PrePaint retries recovery first.
        /// </summary>
        private bool deviceLost;
        /// <summary>
        /// Source rectangle for photo sprites, set by PreProcessImage to the stage size at origin;
        /// PaintImage uses it for both drawing and the rotation centre.
        /// </summary>
        private Rectangle imageLargeBounds;
        /// <summary>
        /// Photo textures keyed by file path; a value can be null when texture creation failed, so
        /// readers check for null before use.
        /// </summary>
        private Dictionary<string, Texture> resourcePool;
        /// <summary>
        /// Text textures keyed by the descriptor built in CreateFontImage, so identical text in the
        /// same style and colours is rendered only once.
        /// </summary>
        private Dictionary<string, ImageLargeCache> largeImageCache;
        /// <summary>
        /// Paths in the order they entered resourcePool, used to find the oldest entry to evict.
        /// </summary>
        private Queue<string> cacheHistory;
        private SlideshowStage paintSurface;
        private Dranefen.Thumbnails.ThumbnailFitTypes imageFitType;
        private short maximalImageCaching;
        private AdapterInformation adapterInformation;



        /// <summary>
        /// Windowed swap chain on the stage handle whose back buffer matches the stage's current
        /// size and the display format of adapter 0; used both for creation and on every reset so a
        /// resized stage gets a matching buffer.
        /// </summary>
        private PresentParameters BuildParameters()
        {
            PresentParameters parameters = new PresentParameters();

            parameters.Windowed = true;
            parameters.DeviceWindowHandle = this.PaintSurface.Handle;
            parameters.SwapEffect = SwapEffect.Discard;

            parameters.AutoDepthStencilFormat = Format.D16;
            parameters.EnableAutoDepthStencil = true;

            parameters.BackBufferWidth = this.PaintSurface.Width;
            parameters.BackBufferHeight = this.PaintSurface.Height;

            adapterInformation = Direct3D.Adapters[0];
            parameters.BackBufferFormat = adapterInformation.CurrentDisplayMode.Format;

            return parameters;
        }

        /// <summary>
        /// Encodes the bitmap as PNG in memory and loads it as a single-level A8R8G8B8 texture, so
        /// per-pixel alpha survives. The managed pool lets Direct3D restore the contents after a
        /// device reset. Any failure yields null rather than an exception, and the stream is always
        /// disposed.
        /// </summary>
        private Texture CreateTextureFromBitmap(Bitmap image)
        {
            MemoryStream pictureStream;

            if (image == null)
                return null;

            pictureStream = null;

            try
            {
                pictureStream = new MemoryStream();
                image.Save(pictureStream, ImageFormat.Png);
                pictureStream.Position = 0;
                return Texture.FromStream(device, pictureStream, image.Width, image.Height, 1, Usage.None, Format.A8R8G8B8, Pool.Managed, Filter.None, Filter.None, 0);
            }
            catch
            {
                return null;
            }
            finally
            {
                Dranefen.General.Memory.DisposeObject(pictureStream);
                pictureStream = null;
            }
        }

        /// <summary>
        /// Queries the device state: success clears the lost flag, DeviceLost keeps waiting, and
        /// DeviceNotReset triggers a full reset. Any other failure code leaves the flag unchanged.
        /// </summary>
        private void HandleDeviceLost()
        {
            Result result = device.TestCooperativeLevel();

            if (result.IsFailure == false)
            {
                deviceLost = false;
                return;
            }

            if (result == ResultCode.DeviceLost)
            {
                deviceLost = true;
                return;
            }

            if (result != ResultCode.DeviceNotReset)
                return;

            try
            {
                ResetDevice();
                deviceLost = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The sprite must release its device-dependent state before Device.Reset and reacquire it
        /// afterwards. The caches are rebuilt before the reset is issued.
        /// </summary>
        private void ResetDevice()
        {
            if (sprite != null)
            {
                sprite.OnLostDevice();
            }

            ReprocessResources();
            device.Reset(BuildParameters());

            if (sprite != null)
                sprite.OnResetDevice();
        }



        /// <summary>
        /// Starts with software vertex processing and switches to hardware only when the default
        /// adapter reports hardware transform and lighting; the pure-device flag is added whenever
        /// the caps advertise it.
        /// </summary>
        private CreateFlags GetCreateFlags(ref Device device)
        {
            Capabilities engCaps = Direct3D.GetDeviceCaps(0, DeviceType.Hardware);
            CreateFlags result = CreateFlags.SoftwareVertexProcessing;

            if ((engCaps.DeviceCaps & DeviceCaps.HWTransformAndLight) != 0)
                result = CreateFlags.HardwareVertexProcessing;

            if ((engCaps.DeviceCaps & DeviceCaps.PureDevice) != 0)
                result |= CreateFlags.PureDevice;

            return result;
        }

        /// <summary>
        /// Prefixes the text with the font's hash code so the same string in different fonts maps
        /// to different cache keys.
        /// </summary>
        private string BuildFontDescriptor(Font fontStyle, string text)
        {
            return fontStyle.GetHashCode().ToString() + text;
        }

        /// <summary>
        /// Returns the largeImageCache key for the text, rendering it only on a cache miss. The
        /// font size is scaled relative to an 800-pixel-wide surface: a 12-point font on a
        /// 1600-pixel stage is drawn at 24 points, on 800 pixels at 12.
        /// </summary>
        private string CreateFontImage(Font fontStyle, string text, Color fontColor, bool shadowed, Color shadowColor)
        {
            string fontDescriptor;
            Font font;
            SizeF fontSize = new SizeF();
            Bitmap fontImage;
            Graphics gfx;
            ImageLargeCache imageCache;

            // The key also includes colours and the shadow flag, because these are baked into the
            // bitmap and cannot be changed at draw time.
            fontDescriptor = BuildFontDescriptor(fontStyle, text) + "|" + fontColor.ToArgb().ToString() + "|" + shadowed.ToString() + "|" + shadowColor.ToArgb().ToString();

            if (largeImageCache.ContainsKey(fontDescriptor))
                return fontDescriptor;

            font = new Font(fontStyle.Name, fontStyle.Size * ((float)PaintSurface.Width / (float)800.0), fontStyle.Style);
            fontSize = SizeF.Empty;

            using (Graphics engGFX = PaintSurface.CreateGraphics())
                fontSize = engGFX.MeasureString(text, font);

            // The shadow is drawn one pixel right and down, so the bitmap grows by one pixel in
            // each direction to keep it from being clipped.
            if (shadowed)
            {
                fontSize.Width += 1.0f;
                fontSize.Height += 1.0f;
            }

            fontImage = new Bitmap((int)fontSize.Width, (int)fontSize.Height);
            gfx = System.Drawing.Graphics.FromImage(fontImage);

            try
            {
                gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                if (shadowed)
                    gfx.DrawString(text, font, new SolidBrush(Color.FromArgb(255, shadowColor)), new PointF(1, 1));

                gfx.DrawString(text, font, new SolidBrush(Color.FromArgb(255, fontColor)), new PointF());
            }
            finally
            {
                if (gfx != null)
                    gfx.Dispose();
            }

            // The stored size is the measured text size, not the texture size, so PaintText draws
            // exactly the rendered area.
            imageCache = new ImageLargeCache();
            imageCache.imageReference = CreateTextureFromBitmap(fontImage);
            imageCache.imageBounds = fontSize.ToSize();
            largeImageCache.Add(fontDescriptor, imageCache);

            fontImage.Dispose();
            fontImage = null;

            return fontDescriptor;
        }

        /// <summary>
        /// Selects the best minification and magnification filter the hardware supports,
        /// anisotropic before linear, for sampler stages 0 and 1; if neither is supported the
        /// device defaults remain.
        /// </summary>
        private void AdjustSamplerFilters()
        {
            Capabilities deviceCaps = device.Capabilities;

            if ((deviceCaps.TextureFilterCaps & FilterCaps.MinAnisotropic) != 0)
            {
                device.SetSamplerState(0, SamplerState.MinFilter, TextureFilter.Anisotropic);
                device.SetSamplerState(1, SamplerState.MinFilter, TextureFilter.Anisotropic);
            }
            else if ((deviceCaps.TextureFilterCaps & FilterCaps.MinLinear) != 0)
            {
                device.SetSamplerState(0, SamplerState.MinFilter, TextureFilter.Linear);
                device.SetSamplerState(1, SamplerState.MinFilter, TextureFilter.Linear);
            }

            if ((deviceCaps.TextureFilterCaps & FilterCaps.MagAnisotropic) != 0)
            {
                device.SetSamplerState(0, SamplerState.MagFilter, TextureFilter.Anisotropic);
                device.SetSamplerState(1, SamplerState.MagFilter, TextureFilter.Anisotropic);
            }
            else if ((deviceCaps.TextureFilterCaps & FilterCaps.MagLinear) != 0)
            {
                device.SetSamplerState(0, SamplerState.MagFilter, TextureFilter.Linear);
                device.SetSamplerState(1, SamplerState.MagFilter, TextureFilter.Linear);
            }
        }

        public SlideshowStage PaintSurface { get { return paintSurface; } set { paintSurface = value; } }

        public Dranefen.Thumbnails.ThumbnailFitTypes ImageFitType { get { return imageFitType; } set { imageFitType = value; } }

        public short MaximalImageCaching { get { return maximalImageCaching; } set { maximalImageCaching = value; } }

        /// <summary>
        /// Initializes the engine.
        /// </summary>
        public void InitializeEngine()
        {
            // Direct3D presents into the window itself, so the control's own double buffering is
            // turned off.
            PaintSurface.SetDoubleBuffer(false);
            Direct3D.Initialize();

            resourcePool = new Dictionary<string, Texture>();
            largeImageCache = new Dictionary<string, ImageLargeCache>();
            cacheHistory = new Queue<string>();

            // The device is created on adapter 0 against the stage handle; the caches must exist
            // before this because later resets rebuild them.
            device = new Device(0, DeviceType.Hardware, PaintSurface.Handle, GetCreateFlags(ref device), BuildParameters());

            AdjustSamplerFilters();
            // Standard source-alpha blending lets the alpha passed to PaintImage and PaintText
            // fade sprites over the background.
            device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            device.SetRenderState(RenderState.AlphaBlendEnable, true);
            sprite = new Sprite(device);
        }

        /// <summary>
        /// Opens the scene and sprite batch that PostPaint closes; if recovery fails the frame is
        /// skipped and no Begin call is made, so PostPaint also skips its End calls.
        /// </summary>
        public void PrePaint(PaintEventArgs e)
        {
            if (deviceLost)
                HandleDeviceLost();

            if (deviceLost)
                return;

            device.BeginScene();
            sprite.Begin(SpriteFlags.AlphaBlend);
        }

        public void PaintBackground(PaintEventArgs e, Brush paintBrush)
        {
            Color backColor;

            if (deviceLost)
                return;

            backColor = Color.Black;

            // Only a solid brush's colour can be used for a device clear; any other brush type
            // falls back to black.
            if (paintBrush is SolidBrush)
            {
                SolidBrush solidBrush = paintBrush as SolidBrush;
                backColor = solidBrush.Color;
            }

            device.Clear(ClearFlags.Target, (Color4)backColor, 1.0f, 0);
        }

        public void PaintText(PaintEventArgs e, string text, Font font, Color color, PointF position, bool shadowed, Color shadowColor, Point shadowOffset, float zoom, float angle)
        {
            ImageLargeCache fontTexture;
            Vector2 fontLocation,
                     textureCenter,
                     textureSize;

            if (deviceLost)
                return;

            if (string.IsNullOrEmpty(text))
                return;

            var fontName = CreateFontImage(font, text, color, shadowed, shadowColor);

            fontTexture = largeImageCache[fontName];
            // The position is a fraction of the stage, with the text's own size subtracted by the
            // same fraction so 0 aligns the left edge, 1 the right edge and 0.5 centres it.
            // Example: stage width 1000, text width 200, X 0.5 gives 500 - 100 = 400.
            fontLocation = new SlimDX.Vector2((PaintSurface.StageSize.Width * position.X) - (fontTexture.imageBounds.Width * position.X), PaintSurface.StageSize.Height * position.Y - (fontTexture.imageBounds.Height * position.Y));
            textureCenter = new Vector2(fontTexture.imageBounds.Width * 0.5f, fontTexture.imageBounds.Height * 0.5f);
            textureSize = new Vector2(zoom, zoom);

            // Scales and rotates around the text's centre, then translates to the computed
            // location; the transform is reset afterwards so later sprites are not affected.
            sprite.Transform = Matrix.Transformation2D(new Vector2(), 0.0f, textureSize, textureCenter, angle, new Vector2(fontLocation.X, fontLocation.Y));
            // The texture already holds the colours, so the tint is white with only the requested
            // colour's alpha, which applies that transparency to the whole text.
            sprite.Draw(fontTexture.imageReference, new Rectangle(new Point(), fontTexture.imageBounds), (Color4)Color.FromArgb(color.A, Color.White));
            sprite.Transform = Matrix.Identity;
        }

        public void PaintImage(PaintEventArgs e, string imagePath, Point position, int alpha, float zoom, float angle)
        {
            Vector2 windowCenter;

            if (deviceLost)
                return;

            // Loads the texture on first use, so a path can be drawn without being preprocessed;
            // paths whose texture failed to load are skipped silently.
            PreProcessImage(imagePath);

            if (resourcePool.ContainsKey(imagePath) == false)
                return;

            if (resourcePool[imagePath] == null)
                return;

            windowCenter = new Vector2((float)imageLargeBounds.Width * 0.5f, (float)imageLargeBounds.Height * 0.5f);

            // Zoom and rotation pivot on the centre of the stage-sized rectangle, and position
            // then offsets the result in pixels.
            sprite.Transform = Matrix.Transformation2D(windowCenter, 0.0f, new Vector2(zoom, zoom), windowCenter, angle, new Vector2((float)position.X, (float)position.Y));
            sprite.Draw(resourcePool[imagePath], imageLargeBounds, (Color4)Color.FromArgb(alpha, Color.White));
            sprite.Transform = Matrix.Identity;
        }

        public void PostPaint(PaintEventArgs e)
        {
            if (deviceLost)
                return;

            // Ends the sprite batch before the scene. A failed Present is treated as a possible
            // device loss, so the next PrePaint attempts recovery.
            sprite.End();
            device.EndScene();

            try
            {
                device.Present();
            }
            catch
            {
                HandleDeviceLost();
            }
        }

        /// <summary>
        /// Resources are released first and the sprite before the device that created it.
        /// </summary>
        public void FinalizeEngine()
        {
            ClearResources();

            resourcePool = null;
            largeImageCache = null;

            sprite.Dispose();
            sprite = null;

            device.Dispose();
            device = null;
        }

        /// <summary>
        /// Scales the image file to the stage size with the current fit type over a transparent
        /// background, turns it into a texture and records it in the pool. When the pool exceeds
        /// maximalImageCaching, the oldest path is evicted: with a limit of 3, adding a fourth
        /// image disposes and removes the first.
        /// </summary>
        public void PreProcessImage(string imagePath)
        {
            Bitmap imageSource;

            if (resourcePool.ContainsKey(imagePath))
                return;

            Dranefen.Thumbnails.ThumbnailAttributes attributes = new Dranefen.Thumbnails.ThumbnailAttributes(PaintSurface.StageSize, imageFitType);
            attributes.BackgroundBrush = new SolidBrush(Color.Transparent);
            imageSource = Dranefen.Thumbnails.ThumbnailCreator.FromFile(imagePath, attributes);

            try
            {
                // The entry is added even if the texture is null, so a failing file is not
                // reloaded on every paint.
                resourcePool.Add(imagePath, CreateTextureFromBitmap(imageSource));
            }
            finally
            {
                if (imageSource != null) imageSource.Dispose();
            }

            cacheHistory.Enqueue(imagePath);

            if (resourcePool.Count > maximalImageCaching)
            {
                string lastCached = cacheHistory.Dequeue();

                if (resourcePool.ContainsKey(lastCached) && resourcePool[lastCached] != null)
                {
                    resourcePool[lastCached].Dispose();
                    resourcePool[lastCached] = null;
                    resourcePool.Remove(lastCached);
                }
            }

            imageLargeBounds = new Rectangle(new Point(), PaintSurface.StageSize);
        }

        /// <summary>
        /// Drops and rebuilds every photo texture at the current stage size, then disposes all text
        /// textures so they are re-rendered on demand at the new scale.
        /// </summary>
        public void ReprocessResources()
        {
            if (resourcePool != null)
            {
                // The keys are copied first because the loop removes and re-adds entries, which
                // would invalidate a live enumeration of the dictionary.
                string[] list = new string[resourcePool.Count];
                resourcePool.Keys.CopyTo(list, 0);

                for (int i = 0; i < list.Length; i++)
                {
                    string imagePath = list[i];

                    if (resourcePool.ContainsKey(imagePath) && resourcePool[imagePath] != null)
                    {
                        resourcePool[imagePath].Dispose();
                        resourcePool[imagePath] = null;
                    }

                    // Removes one history entry before PreProcessImage enqueues the path again,
                    // keeping the queue the same length as the pool.
                    cacheHistory.Dequeue();
                    resourcePool.Remove(imagePath);
                    PreProcessImage(imagePath);
                }
            }

            if (largeImageCache != null)
            {
                foreach (var resource in largeImageCache)
                {
                    if (resource.Value == null)
                        continue;

                    resource.Value.imageReference.Dispose();
                    resource.Value.imageReference = null;
                }

                largeImageCache.Clear();
            }
        }

        /// <summary>
        /// Disposes every cached texture and empties both caches; the dictionaries themselves
        /// remain usable afterwards.
        /// </summary>
        public void ClearResources()
        {
            if (resourcePool != null)
            {
                foreach (var resource in resourcePool)
                {
                    if (resource.Value == null)
                        continue;
                    resource.Value.Dispose();
                }

                resourcePool.Clear();
            }

            if (largeImageCache != null)
            {
                foreach (var resource in largeImageCache)
                {
                    if (resource.Value != null)
                        resource.Value.imageReference.Dispose();
                }

                largeImageCache.Clear();
            }
        }

        /// <summary>
        /// Switching modes changes the window and its size, so the device and all caches are torn
        /// down and created again from scratch.
        /// </summary>
        void ISlideshowEngine.OnFullScreenModeChanged()
        {
            FinalizeEngine();
            InitializeEngine();
        }

        /// <summary>
        /// Pairs a text texture with the pixel size of the rendered text, which PaintText uses as
        /// the source rectangle and for alignment.
        /// </summary>
        private sealed class ImageLargeCache
        {
            public Texture imageReference;
            public Size imageBounds;
        }
    }
}
