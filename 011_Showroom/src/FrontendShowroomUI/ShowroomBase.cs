/*
 * Hosts a Direct3D 9 scene of boards and thumbnails inside a Windows Forms control and drives its
 * life cycle. Initialize creates the device, builds the scene and timers, then calls OnSizeChanged
 * to match the camera and back buffer to the control. The flags isInitialized, deviceLost,
 * hasLoadError and lastError decide whether OnPaint draws a centered status text, renders through
 * UpdateScene, or both. FitBoardsAspectRatio and the resize handler keep board width, camera
 * aspect and textures in step with the control size. Dispose aborts the background queues before
 * releasing the device and every graphics resource it holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using SlimDX;
using SlimDX.Direct3D9;

using Dranefen.General;
using Dranefen.General.Threading;

using App.Showroom.Inventory;

namespace Dranefen.Showroom
{
    /// <summary>
    /// The base class for the Showroom class
    /// </summary>
    public partial class ShowroomBase : Control, ITextureManager
    {
        /// <summary>
        /// Adapts the board width to the aspect ratio of the control and repositions all boards and thumbnails
        /// </summary>
        public void FitBoardsAspectRatio()
        {
            // Without boards there is nothing to resize, so the method returns before touching
            // animation, mesh or scene.
            if (this.Boards == null)
            {
                return;
            }
            if (this.FitBoardsWidthToScreen)
            {
                // The board width follows the control aspect ratio. With maximalBoardRatio set, it
                // is clamped to at least 1 and at most that ratio; with maximalBoardRatio zero,
                // neither clamp applies. Example: 800x600 gives 1.333, which a maximum of 1.2 cuts
                // to 1.2, so the width becomes 12. A 400x600 control gives 0.667, which is raised
                // to 1, so the width becomes 10.
                float newBoardWidth = (float)this.Width / (float)this.Height;
                if (this.maximalBoardRatio != 0)
                {
                    if (newBoardWidth > this.maximalBoardRatio)
                    {
                        newBoardWidth = this.maximalBoardRatio;
                    }
                    else if (newBoardWidth < 1)
                    {
                        newBoardWidth = 1;
                    }
                }
                // Scaling by 10 puts the fitted width in the same units as the fixed width of 10
                // below, so a square control gives the same width either way.
                this.Boards.BoardWidth = newBoardWidth * 10;
            }
            else
            {
                this.Boards.BoardWidth = 10;
            }
            // Board animation stays suspended until every board's thumbnails have been
            // repositioned, with each thumbnail collection suspended around its own Reposition
            // call.
            this.Boards.SuspendAnimation();
            RepositionBoards(this.Boards);
            foreach (Board board in this.Boards)
            {
                SuspendThumbnailAnimation(board.Thumbnails);
                board.Thumbnails.Reposition();
                ResumeThumbnailAnimation(board.Thumbnails);
            }
            ResumeBoardAnimation(this.Boards);
            // The mesh is rebuilt only after all positions are final, because it is built from the
            // new board width and layout.
            RebuildBoardsMesh();
            UpdateScene();
        }

        /// <summary>
        /// Applies the scale of every thumbnail that is part of the scene
        /// </summary>
        private void UpdateVisibleThumbnails()
        {
            // There is no null check here, so Boards must exist before this is called. Only
            // thumbnails flagged InScene get their scale applied.
            foreach (Board board in this.Boards)
            {
                foreach (Thumbnail thumbnail in board.Thumbnails)
                {
                    if (thumbnail.InScene)
                    {
                        thumbnail.ApplyScale();
                    }
                }
            }
        }

        /// <summary>
        /// Paints a status message when the scene cannot be rendered, otherwise renders the scene
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Design mode and the error state are read once, so the status branch and the render
            // branch decide on the same values.
            bool designMode = this.DesignMode;
            bool hasError = !string.IsNullOrEmpty(this.lastError);

            if (designMode || !this.isInitialized || this.deviceLost || hasError)
            {
                Rectangle rect = this.ClientRectangle;
                // Shrinking by one pixel keeps the right and bottom edges of the filled rectangle
                // inside the client area.
                rect.Width -= 1;
                rect.Height -= 1;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.FillRectangle(new SolidBrush(this.BackColor), rect);
                string text = string.Empty;
                // Text priority is the error message first, then design mode, then the lost
                // device, then the load error. The final branch covers a control that is not yet
                // initialized.
                if (hasError)
                {
                    text = this.lastError;
                }
                else if (designMode)
                {
                    text = StringDecoder.DecodeBase64("UwBoAG8AdwByAG8AbwBtACAAQwBvAG4AdAByAG8AbAAgACgARABlAHMAaQBnAG4AIABNAG8AZABlACkA");
                }
                else if (this.deviceLost)
                {
                    text = StringDecoder.DecodeBase64("");
                }
                else if (this.hasLoadError)
                {
                    text = StringDecoder.DecodeBase64("");
                }
                else
                {
                    text = StringDecoder.DecodeBase64("");
                }
                e.Graphics.DrawString(text, this.Font, new SolidBrush(this.ForeColor), rect, format);
            }

            // This test ignores deviceLost, so with a lost device the status text is painted and
            // UpdateScene still runs.
            if (!designMode && this.isInitialized && !hasError)
            {
                UpdateScene();
            }
        }

        /// <summary>
        /// Remembers the form that hosts the control
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            // The hosting form is cached so OnSizeChanged can check whether the window is
            // minimized. The result is cast directly to Form.
            this.mainForm = (Form)GetParentForm(this);
            RaiseParentChanged(this, e);
        }

        /// <summary>
        /// Adapts the camera and the back buffer to the new size of the control
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Before Initialize there is no device or camera, so resizes are ignored. Initialize
            // calls this method itself at the end to catch up.
            if (!this.isInitialized)
            {
                return;
            }
            if (this.mainForm == null)
            {
                // If OnParentChanged did not cache a form, FindForm looks it up now.
                this.mainForm = FindForm();
            }
            // While the hosting form is minimized, no camera, back buffer or texture update
            // happens.
            if ((this.mainForm != null) && (this.mainForm.WindowState == FormWindowState.Minimized))
            {
                return;
            }
            if (this.deviceLost)
            {
                return;
            }
            // A zero dimension is bumped to 1 and the method returns. Setting Width or Height
            // raises OnSizeChanged again, and that nested call does the real work, which also
            // keeps the division below from using zero. Example: 0x300 becomes 1x300, and the
            // nested call computes 1/300.
            if (this.Width == 0)
            {
                this.Width += 1;
                return;
            }
            if (this.Height == 0)
            {
                this.Height += 1;
                return;
            }

            float aspectRatio = (float)this.Width / (float)this.Height;
            if (this.Scene != null)
            {
                this.CurrentCamera.AspectRatio = aspectRatio;
            }
            // The back buffer is resized to the control and the device is reset before the
            // textures are recreated.
            if (this.presentParameters != null)
            {
                this.presentParameters.BackBufferWidth = this.Width;
                this.presentParameters.BackBufferHeight = this.Height;
                ResetDevice();
            }
            RecreateTextures();
            TouchIdleCommand(this.idleCommand);
        }

        /// <summary>
        /// Stops all threads and releases the device and all graphic resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The background queues are aborted before any graphics object is released.
            if (this.loaderQueue != null)
            {
                this.loaderQueue.Abort(default(AbortMethods));
            }
            if (this.initQueue != null)
            {
                this.initQueue.Abort(default(AbortMethods));
            }
            StopDrag();
            Stop();
            DisposeResources();
            Dranefen.General.Memory.DisposeObject(this.device);
            Dranefen.General.Memory.DisposeObject(this.vertexBuffer);
            Dranefen.General.Memory.DisposeObject(this.mesh);
            if (this.ModelTextures != null)
            {
                foreach (Texture texture in this.ModelTextures)
                {
                    Dranefen.General.Memory.DisposeObject(texture);
                }
            }
            Dranefen.General.Memory.DisposeObject(this.effect);
            ReleaseDisposable(this.vertexDeclaration);
            Dranefen.General.Memory.DisposeObject(this.sprite);
            // The backdrop texture is skipped if something else has already disposed it.
            if ((this.backdropTexture != null) && (!this.backdropTexture.Disposed))
            {
                Dranefen.General.Memory.DisposeObject(this.backdropTexture);
            }
            ReleaseDisposable(this.emptyTexture);
            ReleaseDisposable(this.depthTexture);
            Dranefen.General.Memory.DisposeObject(this.floorMesh);
            Dranefen.General.Memory.DisposeObject(this.skyBoxTexture);
            Dranefen.General.Memory.DisposeObject(this.RightTexture);
            ReleaseDisposable(this.placeholderThumbnailTexture);
            Dranefen.General.Memory.DisposeObject(this.errorThumbnailTexture);
            ReleaseDisposable(this.hoverFrameTexture);
            Dranefen.General.Memory.DisposeObject(this.selectionFrameTexture);
            Dranefen.General.Memory.DisposeObject(this.selectedBoardTexture);
            Dranefen.General.Memory.DisposeObject(this.Boards);
            // Setting the cache to null after clearing it means a second Dispose call skips this
            // loop.
            if (this.previewCache != null)
            {
                foreach (KeyValuePair<int, LoadedAsset> entry in this.previewCache)
                {
                    ReleaseDisposable(GetAssetTexture(entry.Value));
                }
                this.previewCache.Clear();
                this.previewCache = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Converts a position into a homogeneous vector
        /// </summary>
        private Vector4 ToVector4(Vector3 vector)
        {
            // W is 1 so that multiplying by a transformation matrix applies its translation to the
            // position.
            return new Vector4(vector.X, vector.Y, vector.Z, 1f);
        }

        /// <summary>
        /// Clears the active thumbnail when the control is left
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // Both leaving the control and losing focus clear the active thumbnail, so no hover
            // state survives once input goes elsewhere.
            SetActiveThumbnail(null);
            base.OnLeave(e);
        }

        /// <summary>
        /// Clears the active thumbnail when the control loses the focus
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            SetActiveThumbnail(null);
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Stops the swinging of the current camera and keeps its current orientation
        /// </summary>
        public void StopCameraSwing()
        {
            if (!this.CurrentCamera.SwingEnabled)
            {
                return;
            }
            // Position, target and up are captured while swinging is still on and written back
            // after it is off, pinning the camera to the pose it showed at that moment.
            Vector3 position = this.CurrentCamera.Position;
            Vector3 target = this.CurrentCamera.Target;
            Vector3 up = this.CurrentCamera.Up;
            this.CurrentCamera.SwingEnabled = false;
            this.CurrentCamera.Position = position;
            this.CurrentCamera.Target = target;
            this.CurrentCamera.Up = up;
            this.Boards.RepositionCamera();
            UpdateScene();
        }

        /// <summary>
        /// Switches the swinging of the camera on or off
        /// </summary>
        public void ToggleCameraSwing()
        {
            // The camera comes from the scene's registry via GetCurrentCamera. Turning swing off
            // goes through StopCameraSwing so the current pose is kept.
            Camera camera = GetCurrentCamera(((ItemRegistry)ResolveContext(this.Scene)).Cameras);
            if (camera.SwingEnabled)
            {
                StopCameraSwing();
            }
            else
            {
                camera.SwingEnabled = true;
                UpdateScene();
            }
        }

        /// <summary>
        /// Creates the device and builds the scene
        /// </summary>
        public void Initialize()
        {
            // hasLoadError is cleared, and isInitialized is set, only after every step returns. If
            // any step throws, the flag stays set, isInitialized stays false, and OnPaint keeps
            // showing status text.
            this.hasLoadError = true;
            CreateDevice();
            ConfigureDeviceState();
            BuildScene();
            Initialize2();
            AnimateCamera();
            InitializeTimers();
            this.hasLoadError = false;
            this.isInitialized = true;
            // Earlier resizes were ignored while uninitialized, so this call applies the current
            // size to the camera and the back buffer.
            OnSizeChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Creates the Direct3D device for the selected adapter
        /// </summary>
        private void CreateDevice()
        {
            this.adapterInfo = Direct3D.Adapters[this.AdapterOrdinal];

            // Each index from zero up to the enum member count minus one is cast to
            // MultisampleType and tested for hardware support with a D16 depth format in windowed
            // mode. Supported types are collected, but the device below is created without
            // multisampling.
            Array multisampleTypes = Enum.GetValues(typeof(MultisampleType));
            for (int i = 0; i < multisampleTypes.Length; i++)
            {
                if (Direct3D.CheckDeviceMultisampleType(this.AdapterOrdinal, DeviceType.Hardware, Format.D16, true, (MultisampleType)i))
                {
                    this.multisampleCapabilities.Add((MultisampleType)i);
                }
            }

            Capabilities caps = Direct3D.GetDeviceCaps(this.AdapterOrdinal, DeviceType.Hardware);
            // Vertex processing defaults to software and switches to hardware when the adapter
            // reports transform and lighting. PureDevice is added when reported, and Multithreaded
            // is added in every case, making the device usable from more than one thread.
            CreateFlags flags = CreateFlags.SoftwareVertexProcessing;
            if ((caps.DeviceCaps & DeviceCaps.HWTransformAndLight) != 0)
            {
                flags = CreateFlags.HardwareVertexProcessing;
            }
            if ((caps.DeviceCaps & DeviceCaps.PureDevice) != 0)
            {
                flags |= CreateFlags.PureDevice;
            }
            flags |= CreateFlags.Multithreaded;

            this.presentParameters = new PresentParameters();
            this.presentParameters.DeviceWindowHandle = this.Handle;
            this.presentParameters.Windowed = true;
            this.presentParameters.SwapEffect = SwapEffect.Discard;
            this.presentParameters.AutoDepthStencilFormat = Format.D16;
            this.presentParameters.EnableAutoDepthStencil = true;
            // Immediate presentation does not wait for vertical sync. The back buffer takes the
            // size of the control and the adapter's current display format.
            this.presentParameters.PresentationInterval = PresentInterval.Immediate;
            this.presentParameters.BackBufferWidth = this.Width;
            this.presentParameters.BackBufferHeight = this.Height;
            this.presentParameters.Multisample = MultisampleType.None;
            this.presentParameters.BackBufferFormat = this.adapterInfo.CurrentDisplayMode.Format;

            this.device = new Device(Direct3D, this.AdapterOrdinal, DeviceType.Hardware, this.presentParameters.DeviceWindowHandle, flags, this.presentParameters);

            // MeshLoaded is set to true only when both the vertex and pixel shader versions are at
            // least 2.0. Otherwise it keeps whatever value it already had.
            if ((this.device.Capabilities.VertexShaderVersion >= new Version(2, 0)) && (this.device.Capabilities.PixelShaderVersion >= new Version(2, 0)))
            {
                this.MeshLoaded = true;
            }
        }
    }
}
