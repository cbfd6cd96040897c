using System;
using SlimDX;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines layout engine that arranges the boards on a vertical wheel.
    /// </summary>
    public sealed class VerticalWheelLayoutEngine : IBoardsLayoutEngine {
        private BoardCollection boards;

        public VerticalWheelLayoutEngine(BoardCollection boards) {
            this.boards = boards;
        }
        private float angle;
        private float wheelRadius;
        private float boardRadius;
        private float cameraDist;
        private float circleRadius;
        private Vector3 cameraOffset;

        /// <summary>
        /// Gets or sets the camera offset.
        /// </summary>
        /// <value>The camera offset.</value>
        public Vector3 CameraOffset {
            get { return cameraOffset; }
            set {
                if (value.X >= -20 && value.X <= 20) {
                    cameraOffset.X = value.X;
                }

                if (value.Y >= -10) {
                    if (value.Y <= 10) {
                        cameraOffset.Y = value.Y;
                    }
                }

                if (value.Z >= -10 && value.Z <= 10) {
                    cameraOffset.Z = value.Z;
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
                return true;
            }
        }

        /// <summary>
        /// Gets whether the layout can be done.
        /// </summary>
        public bool CanLayout {
            get {
                if (Boards == null) {
                    return false;
                }
                else if (Boards.Count < 3) {
                    return false;
                }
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
                angle = 2 * (float)Math.PI / Boards.Count;
                wheelRadius = 0.5f * (Boards.BoardHeight + Boards.VerticalSpacing) / (float)Math.Tan(angle / 2);

                if (Boards.Count < 5) {
                    boardRadius = (Boards.BoardHeight + Boards.VerticalSpacing) * 0.5f;
                    circleRadius = boardRadius / (float)Math.Cos(angle / 2);
                    cameraDist = (float)(boardRadius / Math.Tan(Boards.Scene.Cameras.CurrentCamera.Fov * 0.5f)) + circleRadius;
                }
                else {
                    boardRadius = (Boards.BoardHeight + Boards.VerticalSpacing * 2) / (2 * (float)Math.Sin(angle * 0.5));
                    cameraDist = (float)(boardRadius / Math.Tan(Boards.Scene.Cameras.CurrentCamera.Fov * 0.5f));
                }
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
            return new Vector3(0, wheelRadius * (float)Math.Cos(angle * index - (float)Math.PI / 2), -wheelRadius * (float)Math.Sin(angle * index - (float)Math.PI / 2));
        }

        /// <summary>
        /// Gets the board rotation.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board rotation.</returns>
        public Vector3 GetBoardRotation(int index) {
            return new Vector3(0, -angle * index, 0);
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
            return new Vector3();
        }

        /// <summary>
        /// Gets the new board rotation.
        /// </summary>
        /// <returns>The new board rotation.</returns>
        public Vector3 GetNewBoardRotation() {
            return new Vector3();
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
            return new Vector3(0, 0, cameraDist);
        }

        /// <summary>
        /// Gets the camera target.
        /// </summary>
        public Vector3 GetCameraTarget() {
            return new Vector3(0, 0, 0);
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
            bool isBoard = mouseDownItem is Board;

            switch (gesture) {
                case MouseGestures.Left:
                    if (isBoard) {
                        return ShowroomCommands.RotateClockwise;
                    }
                    else {
                        return ShowroomCommands.StartSlideshow;
                    }

                case MouseGestures.Right:
                    if (isBoard) {
                        return ShowroomCommands.RotateCounterClockwise;
                    }
                    else {
                        return ShowroomCommands.AddAllToBasket;
                    }

                case MouseGestures.Up:
                    if (isBoard) {
                        return ShowroomCommands.PreviousThumbnailLevel;
                    }
                    else {
                        return ShowroomCommands.RotateClockwise;
                    }

                case MouseGestures.Down:
                    if (isBoard) {
                        return ShowroomCommands.NextThumbnailLevel;
                    }
                    else {
                        return ShowroomCommands.RotateCounterClockwise;
                    }
            }

            return ShowroomCommands.Default;
        }
    }
}
