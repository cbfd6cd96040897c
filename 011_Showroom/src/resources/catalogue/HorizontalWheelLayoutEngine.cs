namespace Dranefen.Showroom {
    using System;
    using SlimDX;

    //=======================================================================================
    public sealed class HorizontalWheelLayoutEngine : IBoardsLayoutEngine {

        //---------------------------------------------------------------------------------------
        private BoardCollection m_Boards;

        public HorizontalWheelLayoutEngine(BoardCollection boards) {
            this.m_Boards = boards;
        }
        private float m_AngleStep;
        private float m_Radius;
        private float m_Offset;
        private float m_LRadius;
        private float m_Distance;
        private float m_DistanceOffset;
        private Vector3 m_CameraOffset;


        //---------------------------------------------------------------------------------------
        public Vector3 CameraOffset {
            get {
                return this.m_CameraOffset;
            }
            set {
                if(value.X >= -10 && value.X <= 10)
                    this.m_CameraOffset.X = value.X;
                if(value.Y >= -20 && value.Y <= 20)
                    this.m_CameraOffset.Y = value.Y;
                if(value.Z >= -10 && value.Z <= 10)
                    this.m_CameraOffset.Z = value.Z;
            }
        }


        //---------------------------------------------------------------------------------------
        public bool Circular {
            get {
                return true;
            }
        }


        //---------------------------------------------------------------------------------------
        public bool CanLayout {
            get {
                if(this.m_Boards == null)
                    return false;
                if(this.m_Boards.Count < 3)
                    return false;

                return true;
            }
        }


        //---------------------------------------------------------------------------------------
        public BoardCollection Boards {
            get {
                return this.m_Boards;
            }
        }


        //---------------------------------------------------------------------------------------
        public void UpdateEngineParams() {
            if(!this.CanLayout)
                return;

            this.m_AngleStep = (float)((2.0f * Math.PI) / (float)this.m_Boards.Count);

            this.m_Radius = (float)((0.5f * (this.m_Boards.BoardWidth + this.m_Boards.HorizontalSpacing)) / Math.Tan(this.m_AngleStep * 0.5f));

            this.m_Offset = this.m_Boards.BoardHeight / 2;

            Camera camera = this.m_Boards.Scene.Cameras.CurrentCamera;

            if(this.m_Boards.Count < 5) {
                this.m_LRadius = (float)((10 + this.m_Boards.HorizontalSpacing) / (2.0 * Math.Sin(this.m_AngleStep * 0.5f)));
                this.m_DistanceOffset = (float)(this.m_LRadius / Math.Tan(this.m_AngleStep / 2));
                this.m_Distance = (float)(this.m_LRadius / Math.Tan(camera.Fov * 0.5f)) + this.m_DistanceOffset;
            }
            else {
                this.m_LRadius = (float)((10 + this.m_Boards.HorizontalSpacing) / (2.0 * Math.Sin(this.m_AngleStep * 0.5f)));
                this.m_Distance = (float)(this.m_LRadius / Math.Tan(camera.Fov * 0.5f));
            }
        }


        //---------------------------------------------------------------------------------------
        public void BeforeCurrentBoard() {

        }


        //---------------------------------------------------------------------------------------
        public void AfterCurrentBoard() {

        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetBoardPosition(int index) {
            return new Vector3(this.m_Radius * (float)Math.Cos(this.m_AngleStep * index - (float)(Math.PI / 2)),
                this.m_Offset, -this.m_Radius * (float)Math.Sin(this.m_AngleStep * index - (float)(Math.PI / 2)));
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetBoardRotation(int index) {
            return new Vector3(this.m_AngleStep * index, 0, 0);
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetBoardScale(int index) {
            return new Vector3(1, 1, 1);
        }


        //---------------------------------------------------------------------------------------
        public short GetBoardAlpha(int index) {
            return 255;
        }


        //---------------------------------------------------------------------------------------
        public int GetIndex(int index) {
            return index;
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetNewBoardPosition() {
            return new Vector3();
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetNewBoardRotation() {
            return new Vector3();
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetNewBoardScale() {
            return new Vector3(1f, 1f, 1f);
        }


        //---------------------------------------------------------------------------------------
        public short GetNewBoardAlpha() {
            return 0;
        }


        //---------------------------------------------------------------------------------------
        public Vector3 GetCameraPosition() {
            return new Vector3(0, this.m_Offset, this.m_Distance);
        }

        //---------------------------------------------------------------------------------------
        public Vector3 GetCameraTarget() {
            return new Vector3(0, this.m_Offset, 0);
        }

        //---------------------------------------------------------------------------------------
        public Vector3 GetCameraUp() {
            return new Vector3(0, 1, 0);
        }

        //---------------------------------------------------------------------------------------
        public ShowroomCommands GetCommandFromGesture(MouseGestures gesture, Item mouseDownItem) {
            return ShowroomCommands.Default;
        }
    }
}
