/*
 * Keeps the showroom's ordered list of boards and decides where each board and the camera go for
 * the current formation. The layout engine picked by Formation supplies per-board position,
 * rotation, scale and alpha. LayoutBoards turns these into pairs of tween frames inserted into the
 * scene layout, or applies them at once while animation is suspended. Changes to focus, formation
 * or order end in Reposition, which drops queued board tweens and lays everything out again;
 * SuspendReposition and ResumeReposition group several changes into one layout. Per-board state is
 * saved and loaded as flat string records keyed by board identifier, and a stored record is
 * applied to a board when it is added.
 */
namespace Dranefen.Showroom
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using SlimDX;
    using SlimDX.Windows;
    using SlimDX.Direct3D9;
    using App.Showroom.Inventory;
    using App.Showroom.Tweens;
    using Frame = Notifications.Frame;

    public sealed partial class BoardCollection : CollectionBase, IDisposable
    {
		/// <summary>
		/// How the focused board is shown: CameraToBoard moves the camera in front of the board's
		/// laid-out pose; BoardToCamera tweens the board in front of the current camera; with
		/// FollowsMouse the camera is left alone while a board is focused.
		/// </summary>
		public enum FocusTypes
        {
            CameraToBoard,
            BoardToCamera,
            FollowsMouse,
        }

        /// <summary>
        /// Chosen through the Formation setter; Grid and Shape have no engine of their own and
        /// reach the default branch, which uses the cylinder engine.
        /// </summary>
        public enum FormationTypes
        {
            Cylinder,
            Colosseum,
            VistaStyle,
            HorizontalWheel,
            VerticalWheel,
            Discs,
            Carousel,
            Grid,
            Shape,
        }

        /// <summary>
        /// Written after each board's record by SaveBoardsState to close it, so one flat array can
        /// hold records of different lengths.
        /// </summary>
        internal const string EndOfParametersMarker = "endofparameters";

        /// <summary>
        /// Not read in this file; kept for other code through DefaultBoardPositioning.
        /// </summary>
        private Board.PositioningTypes defaultBoardPositioning;
        private FormationTypes currentFormation;
        private ShowroomBase showroom;
        /// <summary>
        /// World matrix of the focused board at its latest laid-out pose, set in
        /// UpdateFocusedWorldMatrix and used by GetCameraPlacement to put the camera in front of
        /// that board.
        /// </summary>
        private Matrix worldMatrix;
        private Board focusedBoard;
        private FocusTypes focusType;
        private IBoardsLayoutEngine currentLayoutEngine;
        private CylinderLayoutEngine cylinderLayoutEngine;
        private ColosseumLayoutEngine colosseumLayoutEngine;
        private HorizontalWheelLayoutEngine horizontalWheelLayoutEngine;
        private VerticalWheelLayoutEngine verticalWheelLayoutEngine;
        private DiscsLayoutEngine discsLayoutEngine;
        private CarouselLayoutEngine carouselLayoutEngine;
        /// <summary>
        /// While true, Reposition returns at once, so no tweens are cleared and no layout is built.
        /// </summary>
        private bool suspendReposition;
        /// <summary>
        /// While true, LayoutBoards sets board poses directly and the camera moves without
        /// tweening.
        /// </summary>
        private bool suspendAnimation;
        internal bool layoutInitialized;
        private float boardWidth;
        private float boardHeight;
        private float boardDepth;
        public float HorizontalSpacing;
        public float VerticalSpacing;
        public int AnimationDuration;
        /// <summary>
        /// Saved states keyed by board identifier, filled by LoadBoardsState, applied in Add, and
        /// written back by SaveBoardsState for identifiers that have no live board.
        /// </summary>
        private Dictionary<string, List<string>> uncleanBoardStates;
        
        public Board this[int index]
        {
            // The as cast returns null if the slot holds something other than a Board.
            get { return List[index] as Board; }
            set { List[index] = value; }
        }

        public CylinderLayoutEngine CylinderLayoutEngine
        {
            get { return cylinderLayoutEngine; }
        }

        public ColosseumLayoutEngine ColosseumLayoutEngine
        {
            get { return colosseumLayoutEngine; }
        }

        public HorizontalWheelLayoutEngine HorizontalWheelLayoutEngine
        {
            get { return horizontalWheelLayoutEngine; }
        }

        public VerticalWheelLayoutEngine VerticalWheelLayoutEngine
        {
            get { return verticalWheelLayoutEngine; }
        }

        public DiscsLayoutEngine DiscsLayoutEngine
        {
            get { return discsLayoutEngine; }
        }

        public CarouselLayoutEngine CarouselLayoutEngine
        {
            get { return carouselLayoutEngine; }
        }

        public ShowroomBase Showroom
        {
            get { return showroom; }
        }

        public Device Device
        {
            get { return (Device)this.Showroom.Device; }    
        }

        internal ItemRegistry Scene
        {
            // The registry is the last item in the showroom's scene; its version is used as the
            // start frame index of new tweens.
            get { return (ItemRegistry)this.Showroom.Scene.LastItem(); }
        }

        public Board FocusedBoard
        {
            get { return focusedBoard; }
        }

        public IBoardsLayoutEngine CurrentLayoutEngine
        {
            get 
			{
				if (currentLayoutEngine == null)
				{
					Formation = FormationTypes.Cylinder;
				}

				return currentLayoutEngine; 
			}
        }

        public float BoardHeight
        {
            get { return boardHeight; }
            set { boardHeight = value; }
        }

        public float BoardWidth
        {
            get { return boardWidth; }
            set { boardWidth = value; }
        }

        public float BoardDepth
        {
            get { return boardDepth; }
            set { boardDepth = value; }
        }

        public Board.PositioningTypes DefaultBoardPositioning
        {
            get { return defaultBoardPositioning; }
            set { defaultBoardPositioning = value; }
        }

        public Vector3 CameraPositionOffset
        {
            // Each engine holds its own offset, so this reads and writes only the active
            // formation's value; GetCameraPlacement adds it to the engine's camera position.
            get { return CurrentLayoutEngine.CameraOffset; }
           set { CurrentLayoutEngine.CameraOffset = value; }
        }

        public FocusTypes FocusType
        {
            get { return focusType; }
            set
            {
                // Only a real change triggers a new layout, so setting the same value twice costs
                // nothing.
                if (focusType != value)
                {
                    focusType = value;
                    Reposition();
                }
            }
        }

        public bool Focused
        {
            get { return focusedBoard != null; }
        }

        public FormationTypes Formation
        {
            get { return currentFormation; }
            set
            {
                // Assigning the current formation again does nothing: no layout and no
                // OnFormationChanged.
                if (currentFormation != value)
                {
                    currentFormation = value;

                    switch (value)
                    {
                        case FormationTypes.Discs:
                            currentLayoutEngine = discsLayoutEngine;
                            break;
                        case FormationTypes.Colosseum:
                            currentLayoutEngine = colosseumLayoutEngine;
                            break;
                        case FormationTypes.Carousel:
                            currentLayoutEngine = carouselLayoutEngine;
                            break;
                        case FormationTypes.VistaStyle:
                            break;
                        case FormationTypes.Cylinder:
                            currentLayoutEngine = cylinderLayoutEngine;
                            break;
                        case FormationTypes.HorizontalWheel:
                            currentLayoutEngine = horizontalWheelLayoutEngine;
                            break;
                        case FormationTypes.VerticalWheel:
                            currentLayoutEngine = verticalWheelLayoutEngine;
                            break;
                        // Grid and Shape land here and use the cylinder engine.
                        default:
                            currentLayoutEngine = cylinderLayoutEngine;
                            break;
                    }
                    
                    // Focus repositions by default, so repositioning is held back here and done
                    // once by ResumeReposition(true) after the new engine and any focus rotation
                    // are in place.
                    SuspendReposition();

                    // Re-focusing lets a circular engine rotate the board order so the focused
                    // board is at index 0 again.
                    if (FocusedBoard != null)
                    {
                        Focus(FocusedBoard);
                    }
                    
                    ResumeReposition(true);

                    if (this.Showroom != null)
                    {
                        this.Showroom.OnFormationChanged(this.Showroom, EventArgs.Empty);
                    }
                }
            }
        }

        public void SuspendReposition()
        {
            suspendReposition = true;
        }

        public void ResumeReposition()
        {
            ResumeReposition(false);
        }

        /// <summary>
        /// Clears the suspension first, so the Reposition below is not skipped.
        /// </summary>
        public void ResumeReposition(bool reposition)
        {
            suspendReposition = false;

            if(reposition)
                Reposition();
        }

        public void SuspendAnimation()
        {
            suspendAnimation = true;
        }

        public void ResumeAnimation()
        {
            suspendAnimation = false;
        }

        /// <summary>
        /// A board whose identifier has a stored state gets that state before it is added. It
        /// enters at the engine's new-board pose and is then animated by Reposition into its place
        /// in the formation.
        /// </summary>
        public void Add(Board board)
        {
            if (board.Identifier != null)
            {
                String identifier = board.Identifier.ToString();

                if (uncleanBoardStates.ContainsKey(identifier))
                {
                    board.SetState(uncleanBoardStates[identifier]);
                }
            }
			
            // List, scene and engine state change together under the showroom's data lock.
            lock (this.Showroom.dataContext)
            {
                List.Add(board);  

                this.Scene.Items.Add(board);

                // Engine parameters are refreshed after the list grows, so the new-board pose is
                // computed for the new count; the Before and After calls bracket the getters as in
                // LayoutBoards.
                CurrentLayoutEngine.UpdateEngineParams();
                CurrentLayoutEngine.BeforeCurrentBoard();

                board.Position = CurrentLayoutEngine.GetNewBoardPosition();
                board.Rotation = CurrentLayoutEngine.GetNewBoardRotation();
                board.Scale = CurrentLayoutEngine.GetNewBoardScale();
                board.Alpha = CurrentLayoutEngine.GetNewBoardAlpha();
                
                CurrentLayoutEngine.AfterCurrentBoard();
            }

            // New boards start at thumbnail level 0.
            board.SetThumbnailsLevel(0);

            Reposition();

            this.Showroom.OnBoardAdded(this, new BoardEventArgs(board));
            this.Showroom.UpdateScene();
        }

        public int IndexOf(Board board)
        {
            return List.IndexOf(board);
        }

        public bool Contains(Board board)
        {
            if (List.IndexOf(board) == -1)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Before a new layout, each frame in the scene layout has every item that matches a board
        /// in this collection removed, so older board tweens do not compete with the new ones. Runs
        /// under the data lock.
        /// </summary>
        public void ClearBoardsAnimations()
        {
            Frame frame = null;
            Board board = null;
            int boardIndex = 0;

            lock (this.Showroom.dataContext)
            {
                while (true)
                {
                    if (boardIndex >= this.Count)
                    {
                        break;
                    }

                    board = this[boardIndex];

                    for (int i = 0; i < this.Scene.Layout.Count; i++)
                    {
                        frame = this.Scene.Layout.Item(i);

                        if (frame != null)
                        {
                            frame.RemoveMatchingItems(board);
                        }
                    }

                    boardIndex++;
                }
            }
        }

        /// <summary>
        /// True resets only the active engine's camera offset; false resets all six engines. Either
        /// way the focus is cleared, and UnFocus then repositions.
        /// </summary>
        public void ResetFormationCameraOffset(bool currentFormation)
        {
            if (currentFormation)
            {
                ResetFormationCameraOffset(this.CurrentLayoutEngine);
            }
            else
            {
                this.ResetFormationCameraOffset(this.colosseumLayoutEngine);
                this.ResetFormationCameraOffset(this.cylinderLayoutEngine);
                this.ResetFormationCameraOffset(this.horizontalWheelLayoutEngine);
                this.ResetFormationCameraOffset(this.verticalWheelLayoutEngine);
                this.ResetFormationCameraOffset(this.discsLayoutEngine);
                this.ResetFormationCameraOffset(this.carouselLayoutEngine);
            }

            this.UnFocus();
        }

        private void ResetFormationCameraOffset(IBoardsLayoutEngine engine)
        {
            // default(Vector3) is (0, 0, 0), so the engine's camera position is used unshifted.
            engine.CameraOffset = default(Vector3);
        }
        
        public void Focus(Board board)
        {
            Focus(board, true);
        }

        /// <summary>
        /// With one board or none, nothing changes and no focus event is raised. On a circular
        /// engine the boards are first rotated so the focused board ends near index 0, taking the
        /// shorter way round: with six boards, index 4 (at least 6 / 2) gives RotateFormation(2),
        /// and index 1 gives RotateFormation(-1).
        /// </summary>
        public void Focus(Board board, bool reposition)
        {
            if (this.Count <= 1)
            {
                return;
            }

            if (CurrentLayoutEngine.Circular && board.Index != 0)
            {
                if (board.Index >= this.Count / 2)
                {
                    RotateFormation(this.Count - board.Index, false);
                }
                else
                {
                    RotateFormation(-(board.Index), false);
                }
            }

            // RotateFormation has already moved the focus through ShiftFocus; this assignment sets
            // it to the requested board.
            focusedBoard = board;
            
            if (reposition)
            {
                Reposition();
            }

            this.Showroom.OnFocusChanged(this, new BoardEventArgs(FocusedBoard));
        }

        public void UnFocus()
        {
            // The focus event is raised with a null board before the layout is rebuilt.
            focusedBoard = null;

            this.Showroom.OnFocusChanged(this, new BoardEventArgs(FocusedBoard));

            Reposition();
        }

        public void SwitchBoards(Board board1, Board board2)
        {
            SwitchBoards(board1, board2, true);
        }

        /// <summary>
        /// Relies on each board's Index matching its position in the list, and keeps that true by
        /// writing the swapped indices back. For boards at 1 and 3, slot 1 gets the board from 3
        /// with Index 1, and slot 3 gets the old slot-1 board with Index 3.
        /// </summary>
        public void SwitchBoards(Board board1, Board board2, bool reposition)
        {
            int board1Index = board1.Index;
            int board2Index = board2.Index;

            Board board3 = this[board1Index];

            this[board1Index] = this[board2Index];
            this[board1Index].Index = board1Index;
            this[board2Index] = board3;
            this[board2Index].Index = board2Index;

            if (reposition)
            {
                Reposition();
            }
        }

        public void Reposition()
        {
            Reposition(AnimationDuration);
        }

        /// <summary>
        /// The interval is the number of frames between the start and end keyframes of the new
        /// tweens.
        /// </summary>
        public void Reposition(int animationInterval)
        {
            if (suspendReposition)
            {
                return;
            }

            ClearBoardsAnimations();

            LayoutBoards(this.CurrentLayoutEngine, animationInterval);

            if (this.Showroom != null)
            {
                this.Showroom.OnFormationRepositioned(this, EventArgs.Empty);
            }
        }

        public void RepositionCamera()
        {
            // Animates unless animation is suspended.
            RepositionCamera(!this.suspendAnimation);
        }
        
        public void RepositionCamera(bool animate)
        {
            Vector3 position, target, upVector;

            // While focused with BoardToCamera or FollowsMouse the camera is not moved at all.
            if (this.FocusedBoard != null && this.FocusType != FocusTypes.CameraToBoard)
            {
                return;
            }

            // The animated path queues a start frame at the scene version and an end frame
            // AnimationDuration frames later; the immediate path sets the camera and refreshes the
            // scene.
            if (animate)
            {
                int frameIndex = this.Scene.version;
                Frame firstFrame = new Frame(frameIndex);
                Frame secondFrame = new Frame(frameIndex + this.AnimationDuration);

                this.AddCameraSteps(ref firstFrame, ref secondFrame);

                this.Scene.Layout.InsertSorted(firstFrame);
                this.Scene.Layout.InsertSorted(secondFrame);
            }
            else
            {
                this.GetCameraPlacement(out position, out target, out upVector);

                Camera camera = this.Scene.Cameras.CurrentCamera;

                camera.Position = position;
                camera.Target = target;
                camera.Up = upVector;
                this.Showroom.UpdateScene();
            }
        }

        public void RotateFormation(int rotation)
        {
            RotateFormation(rotation, true);
        }

        /// <summary>
        /// Zero does nothing, not even a focus event. The focus is shifted first. On a circular
        /// engine the boards are then reordered by pairwise swaps and OnFormationRotated is raised;
        /// on other engines only the focus moves.
        /// </summary>
        public void RotateFormation(int rotation, bool reposition)
        {
            if (rotation == 0)
            {
                return;
            }

            ShiftFocus(rotation);

            if (CurrentLayoutEngine.Circular)
            {
                int target;

                // For a negative rotation, target starts at Count + rotation and wraps past the
                // end: with five boards and rotation -2 the swaps are 0 with 3, 1 with 4, then 2
                // with 0.
                if (rotation < 0)
                {
                    target = this.Count + rotation;

                    for (int index = 0; index < this.Count + rotation; index++)
                    {
                        if (target > this.Count - 1)
                        {
                            target -= this.Count;
                        }

                        SwitchBoards(this[index], this[target], false);
                        target++;
                    }
                }
                else
                {
                    // For a positive rotation, index counts down from Count - rotation to 1 while
                    // target counts down from 0 and wraps to the end: with five boards and
                    // rotation 2 the swaps are 3 with 0, 2 with 4, then 1 with 3.
                    target = 0;

                    for (int index = this.Count - rotation; index > 0; index--)
                    {
                        if (target < 0)
                        {
                            target += this.Count;
                        }

                        SwitchBoards(this[index], this[target], false);
                        target--;
                    }
                }

                this.Showroom.OnFormationRotated(this, EventArgs.Empty);
            }

            if(reposition)
            {
                Reposition();
            }
        }

        /// <summary>
        /// Moves the focus opposite to the rotation. On a circular engine an index past either end
        /// is clamped to the other end rather than taken modulo Count: with five boards, focus 1
        /// and offset 3, index -2 becomes 4. On other engines an out-of-range index leaves the
        /// focus unchanged. An empty collection clears the focus. The focus event is raised in
        /// every case.
        /// </summary>
        private void ShiftFocus(int offset)
        {
            int index = 0;

            if (this.Count > 0)
            {
                if (FocusedBoard != null)
                {
                    index = FocusedBoard.Index;
                    index -= offset;

                    if (CurrentLayoutEngine.Circular)
                    {
                        if (index > this.Count - 1)
                        {
                            index = 0;
                        }
                        else if (index < 0)
                        {
                            index = this.Count - 1;
                        }
                    }

                    if (index < this.Count && index >= 0)
                    {
                        this.focusedBoard = this[index];
                    }
                }
            }
            else
            {
                this.focusedBoard = null;
            }

            this.Showroom.OnFocusChanged(this, new BoardEventArgs(FocusedBoard));
        }

        public int GetTotalThumbnailsCount()
        {
            int thumbnailsCount = 0;

            // Sums the thumbnail counts of all boards; 0 for an empty collection.
            foreach (Board board in this)
            {
                thumbnailsCount += board.Thumbnails.Count;
            }

            return thumbnailsCount;
        }

        public void SelectAll()
        {
            foreach (Board board in this)
            {
                board.Thumbnails.SelectAll();
            }
        }

        public void ClearSelection()
        {
            ClearThumbnailsSelection();
            ClearBoardsSelection();
        }

        public void ClearThumbnailsSelection()
        {
            // With nothing selected it returns without raising the selection event or updating the
            // scene.
            if (showroom.SelectedThumbnails.Count == 0)
            {
                return;
            }

            foreach (Thumbnail thumbnail in showroom.SelectedThumbnails)
            {
                thumbnail.Selected = false;
            }

            showroom.SelectedThumbnails.Clear();
            this.Showroom.OnThumbnailsSelectionChanged(this, EventArgs.Empty);

			this.Showroom.UpdateScene();
        }

        public void ClearBoardsSelection()
        {
            // Unlike the thumbnail version, this always raises the selection event and updates the
            // scene, even when no board was selected.
            foreach (Board board in this.Showroom.SelectedBoards)
            {
                board.Selected = false;
            }

            this.Showroom.SelectedBoards.Clear();
            
            this.Showroom.OnBoardsSelectionChanged(this, EventArgs.Empty);
			this.Showroom.UpdateScene();
        }

        public void ClearSelectedBoards()
        {
            int count;

            // The count is read once before the loop, and each pass removes whatever board is
            // first in the selection list at that moment.
            count = this.Showroom.SelectedBoards.Count;

            for (int i = 0; i < count; i++)
            {
                Remove(this.Showroom.SelectedBoards[0]);
            }
        }

        public void SetCameraOffsets(Vector3 cylinderCameraPositionOffest, Vector3 colosseumCameraPositionOffest, Vector3 horizontalWheelCameraPositionOffest, Vector3 verticalWheelCameraPositionOffest, Vector3 discsCameraPositionOffest, Vector3 carouselCameraPositionOffest)
        {
            discsLayoutEngine.CameraOffset = discsCameraPositionOffest;
            colosseumLayoutEngine.CameraOffset = colosseumCameraPositionOffest;
            cylinderLayoutEngine.CameraOffset = cylinderCameraPositionOffest;
            horizontalWheelLayoutEngine.CameraOffset = horizontalWheelCameraPositionOffest;
            verticalWheelLayoutEngine.CameraOffset = verticalWheelCameraPositionOffest;
            carouselLayoutEngine.CameraOffset = carouselCameraPositionOffest;
        }

        public void GetCameraOffsets(out Vector3 cylinderCameraPositionOffest, out Vector3 colosseumCameraPositionOffest, out Vector3 horizontalWheelCameraPositionOffest, out Vector3 verticalWheelCameraPositionOffest, out Vector3 discsCameraPositionOffest, out Vector3 carouselCameraPositionOffest)
        {
            cylinderCameraPositionOffest = cylinderLayoutEngine.CameraOffset;
            discsCameraPositionOffest = this.discsLayoutEngine.CameraOffset;
            colosseumCameraPositionOffest = this.colosseumLayoutEngine.CameraOffset;
            horizontalWheelCameraPositionOffest = horizontalWheelLayoutEngine.CameraOffset;
            verticalWheelCameraPositionOffest = this.verticalWheelLayoutEngine.CameraOffset;
            carouselCameraPositionOffest = this.carouselLayoutEngine.CameraOffset;
        }

        /// <summary>
        /// Runs when the collection is cleared: under the data lock it removes the first board once
        /// per board, drops the focus and thumbnail selection, clears the scene items and the
        /// showroom's file list, and raises OnBoardCleared after the lock is released.
        /// </summary>
        protected override void OnClear()
        {
            lock (this.Showroom.dataContext)
            {
                int count = this.Count;

                for (int i = 0; i < count; i++)
                {
                    Remove(this[0]);
                }

                this.focusedBoard = null;
                this.Showroom.SelectedThumbnails.Clear();

                this.Scene.ClearItems();
                base.OnClear();
                this.Reposition();

                this.Showroom.FileList.Clear();
            }

            this.Showroom.OnBoardCleared(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each engine gets this collection and starts with the cylinder engine active.
        /// </summary>
        private void CreateLayoutEngines()
        {
            this.cylinderLayoutEngine = new CylinderLayoutEngine(this);
            this.colosseumLayoutEngine = new ColosseumLayoutEngine(this);
            this.horizontalWheelLayoutEngine = new HorizontalWheelLayoutEngine(this);
            this.verticalWheelLayoutEngine = new VerticalWheelLayoutEngine(this);
            this.discsLayoutEngine = new DiscsLayoutEngine(this);
            this.carouselLayoutEngine = new CarouselLayoutEngine(this);
            currentLayoutEngine = cylinderLayoutEngine;
        }

        /// <summary>
        /// Tweens the focused board straight in front of the current camera. gap is the distance at
        /// which a board width plus spacing fills the field of view: with width 4, spacing 2 and a
        /// 90-degree field of view, gap is 6 * 0.5 / tan(45°) = 3, so the board goes to z = 6 at
        /// the camera's x and y, and the camera to z = 9 looking at it.
        /// </summary>
        private void AddFocusedBoardSteps(ref Frame firstFrame, ref Frame secondFrame)
        {
            Camera camera = this.Scene.Cameras.CurrentCamera;

            float gap = (this.BoardWidth + this.HorizontalSpacing) * 0.5f / (float)Math.Tan(camera.Fov / 2f);

            Vector3 cameraPosition = camera.Position;
            Vector3 target = new Vector3(cameraPosition.X, cameraPosition.Y, 0f + gap * 2f);
            Vector3 position = new Vector3(target.X, target.Y, target.Z + gap);

            TweenStep boardStep = new TweenStep(FocusedBoard, new TweenStep.Keyframe(target, default(Vector3), 255));
            TweenStep cameraPositionStep = new TweenStep(camera.PositionItem, new TweenStep.Keyframe(position, default(Vector3), 0));
            TweenStep cameraTargetStep = new TweenStep(camera.TargetItem, new TweenStep.Keyframe(target, default(Vector3), 0));

            // Each start-frame step records the item's current pose and links to its end-frame
            // step, which holds the destination.
            firstFrame.Items.Add(new TweenStep(FocusedBoard, new TweenStep.Keyframe(FocusedBoard.Position, FocusedBoard.Rotation, FocusedBoard.Alpha), boardStep));
            firstFrame.Items.Add(new TweenStep(camera.PositionItem, new TweenStep.Keyframe(camera.PositionItem.Position, camera.PositionItem.Rotation), cameraPositionStep));
            firstFrame.Items.Add(new TweenStep(camera.TargetItem, new TweenStep.Keyframe(camera.TargetItem.Position, camera.TargetItem.Rotation), cameraTargetStep));

            secondFrame.Items.Add(boardStep);
            secondFrame.Items.Add(cameraPositionStep);
            secondFrame.Items.Add(cameraTargetStep);
        }

        /// <summary>
        /// Adds start and end camera steps for position, target and up vector, taken from
        /// GetCameraPlacement; skipped while focused with BoardToCamera or FollowsMouse, as in
        /// RepositionCamera.
        /// </summary>
        private void AddCameraSteps(ref Frame firstFrame, ref Frame secondFrame)
        {
            if (this.Focused && this.FocusType != FocusTypes.CameraToBoard)
            {
                return;
            }

            Camera camera = this.Scene.Cameras.CurrentCamera;
            
            Vector3 position, target, upVector;

            this.GetCameraPlacement(out position, out target, out upVector);

            TweenStep cameraPositionStep = new TweenStep(camera.PositionItem, new TweenStep.Keyframe(position, default(Vector3)));
            TweenStep cameraTargetStep = new TweenStep(camera.TargetItem, new TweenStep.Keyframe(target, default(Vector3)));
            TweenStep cameraUpStep = new TweenStep(camera.UpItem, new TweenStep.Keyframe(upVector, default(Vector3)));

            firstFrame.Items.Add(new TweenStep(camera.PositionItem, new TweenStep.Keyframe(camera.PositionItem.Position, camera.PositionItem.Rotation), cameraPositionStep));
            firstFrame.Items.Add(new TweenStep(camera.TargetItem, new TweenStep.Keyframe(camera.TargetItem.Position, camera.TargetItem.Rotation), cameraTargetStep));
            firstFrame.Items.Add(new TweenStep(camera.UpItem, new TweenStep.Keyframe(camera.UpItem.Position, camera.UpItem.Rotation), cameraUpStep));

            secondFrame.Items.Add(cameraPositionStep);
            secondFrame.Items.Add(cameraTargetStep);
            secondFrame.Items.Add(cameraUpStep);
        }

        private void LayoutBoards(IBoardsLayoutEngine layoutEngine)
        {
            LayoutBoards(layoutEngine, this.AnimationDuration);
        }

        /// <summary>
        /// Asks the engine for each board's pose in index order and either applies it at once or
        /// queues a tween from the current pose to it. The camera is handled after the loop, so it
        /// uses the focused board's new world matrix. Nothing happens for an empty collection or
        /// when the engine, after its parameters are refreshed, reports it cannot lay out.
        /// </summary>
        private void LayoutBoards(IBoardsLayoutEngine layoutEngine, int animationInterval)
        {
            if(this.Count  == 0)
            {
                return;
            }

            layoutEngine.UpdateEngineParams();

            if (!layoutEngine.CanLayout)
            {
                return;
            }
            
            // Start and end frames are keyed from the scene version; the end lies
            // animationInterval frames later.
            int frameIndex = this.Scene.version;
            Frame firstFrame = new Frame(frameIndex);
            Frame secondFrame = new Frame(frameIndex + animationInterval);
            Vector3 position;
            Vector3 rotation;
            Vector3 scale;
            short alpha;

            for (int index = 0; index < this.Count; index++)
            {
                Board board = this[index];

                // With BoardToCamera the focused board skips the engine and is tweened in front of
                // the camera instead.
                if (FocusType == FocusTypes.BoardToCamera && board == FocusedBoard)
                {
                    this.AddFocusedBoardSteps(ref firstFrame, ref secondFrame);
                    continue;
                }

                // The Before and After calls bracket the getters for each board; the engine may
                // keep state across this sequence.
                layoutEngine.BeforeCurrentBoard();

                position = layoutEngine.GetBoardPosition(index);
                rotation = layoutEngine.GetBoardRotation(index);
                scale = layoutEngine.GetBoardScale(index);
                alpha = layoutEngine.GetBoardAlpha(index);

                layoutEngine.AfterCurrentBoard();

                // Records the focused board's pose for GetCameraPlacement.
                UpdateFocusedWorldMatrix(index, position, rotation);

                if (suspendAnimation)
                {
                    board.Position = position;
                    board.Rotation = rotation;
                    board.Scale = scale;
                    board.Alpha = alpha;
                    board.SetWorldMatrix();
                }
                else
                {
                    // The end-frame step holds the engine's pose; the start-frame step captures
                    // the board's current pose and links to it.
                    TweenStep boardStep = new TweenStep(this[index], new TweenStep.Keyframe(position, rotation, scale, alpha));

                    firstFrame.Items.Add(new TweenStep(board, new TweenStep.Keyframe(board.Position, board.Rotation, board.Scale, board.Alpha), boardStep));
                    secondFrame.Items.Add(boardStep);
                }
            }

            if (suspendAnimation)
            {
                // Animation is suspended here, so this moves the camera without tweening.
                this.RepositionCamera();
            }
            else
            {
                this.AddCameraSteps(ref firstFrame, ref secondFrame);

                this.Scene.Layout.InsertSorted(firstFrame);
                this.Scene.Layout.InsertSorted(secondFrame);
            }

            this.Showroom.UpdateScene();
        }

        /// <summary>
        /// When a board is focused with CameraToBoard, the camera sits on the board's local z axis
        /// at distance gap and looks at the board's origin. Otherwise the engine's camera placement
        /// plus the formation's camera offset is used.
        /// </summary>
        private void GetCameraPlacement(out Vector3 position, out Vector3 target, out Vector3 upVector)
        {
            float gap = 0;

            position = default(Vector3);
            target = default(Vector3);
            // Position and target stay at zero when focused with another focus type; callers
            // return before using them in that case.
            upVector = new Vector3(0, 1, 0);

            if(this.Focused)
            {
                if (this.FocusType == FocusTypes.CameraToBoard)
                {
                    // With spacing 1 and a 90-degree field of view, gap is 6 / tan(45°) = 6.
                    gap = (5 + HorizontalSpacing) / (float)Math.Tan(this.Scene.Cameras.CurrentCamera.Fov * 0.5f);

                    // In a portrait window the distance grows by height over width, so a 400 by
                    // 800 window turns gap 6 into 12.
                    if (Showroom.Height > Showroom.Width)
                    {
                        gap *= (float)Showroom.Height / Showroom.Width;
                    }

                    // The translation is applied before the board's world matrix, so the point (0,
                    // 0, gap) in the board's own space is carried to world space with the board.
                    Vector4 tempPositionV = Vector3.Transform(default(Vector3), Matrix.Translation(0, 0, gap) * worldMatrix);
                    Vector4 tempTargetV = Vector3.Transform(default(Vector3), worldMatrix);
                    
                    position = new Vector3(tempPositionV.X, tempPositionV.Y, tempPositionV.Z);
                    target = new Vector3(tempTargetV.X, tempTargetV.Y, tempTargetV.Z);
                }

                return;
            }

            position = this.CurrentLayoutEngine.GetCameraPosition();
            target = this.CurrentLayoutEngine.GetCameraTarget();
            upVector = this.CurrentLayoutEngine.GetCameraUp();

            // Only z is scaled for portrait windows, before the offset is added; the offset itself
            // is not scaled.
            if(Showroom.Height > Showroom.Width)
            {
                position.Z *= (float)Showroom.Height / Showroom.Width;
            }

            position.X += CameraPositionOffset.X;
            position.Y += CameraPositionOffset.Y;
            position.Z += CameraPositionOffset.Z;
        }
        
        /// <summary>
        /// Only the focused board's matrix is kept; the other boards leave worldMatrix unchanged.
        /// </summary>
        private void UpdateFocusedWorldMatrix(int index, Vector3 position, Vector3 rotation)
        {
            if(Focused && FocusedBoard.Equals(this[index]))
            {
                worldMatrix = this[index].GetWorldMatrix(position, rotation);
            }
        }

        /// <summary>
        /// Disposes each board in list order.
        /// </summary>
        public void Dispose()
        {
            int count = this.Count;

            for (int index = 0; index < count; index++)
            {
                this[index].Dispose();
            }
        }

        /// <summary>
        /// Reads flat records of the form identifier, state items, terminator. A null array leaves
        /// the stored states as they are; any other array replaces them. Items after the last
        /// terminator are not stored, and for a repeated identifier the first record is kept.
        /// </summary>
        public void LoadBoardsState(string[] state)
        {
            string boardIdentifier = string.Empty;
            bool expectingIdentifier = true;
            List<string> boardState = new List<string>();

            if (state != null)
            {
                uncleanBoardStates.Clear();
                
                boardIdentifier = string.Empty;
                expectingIdentifier = true;
                boardState = new List<string>();

                foreach (string stateItem in state)
                {
                    // The first item of each record is always taken as the identifier, even if it
                    // matches the terminator.
                    if (expectingIdentifier)
                    {
                        boardIdentifier = stateItem;
                        expectingIdentifier = false;
                    }
                    else if (stateItem == StringDecoder.DecodeBase64("ZQBuAGQAbwBmAHAAYQByAGEAbQBlAHQAZQByAHMA"))
                    {
                        if (!uncleanBoardStates.ContainsKey(boardIdentifier))
                        {
                            uncleanBoardStates.Add(boardIdentifier, boardState);
                        }

                        boardState = new List<string>();
                        expectingIdentifier = true;
                    }
                    else
                    {
                        // Any other item is added to the current record's state list.
                        boardState.Add(stateItem);
                        expectingIdentifier = false;
                    }
                }
            }
        }

        /// <summary>
        /// Writes each live board that has an identifier and a non-null state as identifier, state
        /// items, marker, then adds stored states whose identifiers no live board wrote. A board
        /// "a" with state x, y and a stored "b" with z gives a, x, y, marker, b, z, marker.
        /// </summary>
        public string[] SaveBoardsState()
        {
            List<string> savedBoardStates = new List<string>();
            List<string> uncleanBoardIdentifiers = new List<string>();

            foreach (Board board in this)
            {
                if (board.Identifier != null)
                {
                    List<string> boardState = board.GetState();

                    if (boardState != null)
                    {
                        String boardIdentifier = board.Identifier.ToString();

                        savedBoardStates.Add(boardIdentifier);
                        uncleanBoardIdentifiers.Add(boardIdentifier);

                        foreach (string state in boardState)
                        {
                            savedBoardStates.Add(state);
                        }

                        savedBoardStates.Add(EndOfParametersMarker);
                    }
                }
            }

            // A stored state is written only when no live board already wrote the same identifier,
            // so a live board's current state takes precedence.
            foreach (KeyValuePair<string, List<string>> uncleanBoardState in uncleanBoardStates)
            {
                if (!uncleanBoardIdentifiers.Contains(uncleanBoardState.Key))
                {
                    savedBoardStates.Add(uncleanBoardState.Key);

                    if (uncleanBoardState.Value != null)
                    {
                        foreach (string state in uncleanBoardState.Value)
                        {
                            savedBoardStates.Add(state);
                        }
                    }

                    savedBoardStates.Add(EndOfParametersMarker);
                }
            }

            // Copies the list into an array of the same length.
            string[] savedBoardStatesArray = new string[savedBoardStates.Count];

            savedBoardStates.CopyTo(savedBoardStatesArray);

            return savedBoardStatesArray;
        }

        /// <summary>
        /// Asks the showroom about each stored identifier through OnBoardStateCleaning and drops
        /// the ones the handler marks for removal.
        /// </summary>
        public void CleanBoardsState()
        {
            String[] boardIdentifiers;
            string boardIdentifier;
            int index;

            // The keys are copied first because removing entries from a Dictionary while
            // enumerating its key collection throws.
            boardIdentifiers = new String[this.uncleanBoardStates.Keys.Count];

            this.uncleanBoardStates.Keys.CopyTo(boardIdentifiers, 0);

            index = 0;

            while (index < boardIdentifiers.Length)
            {
                boardIdentifier = boardIdentifiers[index];

                BoardStateEventArgs boardStateEventArgs = new BoardStateEventArgs(boardIdentifier);
                
                this.Showroom.OnBoardStateCleaning(this, boardStateEventArgs);

                // Without Remove being set, the stored state stays.
                if (boardStateEventArgs.Remove)
                {
                    uncleanBoardStates.Remove(boardStateEventArgs.Identifier);
                }

                index++;
            }
        }

        /// <summary>
        /// Drops the stored state for a board's identifier; a null board, a null identifier or an
        /// identifier with no stored state does nothing.
        /// </summary>
        public void RemoveBoardState(Board board)
        {
            String identifier = null;

            if (board != null)
            {
                if (board.Identifier != null)
                {
                    identifier = board.Identifier.ToString();

                    if (uncleanBoardStates.ContainsKey(identifier))
                    {
                        uncleanBoardStates.Remove(identifier);
                    }
                }
            }
        }
    }
}
