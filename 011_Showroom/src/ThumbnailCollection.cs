using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using System.Runtime.CompilerServices;

using App.Showroom.Inventory;

using Dranefen.General;
using Dranefen.General.Os;

namespace Dranefen.Showroom
{
	/// <summary>
	/// Specialized Collection for Thumbnails
	/// </summary>
	public sealed partial class ThumbnailCollection : 
		System.Collections.CollectionBase,
		IDisposable
	{
		private Board board;
		private bool repositionSuspended;
		private bool animationSuspended;
		internal bool removedFromFileList;

		/// <summary>
		/// Gets the parent board.
		/// </summary>
		/// <value>The board.</value>
		public Board Board
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return board;
			}
		}

		/// <summary>
		/// Gets the parent board collection.
		/// </summary>
		/// <value>The board collection.</value>
		public BoardCollection BoardCollection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return board.BoardCollection;
			}
		}

		/// <summary>
		/// Gets the showroom.
		/// </summary>
		/// <value>The showroom.</value>
		public ShowroomBase Showroom
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return board.Showroom;
			}
		}

        /// <summary>
        /// Gets or sets the `Thumbnail` at the specified index.
        /// </summary>
        public Thumbnail this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Thumbnail)List[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                List[index] = value;
            }
        }

		/// <summary>
		/// Gets the item registry of the parent board.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ItemRegistry GetBoardItems()
		{
			return (ItemRegistry)this.board.GetLayoutInfo();
		}

		/// <summary>
		/// Suspends the repositioning of the thumbnails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SuspendReposition()
		{
			this.repositionSuspended = true;
		}

		/// <summary>
		/// Resumes the repositioning of the thumbnails.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResumeReposition()
		{
			ResumeReposition(false);
		}
		/// <summary>
		/// Resumes the repositioning of the thumbnails.
		/// </summary>
		/// <param name="performReposition">if set to <c>true</c> performs a reposition command.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResumeReposition(bool performReposition)
		{
            this.repositionSuspended = false;
            if (performReposition)
			{
				Reposition();
			}
		}

		/// <summary>
		/// Indicates whether animation is suspended.
		/// </summary>
		public bool AnimationSuspended
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return animationSuspended;
			}
		}

		/// <summary>
		/// Suspends all animations.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SuspendAnimation()
		{
			animationSuspended = true;
		}
		/// <summary>
		/// Resumes all animations.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResumeAnimation()
		{
			animationSuspended = false;
		}

		#region Thumbnail Managment

        /// <summary>
        /// Adds the specified thumbnail.
        /// </summary>
        /// <param name="thumbnail">The thumbnail.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Thumbnail thumbnail)
		{
			Add(thumbnail, false, false);
		}
		/// <summary>
		/// Adds the specified thumbnail.
		/// </summary>
		/// <param name="thumbnail">The thumbnail.</param>
		/// <param name="index">The Index at which the thumbnail should be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Thumbnail thumbnail, int index)
		{
			Add(thumbnail, false, false, index, true);
		}

		/// <summary>
		/// Adds the specified thumbnail.
		/// </summary>
		/// <param name="thumbnail">The thumbnail.</param>
		/// <param name="loadTexture">if set to <c>true</c> the thumbnail texture loaded.</param>
		/// <param name="asyncTextureLoading">if set to <c>true</c> the thumbnail textures asynchronously loaded.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Thumbnail thumbnail, bool loadTexture, bool asyncTextureLoading)
		{
            Add(thumbnail, loadTexture, asyncTextureLoading, -1, true);
		}
		/// <summary>
		/// Adds the specified thumbnail.
		/// </summary>
		/// <param name="thumbnail">The thumbnail.</param>
		/// <param name="loadTexture">if set to <c>true</c> the thumbnail textures are loaded.</param>
		/// <param name="asyncTextureLoading">if set to <c>true</c> the thumbnail textures are asynchronously loaded.</param>
		/// <param name="index">The index at which the thumbnail should be added.</param>
		/// <param name="addToFileList">if set to <c>true</c> the linked file is added to the showrooms <see cref="FileList">file list</see></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(Thumbnail thumbnail, bool loadTexture, bool asyncTextureLoading, int index, bool addToFileList)
		{
            lock (Showroom.dataContext)
			{
				if (index == -1)
				{
					List.Add(thumbnail);
				}
				else
				{
					List.Insert(index, thumbnail);
				}
				GetBoardItems().Items.Add(thumbnail);

				if (loadTexture)
				{
					if (asyncTextureLoading)
					{
						thumbnail.LoadTextureAsync();
					}
					else
					{
						thumbnail.LoadTexture();
					}
				}

                if (!repositionSuspended)
                {
                    if (index == -1)
                        thumbnail.Reposition();
                    else
                        Reposition(index, Count);
                }

				if (addToFileList == false)
				{
					thumbnail.AddedToFileList = false;
				}
				else if (!this.Showroom.FileList.Contains(thumbnail.Info.FullName))
				{
					this.Showroom.FileList.Add(thumbnail.Info.FullName);
				}
			}

			Showroom.OnThumbnailsCountChanged(Showroom, new BoardEventArgs(Board));
		}

		#region Remove

		/// <summary>
		/// Removes the specified thumbnail.
		/// </summary>
		/// <param name="thumbnail">The thumbnail.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Remove(Thumbnail thumbnail)
		{
			lock (Showroom.dataContext)
			{
                this.List.Remove(thumbnail);

                GetBoardItems().Items.Remove(thumbnail);

                thumbnail.UnloadTexture();

                this.removedFromFileList = false;

                thumbnail.Deselect();

                this.removedFromFileList = true;

                this.Showroom.FileList.Remove(thumbnail.Info.FullName);
			}

		    Reposition();

			this.Showroom.OnThumbnailsCountChanged(this.Showroom, new BoardEventArgs(this.Board));
		}
		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RepositionWithoutAnimation()
        {
            SuspendAnimation();
            Reposition();
            ResumeAnimation();
        }
		/// <summary>
		/// Repositions this instance.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reposition()
		{
            Reposition(false, 0, Count);
        }

		/// <summary>
		/// Repositions the thumbnails of the collection.
		/// </summary>
		/// <param name="threeSteps">if set to <c>true</c> three step repositioning is used.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reposition(bool threeSteps)
		{
			Reposition(threeSteps, 0, Count);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reposition(int startIndex, int endIndex)
		{
            Reposition(false, startIndex, endIndex);
        }

		/// <summary>
		/// Returns the index of the thumbnail parameter in the collection.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(Thumbnail thumbnail)
		{
			return List.IndexOf(thumbnail);
		}

		/// <summary>
		/// Determines whether the collection contains the thumbnail.
		/// </summary>
		/// <param name="thumbnail">The thumbnail.</param>
		/// <returns>
		/// 	<c>true</c> if the thumbnail is contained in the collection; otherwise, <c>false</c>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(Thumbnail thumbnail)
		{
			return (List.IndexOf(thumbnail) != -1);
		}
		

		/// <summary>
		/// Selects the all thumbnails.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectAll()
		{
			foreach (Thumbnail thumbnail in this)
				thumbnail.Select();
			this.Showroom.UpdateScene();
		}
		/// <summary>
		/// Deselects all thumbnails
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSelection()
		{
			for (int i = 0; i < Count; i++)
				this[i].Deselect();
			this.Showroom.UpdateScene();
		}
		/// <summary>
		/// Determines whether the collection contains selected thumbnails.
		/// </summary>
		/// <returns>
		/// 	<c>true</c>, if the collection contains selected thumbnails; otherwise, <c>false</c>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsSelectedThumbnails()
		{
			bool result = false;

			foreach (Thumbnail thumbnail in this)
			{
				if (thumbnail.Selected)
				{
					result = true;
				}
			}

			return result;
		}
		/// <summary>
		/// Gets the selected thumbnails.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReferencedThumbnailCollection GetSelectedThumbnails()
		{
			ReferencedThumbnailCollection selectedThumbnails = new ReferencedThumbnailCollection();
			foreach (Thumbnail thumbnail in this)
			{
				if (thumbnail.Selected)
				{
					Thumbnail selectedThumbnail = thumbnail;
					selectedThumbnails.Add(ref selectedThumbnail);
				}
			}
			return selectedThumbnails;
		}

		/// <summary>
		/// Gets the paths of all thumbnails.
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Collections.Generic.List<string> GetPaths()
        {
            var paths = new System.Collections.Generic.List<string>(Count);

            for (int i = 0; i < Count; i++)
				paths.Add(this[i].Info.FullName);

            return paths;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFromFileList(string path, string searchPattern)
        {
            SuspendReposition();
            
            try
			{
                string[] files = System.IO.Directory.GetFiles(path, searchPattern);
				int i = 0;
				while (i < files.Length)
				{
					Add(new Thumbnail(this, files[i].ToString()));
					i++;
				}
			}
			catch
			{
				throw;
			}

			ResumeReposition();
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadFromFileList(string path, string[] searchPatterns)
		{
			string[] patterns = searchPatterns;
			int i = 0;
			while ( i < patterns.Length )
            { string searchPattern = patterns[i];
				LoadFromFileList(path, searchPattern);
				i++;
			}
			
		}

		#endregion

		#region CollectionBase Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClear()
        {
			foreach (Thumbnail thumbnail in this)
			    thumbnail.UnloadTexture();

            base.OnClear();

			this.Showroom.OnThumbnailsCountChanged(this.Showroom, new BoardEventArgs(this.Board));
		}
		#endregion

		#region IDisposable Member

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
		{
			foreach (Thumbnail thumbnail in this)
			{
                Dranefen.General.Memory.DisposeObject(thumbnail);
			}
		}
		#endregion
		
	}
}
