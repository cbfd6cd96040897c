using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

using Dranefen.General;

using SlimDX;
using SlimDX.Direct3D9;

namespace Dranefen.Showroom
{
	/// <summary>
	/// A board of the showroom: a panel that shows its thumbnails in pages (levels) of rows and columns.
	/// </summary>
	public sealed class Board : Item, IDisposable
	{
		public enum PositioningTypes
		{
			Board,
			Circle,
			Cards
		}

		private ShowroomBase showroom;
		private ThumbnailCollection thumbnails;
		private object identifier;
		private string title;
		private string subtitle;
		private int thumbnailsLevel;
		private int customThumbnailsLevel = -1;
		private PositioningTypes positioningType;
		private RectangleF thumbsArea;
		private float thumbnailWidth;
		private float thumbnailHeight;
		private float thumbnailDepth;
		private Bitmap textImage;
		private Texture textTexture;

		public float XSpacing;
		public float YSpacing;
		public float ZSpacing;

		public Board(ShowroomBase showroom)
		{
			this.showroom = showroom;
			this.thumbnails = new ThumbnailCollection(this);
			this.positioningType = showroom.Boards.DefaultBoardPositioning;
			this.thumbsArea = RectangleF.FromLTRB(0.04f, 0.12f, 0.04f, 0.04f);
			this.thumbnailWidth = 2f;
			this.thumbnailHeight = 2f;
			this.thumbnailDepth = 0.1f;
			this.XSpacing = 0.3f;
			this.YSpacing = 0.3f;
			this.ZSpacing = 0.05f;
			this.Scale = new Vector3(1f, 1f, 1f);
		}

		public override ItemTypes Type
		{
			get { return ItemTypes.Board; }
		}

		/// <summary>
		/// Gets the position of the board in its collection.
		/// </summary>
		public override int Index
		{
			get { return BoardCollection.IndexOf(this); }
		}

		public ShowroomBase Showroom
		{
			get { return showroom; }
		}

		public BoardCollection BoardCollection
		{
			get { return showroom.Boards; }
		}

		public ThumbnailCollection Thumbnails
		{
			get { return thumbnails; }
		}

		public object Device
		{
			get { return showroom.Device; }
		}

		/// <summary>
		/// Gets the scene node that animates the board's thumbnails: the scene the board stands in.
		/// </summary>
		public object GetLayoutInfo()
		{
			return showroom.Scene.LastItem();
		}

