// Stand-in for SlimDX's Direct3D 9 device (Direct3D 9 is a renderer not available here). Creating it succeeds; it draws
// nothing and keeps its present parameters, viewport, transforms, render states and material.
using System;
using System.Collections.Generic;

namespace SlimDX.Direct3D9
{
    public class Device : ComObject
    {
        private static readonly Result Ok = new Result(0);

        private readonly Dictionary<TransformState, Matrix> transforms = new Dictionary<TransformState, Matrix>();
        private readonly Dictionary<RenderState, int> renderStates = new Dictionary<RenderState, int>();
        private PresentParameters presentParameters;

        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, PresentParameters presentParameters)
            : this(adapter, deviceType, controlHandle, createFlags, presentParameters)
        {
        }

        public Device(int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags, PresentParameters presentParameters)
        {
            Capabilities = new Capabilities();
            Reset(presentParameters);
        }

        /// <summary>The whole back buffer, depth 0 to 1.</summary>
        public Viewport Viewport { get; private set; }

        public Capabilities Capabilities { get; private set; }

        public int AvailableTextureMemory
        {
            get { return 0; }
        }

        public Material Material { get; set; }

        public Matrix GetTransform(TransformState state)
        {
            Matrix value;
            return transforms.TryGetValue(state, out value) ? value : Matrix.Identity;
        }

        public Result SetTransform(TransformState state, Matrix value)
        {
            transforms[state] = value;
            return Ok;
        }

        public int GetRenderState(RenderState state)
        {
            int value;
            renderStates.TryGetValue(state, out value);
            return value;
        }

        public Result SetRenderState(RenderState state, bool value)
        {
            renderStates[state] = value ? 1 : 0;
            return Ok;
        }

        public Result SetRenderState(RenderState state, Blend value)
        {
            renderStates[state] = (int)value;
            return Ok;
        }

        public Result SetSamplerState(int sampler, SamplerState type, TextureFilter value)
        {
            return Ok;
        }

        public Result SetTexture(int sampler, Texture texture)
        {
            return Ok;
        }

        public Result SetLight(int index, Light light)
        {
            return Ok;
        }

        public Result DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
            return Ok;
        }

        public Result TestCooperativeLevel()
        {
            return Ok;
        }

        /// <summary>Takes new present parameters; the viewport becomes the whole back buffer.</summary>
        public Result Reset(PresentParameters presentParameters)
        {
            this.presentParameters = presentParameters;
            Viewport = new Viewport { Width = presentParameters.BackBufferWidth, Height = presentParameters.BackBufferHeight, MinZ = 0f, MaxZ = 1f };
            return Ok;
        }

        public Result Clear(ClearFlags clearFlags, Color4 color, float zdepth, int stencil)
        {
            return Ok;
        }

        public Result BeginScene()
        {
            return Ok;
        }

        public Result EndScene()
        {
            return Ok;
        }

        public Result Present()
        {
            return Ok;
        }
    }
}
