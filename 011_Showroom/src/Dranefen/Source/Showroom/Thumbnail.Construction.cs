using System;
using System.Drawing;
using System.IO;

using SlimDX;

namespace Dranefen.Showroom
{
   /// <summary>
   /// Thumbnail: constructors and selection
   /// </summary>
   public sealed partial class Thumbnail : Item, IDisposable
   {
      /// <summary>
      /// A thumbnail of the image file at path, on the board of the collection.
      /// </summary>
      public Thumbnail(ThumbnailCollection container, string path)
      {
         this.container = container;
         this.type = ItemTypes.Thumbnail;
         this.info = new FileInfo(path);
         this.Name = this.info.Name;
         this.textureManager = container.Showroom;
         this.aspectRatio = new SizeF(1, 1);
         this.textColor = Color.White;
         this.Scale = new Vector3(1, 1, 1);

         UpdatableThumbnails.Add(this);
      }

      /// <summary>
      /// A copy of a thumbnail: the same image, without a texture of its own yet.
      /// </summary>
      public Thumbnail(Thumbnail source)
      {
         this.container = source.container;
         this.type = ItemTypes.Thumbnail;
         this.info = source.info;
         this.Name = source.Name;
         this.textureManager = source.textureManager;
         this.aspectRatio = source.aspectRatio;
         this.scaleWithAspectRatio = source.scaleWithAspectRatio;
         this.textColor = source.textColor;
         this.MarkCut = source.MarkCut;
         this.Position = source.Position;
         this.Rotation = source.Rotation;
         this.Scale = source.Scale;
         this.Alpha = source.Alpha;

         UpdatableThumbnails.Add(this);
      }

      /// <summary>
      /// Adds the thumbnail to the showroom's selection.
      /// </summary>
      public void Select()
      {
         Thumbnail thumb = this;
         Selected = true;

         if (!this.Showroom.SelectedThumbnails.IsThumbnailInList(ref thumb))
         {
            this.Showroom.SelectedThumbnails.Add(ref thumb);
            this.Showroom.OnThumbnailsSelectionChanged(this, EventArgs.Empty);
            this.Showroom.UpdateScene();
         }
      }
   }
}
