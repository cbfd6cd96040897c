using System;
using SlimDX;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines layout engine that displays the boards in a row.
    /// </summary>
    public sealed class WallLayoutEngine : IBoardsLayoutEngine {
        private float cameraOffsetX;
        private float cameraOffsetY;
        private float cameraDist;
        private Vector3 cameraOffset;
        private BoardCollection boards;

        public WallLayoutEngine(BoardCollection boards) {
            this.boards = boards;
        }

        /// <summary>
        /// Gets or sets the camera offset.
        /// </summary>
        /// <value>The camera offset.</value>
        public Vector3 CameraOffset {
            get { return cameraOffset; }
            set {
                if (value.X >= -10) {
                    if (value.X <= 10) {
                        cameraOffset.X = value.X;
                    }
                }

                if (value.Y >= -10) {
                    if (value.Y <= 10) {
                        cameraOffset.Y = value.Y;
                    }
                }

                if (value.Z >= -10) {
                    if (value.Z <= 10) {
                        cameraOffset.Z = value.Z;
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether the layout is circular.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the layout is circular; otherwise, <c>false</c>.
        /// </value>
        public bool Circular {
            get {
                return false;
            }
        }

        /// <summary>
        /// Gets whether the layout can be done.
        /// </summary>
        public bool CanLayout {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Gets the boards.
        /// </summary>
        public BoardCollection Boards {
            get { return boards; }
        }

        /// <summary>
        /// Updates the engine params.
        /// </summary>
        public void UpdateEngineParams() {
            if (CanLayout) {
                cameraOffsetX = Boards.BoardWidth * (Boards.Count / 2f);
                cameraOffsetX += Boards.HorizontalSpacing * ((Boards.Count - 1) / 2f);
                cameraOffsetY = 0f;
                cameraDist = (float)(cameraOffsetX / Math.Tan(Boards.Scene.Cameras.CurrentCamera.Fov / 2f));
            }
        }

        /// <summary>
        /// Inits before the currently selected board.
        /// </summary>
        public void BeforeCurrentBoard() {

        }

        /// <summary>
        /// Inits after the currently selected board.
        /// </summary>
        public void AfterCurrentBoard() {
        }

        /// <summary>
        /// Gets the board position.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board position.</returns>
        public Vector3 GetBoardPosition(int index) {
            return new Vector3(((Boards.BoardWidth + Boards.HorizontalSpacing) * -(index + 0.5f)), 0, 0);
        }

        /// <summary>
        /// Gets the board rotation.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board rotation.</returns>
        public Vector3 GetBoardRotation(int index) {
            return new Vector3(0, 0, 0);
        }

        /// <summary>
        /// Gets the board scale.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board scale.</returns>
        public Vector3 GetBoardScale(int index) {
            return new Vector3(1, 1, 1);
        }

        /// <summary>
        /// Gets the board alpha.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board alpha.</returns>
        public short GetBoardAlpha(int index) {
            return 255;
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public int GetIndex(int index) {
            return index;
        }

        /// <summary>
        /// Gets the new board position.
        /// </summary>
        /// <returns>The new board position.</returns>
        public Vector3 GetNewBoardPosition() {
            return GetBoardPosition(Boards.Count - 1);
        }

        /// <summary>
        /// Gets the new board rotation.
        /// </summary>
        /// <returns>The new board rotation.</returns>
        public Vector3 GetNewBoardRotation() {
            return GetBoardRotation(Boards.Count - 1);
        }

        /// <summary>
        /// Gets the new board scale.
        /// </summary>
        /// <returns>The new board scale.</returns>
        public Vector3 GetNewBoardScale() {
            return new Vector3(1.0f, 1.0f, 1.0f);
        }

        /// <summary>
        /// Gets the new board alpha.
        /// </summary>
        /// <returns>The new board alpha.</returns>
        public short GetNewBoardAlpha() {
            return 0;
        }

        /// <summary>
        /// Gets the camera position.
        /// </summary>
        public Vector3 GetCameraPosition() {
            return new Vector3(-cameraOffsetX, cameraOffsetY, cameraDist);
        }

        /// <summary>
        /// Gets the camera target.
        /// </summary>
        public Vector3 GetCameraTarget() {
            return new Vector3(-cameraOffsetX, 0f, 0f);
        }

        /// <summary>
        /// Gets the camera up vector.
        /// </summary>
        public Vector3 GetCameraUp() {
            return new Vector3(0f, 1.0f, 0.0f);
        }

        /// <summary>
        /// Gets the command from gesture.
        /// </summary>
        /// <param name="gesture">The gesture.</param>
        /// <returns>The corresponding command.</returns>
        public ShowroomCommands GetCommandFromGesture(MouseGestures gesture, Item mouseDownItem) {
            return ShowroomCommands.Default;
        }
    }
}