		/// <summary>
		/// Gets or sets what the board shows (its folder's path, its album…); its saved state is kept under it.
		/// </summary>
		public object Identifier
		{
			get { return identifier; }
			set { identifier = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Subtitle
		{
			get { return subtitle; }
			set { subtitle = value; }
		}

		public bool Focused
		{
			get { return BoardCollection.FocusedBoard == this; }
		}

		public void Focus()
		{
			BoardCollection.Focus(this);
		}

		public PositioningTypes PositioningType
		{
			get { return positioningType; }
			set
			{
				if (positioningType != value)
				{
					positioningType = value;
					thumbnails.Reposition();
				}
			}
		}

		/// <summary>
		/// Gets or sets the margins of the thumbnails' area, as parts of the board's width (left, right) and height
		/// (top, the title's room, and bottom).
		/// </summary>
		public RectangleF ThumbsArea
		{
			get { return thumbsArea; }
			set { thumbsArea = value; }
		}

		public float ThumbnailWidth
		{
			get { return thumbnailWidth; }
		}

		public float ThumbnailHeight
		{
			get { return thumbnailHeight; }
		}

		public float ThumbnailDepth
		{
			get { return thumbnailDepth; }
		}

		/// <summary>
		/// Gets the number of thumbnail columns that fit in the thumbnails' area.
		/// </summary>
		public int Columns
		{
			get
			{
				float width = BoardCollection.BoardWidth * (1f - thumbsArea.Left - thumbsArea.Right);
				return Math.Max(1, (int)((width + XSpacing) / (thumbnailWidth + XSpacing)));
			}
		}

		/// <summary>
		/// Gets the number of thumbnail rows that fit in the thumbnails' area.
		/// </summary>
		public int Rows
		{
			get
			{
				float height = BoardCollection.BoardHeight * (1f - thumbsArea.Top - thumbsArea.Bottom);
				return Math.Max(1, (int)((height + YSpacing) / (thumbnailHeight + YSpacing)));
			}
		}

		/// <summary>
		/// Gets the level (page of Rows × Columns thumbnails) shown.
		/// </summary>
		public int ThumbnailsLevel
		{
			get { return thumbnailsLevel; }
		}

		public int MaxThumbnailsLevel
		{
			get { return Math.Max(0, (thumbnails.Count - 1) / (Rows * Columns)); }
		}

		/// <summary>
		/// Gets or sets the level chosen by the user and kept with the board's state (-1 when none).
		/// </summary>
		public int CustomThumbnailsLevel
		{
			get { return customThumbnailsLevel; }
			set { customThumbnailsLevel = value; }
		}

		public void SetThumbnailsLevel(int level)
		{
			SetThumbnailsLevel(level, false);
		}

		/// <summary>
		/// Shows a level of thumbnails; custom keeps it as the user's choice.
		/// </summary>
		public void SetThumbnailsLevel(int level, bool custom)
		{
			level = Math.Max(0, Math.Min(level, MaxThumbnailsLevel));

			if (custom)
			{
				customThumbnailsLevel = level;
			}

			if (level == thumbnailsLevel)
			{
				return;
			}

			thumbnailsLevel = level;
			thumbnails.Reposition(true);

			showroom.OnThumbnailsLevelChanged(showroom, new BoardEventArgs(this));
			showroom.UpdateScene();
		}

		public void NextThumbnailLevel()
		{
			SetThumbnailsLevel(thumbnailsLevel + 1, true);
		}

		public void PreviousThumbnailLevel()
		{
			SetThumbnailsLevel(thumbnailsLevel - 1, true);
		}

		/// <summary>
		/// Sets the size of the thumbnails (the number of rows and columns follows).
		/// </summary>
		public void SetThumbnailsSize(float width, float height, float depth, bool reposition)
		{
			thumbnailWidth = width;
			thumbnailHeight = height;
			thumbnailDepth = depth;

			if (thumbnailsLevel > MaxThumbnailsLevel)
			{
				thumbnailsLevel = MaxThumbnailsLevel;
			}

			if (reposition)
			{
				thumbnails.Reposition();
			}

			showroom.OnThumbnailsInLevelCountChanged(showroom, new BoardEventArgs(this));
		}

		/// <summary>
		/// Gets or sets the picture of the board's title, drawn on its front.
		/// </summary>
		public Bitmap TextImage
		{
			get { return textImage; }
			set { textImage = value; }
		}

		public Texture TextTexture
		{
			get { return textTexture; }
		}

		/// <summary>
		/// Makes the texture of the title's picture.
		/// </summary>
		public void UpdateTextTexture()
		{
			Memory.DisposeObject(textTexture);
			textTexture = null;

			if ((textImage != null) && (showroom.Device != null))
			{
				textTexture = showroom.LoadTextureFromImage(textImage, System.Drawing.Imaging.ImageFormat.Png, 1, Format.A8R8G8B8);
			}

			showroom.UpdateScene();
		}

		/// <summary>
		/// Points the board at a folder (renamed or moved): its identifier, title and subtitle; redraw makes the
		/// title's texture again.
		/// </summary>
		public void UpdatePath(DirectoryInfo directory, bool redraw)
		{
			identifier = directory.FullName;
			title = directory.Name;
			subtitle = directory.FullName;

			if (redraw)
			{
				UpdateTextTexture();
			}
		}

		/// <summary>
		/// Gets the board's state: its level, the user's level, its positioning and its thumbnails' size.
		/// </summary>
		public List<string> GetState()
		{
			List<string> state = new List<string>();
			state.Add(thumbnailsLevel.ToString(CultureInfo.InvariantCulture));
			state.Add(customThumbnailsLevel.ToString(CultureInfo.InvariantCulture));
			state.Add(positioningType.ToString());
			state.Add(thumbnailWidth.ToString(CultureInfo.InvariantCulture));
			state.Add(thumbnailHeight.ToString(CultureInfo.InvariantCulture));
			state.Add(thumbnailDepth.ToString(CultureInfo.InvariantCulture));
			return state;
		}

		/// <summary>
		/// Restores a state given by GetState; a state it cannot read is left.
		/// </summary>
		public void SetState(List<string> state)
		{
			if ((state == null) || (state.Count < 6))
			{
				return;
			}

			try
			{
				customThumbnailsLevel = int.Parse(state[1], CultureInfo.InvariantCulture);
				positioningType = (PositioningTypes)Enum.Parse(typeof(PositioningTypes), state[2]);
				thumbnailWidth = float.Parse(state[3], CultureInfo.InvariantCulture);
				thumbnailHeight = float.Parse(state[4], CultureInfo.InvariantCulture);
				thumbnailDepth = float.Parse(state[5], CultureInfo.InvariantCulture);
				thumbnailsLevel = int.Parse(state[0], CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
			}
			catch (ArgumentException)
			{
			}
		}

		public void Dispose()
		{
			thumbnails.Dispose();
			Memory.DisposeObject(textTexture);
			textTexture = null;
		}
	}
}
