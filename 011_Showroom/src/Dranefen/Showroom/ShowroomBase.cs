/*
 * Sets up the Direct3D 9 device state and builds the scene resources for the showroom control.
 * ConfigureDeviceState turns on standard alpha blending, picks the best texture filters that the
 * hardware reports for sampler stages 0 and 1, and stores a point light at index 0. BuildScene
 * writes a 36-vertex cube into a vertex buffer, loads the model and, only if it loaded, the shader
 * effect. It then declares the matching vertex layout, loads textures, and creates the sprite, the
 * floor box and the boards mesh. Both methods work through the shared device field, so the device
 * must exist before either runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SlimDX;
using SlimDX.Direct3D9;
using Matrix = SlimDX.Matrix;
using DX = SlimDX;
using Vector3 = SlimDX.Vector3;
using PositionNormalVertex = Rendering.VertexFormats.PositionNormalVertex;

namespace Dranefen.Showroom {
	/// <summary>Represents the renderer of the showroom control.</summary>
	public partial class ShowroomBase : Control, ITextureManager {
		private void ConfigureDeviceState() {
			// initialize device state
			Capabilities d3dCaps = Direct3D.GetDeviceCaps(AdapterOrdinal, DeviceType.Hardware);
			// With these factors the output is source times alpha plus destination times one minus
			// alpha, so a source alpha of 0.25 keeps 75 percent of what is already drawn.
			device.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
			device.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
			SetRenderStateValue(device, RenderState.AlphaBlendEnable, true);
			// texture filtering
			if ((d3dCaps.TextureFilterCaps & FilterCaps.MinAnisotropic) != 0) {
				// Stages 0 and 1 get the same minification filter. Anisotropic is preferred and
				// linear is the fallback; if neither is reported, the device default stays.
				SetSamplerStateValue(device, 0, SamplerState.MinFilter, TextureFilter.Anisotropic);
				device.SetSamplerState(1, SamplerState.MinFilter, TextureFilter.Anisotropic);
			} else if ((GetTextureFilterCaps(d3dCaps) & FilterCaps.MinLinear) != 0) {
				SetSamplerStateValue(device, 0, SamplerState.MinFilter, TextureFilter.Linear);
				device.SetSamplerState(1, SamplerState.MinFilter, TextureFilter.Linear);
			}
			// Magnification follows the same order of preference, and it is chosen apart from the
			// minification filter.
			if ((GetTextureFilterCaps(d3dCaps) & FilterCaps.MagAnisotropic) != 0) {
				device.SetSamplerState(0, SamplerState.MagFilter, TextureFilter.Anisotropic);
				SetSamplerStateValue(device, 1, SamplerState.MagFilter, TextureFilter.Anisotropic);
			} else if ((d3dCaps.TextureFilterCaps & FilterCaps.MagLinear) != 0) {
				SetSamplerStateValue(device, 0, SamplerState.MagFilter, TextureFilter.Linear);
				SetSamplerStateValue(device, 1, SamplerState.MagFilter, TextureFilter.Linear);
			}
			// Linear filtering between mip levels is set only when the hardware reports it.
			if ((d3dCaps.TextureFilterCaps & FilterCaps.MipLinear) != 0) {
				device.SetSamplerState(0, SamplerState.MipFilter, TextureFilter.Linear);
				device.SetSamplerState(1, SamplerState.MipFilter, TextureFilter.Linear);
			}
			// light source
			SceneLight.Type = LightType.Point;
			SceneLight.Ambient = new Color4(this.GetBlackColor());
			SceneLight.Specular = new Color4(Color.White);
			SceneLight.Diffuse = new Color4(this.GetWhiteColor());
			// In the fixed-function formula 1 / (a0 + a1*d + a2*d*d), these values give 1 / 0.2 =
			// 5 at every distance inside the range, so the light does not fade.
			SceneLight.Attenuation0 = 0.2f;
			SceneLight.Attenuation1 = 0.0f;
			SceneLight.Attenuation2 = 0.0f;
			SceneLight.Range = 10000.0f;
			device.SetLight(0, SceneLight);
		}

		private void BuildScene()
		{
			// vertices //
			const float s = 1.0f;
			// With s and t both 1, the cube spans -0.5 to 0.5 on every axis and is centred on the
			// origin.
			const float t = 1.0f;
			// There is one normal per face, and each face gets its own copies of the corners, so
			// edges stay hard rather than being smoothed.
			Vector3 n1 = new Vector3(0, 0, 1), n2 = new Vector3(0, 0, -1);
			Vector3 n3 = new Vector3(0, 1, 0), n4 = new Vector3(0, -1, 0);
			Vector3 n5 = new Vector3(1, 0, 0), n6 = new Vector3(-1, 0, 0);
			// p1 to p4 lie on the z = +0.5 face and p5 to p8 lie on the z = -0.5 face;
			// odd-numbered points have x = -0.5 and even-numbered points have x = +0.5.
			Vector3 p1 = new Vector3(-s / 2.0f, t / 2.0f, s / 2.0f);
			Vector3 p2 = new Vector3(s / 2.0f, t / 2.0f, s / 2.0f);
			Vector3 p3 = new Vector3(-s / 2.0f, -t / 2.0f, s / 2.0f);
			Vector3 p4 = new Vector3(s / 2.0f, -t / 2.0f, s / 2.0f);
			Vector3 p5 = new Vector3(-s / 2.0f, t / 2.0f, -s / 2.0f);
			Vector3 p6 = new Vector3(s / 2.0f, t / 2.0f, -s / 2.0f);
			Vector3 p7 = new Vector3(-s / 2.0f, -t / 2.0f, -s / 2.0f);
			Vector3 p8 = new Vector3(s / 2.0f, -t / 2.0f, -s / 2.0f);
			// Each face uses six vertices, forming two triangles (here p1,p3,p2 and p3,p4,p2), so
			// the Vertices array needs at least 36 slots.
			Vertices[0] = new PositionNormalVertex(p1, n1, 1.0f, 0.0f);
			Vertices[1] = new PositionNormalVertex(p3, n1, 1.0f, 1.0f);
			Vertices[2] = new PositionNormalVertex(p2, n1, 0.0f, 0.0f);
			Vertices[3] = new PositionNormalVertex(p3, n1, 1.0f, 1.0f);
			Vertices[4] = new PositionNormalVertex(p4, n1, 0.0f, 1.0f);
			Vertices[5] = new PositionNormalVertex(p2, n1, 0.0f, 0.0f);
			Vertices[6] = new PositionNormalVertex(p5, n3, 0.0f, 0.0f);
			Vertices[7] = new PositionNormalVertex(p1, n3, 0.0f, 1.0f);
			Vertices[8] = new PositionNormalVertex(p6, n3, 1.0f, 0.0f);
			Vertices[9] = new PositionNormalVertex(p1, n3, 0.0f, 1.0f);
			Vertices[10] = new PositionNormalVertex(p2, n3, 1.0f, 1.0f);
			Vertices[11] = new PositionNormalVertex(p6, n3, 1.0f, 0.0f);
			Vertices[12] = new PositionNormalVertex(p3, n4, 0.0f, 0.0f);
			Vertices[13] = new PositionNormalVertex(p7, n4, 0.0f, 1.0f);
			Vertices[14] = new PositionNormalVertex(p4, n4, 1.0f, 0.0f);
			Vertices[15] = new PositionNormalVertex(p7, n4, 0.0f, 1.0f);
			Vertices[16] = new PositionNormalVertex(p8, n4, 1.0f, 1.0f);
			Vertices[17] = new PositionNormalVertex(p4, n4, 1.0f, 0.0f);
			Vertices[18] = new PositionNormalVertex(p4, n5, 0.0f, 0.0f);
			Vertices[19] = new PositionNormalVertex(p8, n5, 0.0f, 1.0f);
			Vertices[20] = new PositionNormalVertex(p2, n5, 1.0f, 0.0f);
			Vertices[21] = new PositionNormalVertex(p8, n5, 0.0f, 1.0f);
			Vertices[22] = new PositionNormalVertex(p6, n5, 1.0f, 1.0f);
			Vertices[23] = new PositionNormalVertex(p2, n5, 1.0f, 0.0f);
			Vertices[24] = new PositionNormalVertex(p7, n6, 0.0f, 0.0f);
			Vertices[25] = new PositionNormalVertex(p3, n6, 0.0f, 1.0f);
			Vertices[26] = new PositionNormalVertex(p5, n6, 1.0f, 0.0f);
			Vertices[27] = new PositionNormalVertex(p3, n6, 0.0f, 1.0f);
			Vertices[28] = new PositionNormalVertex(p1, n6, 1.0f, 1.0f);
			Vertices[29] = new PositionNormalVertex(p5, n6, 1.0f, 0.0f);
			Vertices[30] = new PositionNormalVertex(p7, n2, 0.0f, 1.0f);
			Vertices[31] = new PositionNormalVertex(p5, n2, 0.0f, 0.0f);
			Vertices[32] = new PositionNormalVertex(p8, n2, 1.0f, 1.0f);
			Vertices[33] = new PositionNormalVertex(p5, n2, 0.0f, 0.0f);
			Vertices[34] = new PositionNormalVertex(p6, n2, 1.0f, 0.0f);
			Vertices[35] = new PositionNormalVertex(p8, n2, 1.0f, 1.0f);
			// The managed pool lets Direct3D restore the buffer contents after a device reset, and
			// its size covers the whole Vertices array.
			vertexBuffer = new VertexBuffer(device, PositionNormalVertex.SizeInBytes() * Vertices.Length, Usage.WriteOnly, VertexFormat.None, Pool.Managed);
			// write geometry to buffer
			DataStream vertexStream;
			// Offset 0 with size 0 locks the entire buffer, and it must be unlocked before the
			// device draws from it.
			vertexStream = vertexBuffer.Lock(0, 0, LockFlags.None);
			vertexStream.WriteRange(Vertices);
			this.UnlockVertexBuffer(vertexBuffer);
			this.LoadModel();
			// The effect is created only when the model mesh loaded; otherwise the effect field is
			// not assigned here.
			if (MeshLoaded)
			{
				// The using block disposes the memory stream once the effect has been created from
				// it.
				using (MemoryStream stream = new System.IO.MemoryStream(Properties.Resources.GetShader()))
				{
					effect = (Effect)LoadEffectFromStream(device, stream, ShaderFlags.None);
				}
			}
			// The offsets 0, 12 and 24 follow three floats of position, three floats of normal and
			// two floats of texture coordinate, which gives a 32-byte vertex on stream 0.
			VertexElement[] elements = new VertexElement[4];
			elements[0] = new VertexElement(0, 0, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Position, 0);
			elements[1] = new VertexElement(0, 12, DeclarationType.Float3, DeclarationMethod.Default, DeclarationUsage.Normal, 0);
			elements[2] = new VertexElement(0, 24, DeclarationType.Float2, DeclarationMethod.Default, DeclarationUsage.TextureCoordinate, 0);
			elements[3] = VertexElement.VertexDeclarationEnd;
			vertexDeclaration = new VertexDeclaration(device, elements);
			// JPEG images are loaded as R8G8B8 with no alpha, while the PNG frame and overlay
			// images below use A8R8G8B8 so that the alpha blending set earlier applies to them.
			placeholderThumbnailTexture = LoadTextureFromImage((System.Drawing.Bitmap)GetPlaceholderThumbnailImage(), (System.Drawing.Imaging.ImageFormat)GetJpegFormat(), 0, Format.R8G8B8);
			errorThumbnailTexture = LoadTextureFromImage((System.Drawing.Bitmap)GetErrorThumbnailImage(), (System.Drawing.Imaging.ImageFormat)GetJpegFormat(), 0, Format.R8G8B8);
			skyBoxTexture = LoadTextureFromImage(Properties.Resources.GetSkyBox(), System.Drawing.Imaging.ImageFormat.Jpeg, 0, Format.R8G8B8);
			RightTexture = LoadTextureFromImage(Properties.Resources.GetRight(), System.Drawing.Imaging.ImageFormat.Jpeg, 0, Format.R8G8B8);
			hoverFrameTexture = LoadTextureFromImage((System.Drawing.Bitmap)GetHoverFrameImage(), System.Drawing.Imaging.ImageFormat.Png, 1, Format.A8R8G8B8);
			selectionFrameTexture = LoadTextureFromImage(Properties.Resources.GetOverlay(), (System.Drawing.Imaging.ImageFormat)GetPngFormat(), 1, Format.A8R8G8B8);
			selectedBoardTexture = LoadTextureFromImage(Properties.Resources.GetSelectedBoardBackground(), System.Drawing.Imaging.ImageFormat.Png, 1, Format.A8R8G8B8);
			this.sprite = new Sprite(device);
			// The floor is a thin box, 1 by 1 by 0.1.
			this.floorMesh = Mesh.CreateBox(device, 1.0f, 1.0f, 0.1f);
			// The boards mesh is rebuilt last, after the device objects and textures above have
			// been created.
			this.RebuildBoardsMesh();
		}

		private void LoadModel()
		{
			// The resource model is loaded into mesh, and the Materials and ModelTextures fields
			// are filled in place through ref.
			mesh = LoadMeshWithMaterials(Properties.Resources.GetModel(), ref Materials, ref ModelTextures);
		}
	}
}
