using SlimDX;

namespace Dranefen.Showroom {
    /// <summary>
    /// Defines a boards layout engine.
    /// </summary>
    public interface IBoardsLayoutEngine {
        /// <summary>
        /// Gets or sets the camera offset.
        /// </summary>
        /// <value>The camera offset.</value>
        Vector3 CameraOffset { get; set; }

        /// <summary>
        /// Gets whether the layout is circular.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the layout is circular; otherwise, <c>false</c>.
        /// </value>
        bool Circular { get; }

        /// <summary>
        /// Gets whether the layout can be done.
        /// </summary>
        bool CanLayout { get; }

        /// <summary>
        /// Gets the boards.
        /// </summary>
        BoardCollection Boards { get; }

        /// <summary>
        /// Updates the engine params.
        /// </summary>
        void UpdateEngineParams();

        /// <summary>
        /// Inits before the currently selected board.
        /// </summary>
        void BeforeCurrentBoard();

        /// <summary>
        /// Inits after the currently selected board.
        /// </summary>
        void AfterCurrentBoard();

        /// <summary>
        /// Gets the board position.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board position.</returns>
        Vector3 GetBoardPosition(int index);

        /// <summary>
        /// Gets the board rotation.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board rotation.</returns>
        Vector3 GetBoardRotation(int index);

        /// <summary>
        /// Gets the board scale.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board scale.</returns>
        Vector3 GetBoardScale(int index);

        /// <summary>
        /// Gets the board alpha.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The board alpha.</returns>
        short GetBoardAlpha(int index);

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        int GetIndex(int index);

        /// <summary>
        /// Gets the new board position.
        /// </summary>
        /// <returns>The new board position.</returns>
        Vector3 GetNewBoardPosition();

        /// <summary>
        /// Gets the new board rotation.
        /// </summary>
        /// <returns>The new board rotation.</returns>
        Vector3 GetNewBoardRotation();

        /// <summary>
        /// Gets the new board scale.
        /// </summary>
        /// <returns>The new board scale.</returns>
        Vector3 GetNewBoardScale();

        /// <summary>
        /// Gets the new board alpha.
        /// </summary>
        /// <returns>The new board alpha.</returns>
        short GetNewBoardAlpha();

        /// <summary>
        /// Gets the camera position.
        /// </summary>
        Vector3 GetCameraPosition();

        /// <summary>
        /// Gets the camera target.
        /// </summary>
        Vector3 GetCameraTarget();

        /// <summary>
        /// Gets the camera up vector.
        /// </summary>
        Vector3 GetCameraUp();

        /// <summary>
        /// Gets the command from gesture.
        /// </summary>
        /// <param name="gesture">The gesture.</param>
        /// <returns>The corresponding command.</returns>
        ShowroomCommands GetCommandFromGesture(MouseGestures gesture, Item mouseDownItem);
    }
}
