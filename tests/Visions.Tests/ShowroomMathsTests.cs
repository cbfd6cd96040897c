using System;
using Dranefen.Showroom;
using SlimDX;
using SlimDX.Direct3D9;
using Xunit;

namespace Visions.Tests
{
    // The showroom's layout and picking: an item's world matrix, the camera's view and projection, and a ray picked as
    // ShowroomBase.Pick builds it (mouse unprojected at depth 0 and 1 into the item's space, tested against its box).
    public class ShowroomMathsTests
    {
        static readonly Viewport Screen = new Viewport { Width = 800, Height = 600, MinZ = 0f, MaxZ = 1f };

        static Camera LookingAlongZ()
        {
            Camera camera = new Camera();
            camera.PositionItem = new CameraItem { Position = new Vector3(0, 0, -10) };
            camera.TargetItem = new CameraItem { Position = new Vector3() };
            camera.UpItem = new CameraItem { Position = new Vector3(0, 1, 0) };
            camera.Fov = (float)Math.PI / 4;
            camera.AspectRatio = 800f / 600f;
            camera.NearPlaneZ = 1f;
            camera.FarPlaneZ = 100f;
            camera.UpdateMatrices();
            return camera;
        }

        static Item Board(Vector3 position, Vector3 rotation)
        {
            Item board = new Item { Position = position, Rotation = rotation, Scale = new Vector3(1, 1, 1) };
            board.SetWorldMatrix();
            return board;
        }

        static void Near(float expected, float actual)
        {
            Assert.InRange(actual, expected - 0.001f, expected + 0.001f);
        }

        [Fact]
        public void WorldMatrixScalesTurnsAndMovesAnItemAndItsInverseBringsItBack()
        {
            Item board = new Item { Position = new Vector3(2, 1, 0), Rotation = new Vector3((float)Math.PI / 2, 0, 0), Scale = new Vector3(3, 1, 1) };
            board.SetWorldMatrix();

            // Scaled to x = 3, then a quarter turn of yaw takes +x to -z (left-handed), then moved.
            Vector4 world = Vector3.Transform(new Vector3(1, 0, 0), board.WorldMatrix);
            Near(2, world.X);
            Near(1, world.Y);
            Near(-3, world.Z);

            Vector4 back = Vector3.Transform(new Vector3(world.X, world.Y, world.Z), Matrix.Invert(board.WorldMatrix));
            Near(1, back.X);
            Near(0, back.Y);
            Near(0, back.Z);
        }

        [Fact]
        public void CameraProjectsABoardCentreToItsPixelAndUnprojectsItBack()
        {
            Camera camera = LookingAlongZ();
            Item board = Board(new Vector3(2, 1, 0), new Vector3());

            Vector3 pixel = Vector3.Project(Vector3.Zero, Screen, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
            // 10 units ahead, field of view 45 degrees: x = 400 * (1 + 2 / (10 tan 22.5° * 4/3)), y = 300 * (1 - 1 / (10 tan 22.5°)).
            Near(544.853f, pixel.X);
            Near(227.574f, pixel.Y);
            Near(100f / 99f * (1 - 1 / 10f), pixel.Z);

            Vector3 centre = Vector3.Unproject(pixel, Screen, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
            Near(0, centre.X);
            Near(0, centre.Y);
            Near(0, centre.Z);
        }

        static bool Pick(Camera camera, Item board, Mesh box, float x, float y, out float distance)
        {
            Vector3 near = Vector3.Unproject(new Vector3(x, y, 0), Screen, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
            Vector3 far = Vector3.Unproject(new Vector3(x, y, 1), Screen, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
            return box.Intersects(new Ray(near, Vector3.Subtract(far, near)), out distance);
        }

        [Fact]
        public void ARayThroughABoardsPixelHitsItsBoxAtTheExpectedDistance()
        {
            Camera camera = LookingAlongZ();
            Mesh box = Mesh.CreateBox(null, 2f, 2f, 0.2f);
            float distance;

            // Facing the camera: the ray from the near plane (view z 1) to the far plane (view z 100) meets the front face
            // (z -0.1, view z 9.9) at (9.9 - 1) / 99 of its length.
            Item board = Board(new Vector3(2, 1, 0), new Vector3());
            Assert.True(Pick(camera, board, box, 544.853f, 227.574f, out distance));
            Near(8.9f / 99f, distance);
            Assert.False(Pick(camera, board, box, 10, 10, out distance));

            // Turned a quarter (yaw), the board is 0.2 wide and 2 deep: the ray enters by its side at x 1.9, view z 9.5.
            Item turned = Board(new Vector3(2, 1, 0), new Vector3((float)Math.PI / 2, 0, 0));
            Assert.True(Pick(camera, turned, box, 544.853f, 227.574f, out distance));
            Near(8.5f / 99f, distance);
        }
    }
}
