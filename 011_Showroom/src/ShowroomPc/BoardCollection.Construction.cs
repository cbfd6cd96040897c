namespace Dranefen.Showroom
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The boards of a showroom: construction and removal of a board.
    /// </summary>
    public sealed partial class BoardCollection : CollectionBase, IDisposable
    {
        public BoardCollection(ShowroomBase showroom)
        {
            this.showroom = showroom;
            this.uncleanBoardStates = new Dictionary<string, List<string>>();
            this.boardWidth = 10f;
            this.boardHeight = 10f;
            this.boardDepth = 0.2f;
            this.HorizontalSpacing = 1f;
            this.VerticalSpacing = 1f;
            this.AnimationDuration = 25;

            CreateLayoutEngines();
        }

        /// <summary>
        /// Removes a board with its thumbnails from the showroom; the others close up.
        /// </summary>
        public void Remove(Board board)
        {
            lock (this.Showroom.dataContext)
            {
                if (!Contains(board))
                {
                    return;
                }

                if (this.focusedBoard == board)
                {
                    this.focusedBoard = null;
                }

                if (this.Showroom.SelectedBoards.IsBoardInList(ref board))
                {
                    this.Showroom.SelectedBoards.Remove(ref board);
                }

                for (int i = 0; i < board.Thumbnails.Count; i++)
                {
                    Thumbnail thumbnail = board.Thumbnails[i];

                    if (this.Showroom.SelectedThumbnails.IsThumbnailInList(ref thumbnail))
                    {
                        this.Showroom.SelectedThumbnails.Remove(ref thumbnail);
                    }

                    this.Showroom.FileList.Remove(thumbnail.Info.FullName);
                    this.Scene.Items.Remove(thumbnail);
                }

                List.Remove(board);
                this.Scene.Items.Remove(board);
            }

            Reposition();

            this.Showroom.OnBoardRemoved(this, new BoardEventArgs(board));
            this.Showroom.UpdateScene();
        }
    }
}
