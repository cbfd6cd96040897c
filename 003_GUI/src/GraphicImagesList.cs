using System;
using System.Collections;
using System.Collections.Generic;
using Dranefen.General;

namespace Dranefen.GUI
{
    /// <summary>
    /// Represents a collection of <see cref="GraphicImage"/> instances.
    /// </summary>
    public sealed class GraphicImagesList : IEnumerable<GraphicImage>
    {
        #region Fields

        List<GraphicImage> theImages;
        IGraphicImagesListHolder theParent;
        bool theAdd;

        #endregion

        /// <summary>
        /// Creates an empty list of the images of <paramref name="parent"/>; a <paramref name="selection"/> list
        /// (the parent's selection) does not tell the parent of its changes.
        /// </summary>
        public GraphicImagesList(IGraphicImagesListHolder parent, bool selection = false)
        {
            theImages = new List<GraphicImage>();
            theParent = parent;
            theAdd = selection;
        }

        #region Methods

        /// <summary>
        /// Adds the specified <see cref="GraphicImage"/>.
        /// </summary>
        /// <param name="image">The <see cref="GraphicImage"/> to be added.</param>
        /// <returns></returns>
        public int Add(GraphicImage image)
        {
            return Add(image,true);
        }
        
        /// <summary>
        /// Adds the specified <see cref="GraphicImage"/> and updates positioning of the parent container
        /// according to the given value.
        /// </summary>
        /// <param name="image">The <see cref="GraphicImage"/> to be added.</param>
        /// <param name="reposition"><c>True</c> to reposition the parent controll; <c>false<c>, otherwise.</param>
        /// <returns></returns>
        public int Add(GraphicImage image, bool reposition)
        {
            theImages.Add(image);
            if (!theAdd)
                theParent.OnAdd(image, reposition);

            return theImages.Count - 1;
        }
        
        /// <summary>
        /// Inserts the specified <see cref="GraphicImage"/> at the given index.
        /// </summary>
        /// <param name="index">Zero-based index to insert <see cref="GraphicImage"/>.</param>
        /// <param name="image">The <see cref="GraphicImage"/> to insert.</param>
        public void Insert(int index, GraphicImage image)
        {
            Insert(index, image, true);
        }

        /// <summary>
        /// Inserts the specified <see cref="GraphicImage"/> at given zero-based index
        /// and updates positioning of the parent container according to the given value.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="image">The <see cref="GraphicImage"/> to insert.</param>
        /// <param name="reposition"><c>True</c> to reposition the parent controll; <c>false<c>, otherwise.</param>
        public void Insert(int index, GraphicImage image, bool reposition)
        {
            theImages.Insert(index, image);
            if (!theAdd)
                theParent.OnAdd(image, reposition);
        }

        /// <summary>
        /// Removes the specified <see cref="GraphicImage"/>.
        /// </summary>
        /// <param name="image">The <see cref="GraphicImage"/> to be removed.</param>
        public void Remove(GraphicImage image)
        {
            Remove(image, true);
        }

        /// <summary>
        /// Removes the specified <see cref="GraphicImage"/> and updates positioning of the parent container
        /// according to the given value.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="reposition"><c>True</c> to reposition the parent controll; <c>false<c>, otherwise.</param>
        public void Remove(GraphicImage image, bool reposition)
        {
            theImages.Remove(image);
            if (!theAdd)
                theParent.OnRemove(image, reposition);
        }

        /// <summary>
        /// Removes the <see cref="GraphicImage"/> at given zero-based index.
        /// </summary>
        /// <param name="index">Zero-based index to <see cref="GraphicImage"/> to remove.</param>
        public void RemoveAt(int index)
        {
            RemoveAt(index, true);
        }

        /// <summary>
        /// Removes the <see cref="GraphicImage"/> at given zero-based index
        /// and updates positioning of the parent container according to the given value.
        /// </summary>
        /// <param name="index">Zero-based index to <see cref="GraphicImage"/> to remove.</param>
        /// <param name="reposition"><c>True</c> to reposition the parent controll; <c>false<c>, otherwise.</param>
        public void RemoveAt(int index, bool reposition)
        {
            GraphicImage image = theImages[index];

            theImages.RemoveAt(index);   
            if (!theAdd)
                theParent.OnRemove(image, reposition);
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public void Clear()
        {
            Clear(false);

        }
        
        /// <summary>
        /// Clears the collection and disposes all images if <paramref name="disposeImages"/> is set to <c>true</c>.
        /// </summary>
        /// <param name="disposeImages"></param>
        public void Clear(bool disposeImages)
        {
            if (disposeImages && !theAdd)
                DisposeImages();
            theImages.Clear();
            if (!theAdd)
                theParent.OnClear();
        }

        /// <summary>
        /// Gets the index of the given <see cref="GraphicImage"/>.
        /// </summary>
        /// <param name="image">The <see cref="GraphicImage"/> to get index for.</param>
        /// <returns>The index if found; otherwise -1.</returns>
        public int IndexOf(GraphicImage image)
        {
            return theImages.IndexOf(image);
        }

        /// <summary>
        /// Determines whether the given <see cref="GraphicImage"/> exists in the collection.
        /// </summary>
        /// <param name="image">The <see cref="GraphicImage"/> to check for.</param>
        /// <returns>True if item is found; otherwise false.</returns>
        public bool Contains(GraphicImage image)
        {
            return theImages.Contains(image);
        }

        /// <summary>
        /// Disposes all images in the collection.
        /// </summary>
        public void DisposeImages()
        {
            foreach (GraphicImage image in theImages)
            {
                Memory.DisposeObject(image);
            }
        }

        #endregion

        #region IEnumerable<GraphicImages> Members

        public IEnumerator<GraphicImage> GetEnumerator()
        {
            return theImages.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return theImages.GetEnumerator();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets the parent of the collection.
        /// </summary>
        public IGraphicImagesListHolder Parent
        {
            get { return theParent; }
        }

        /// <summary>
        /// Gets the number of items in this collection.
        /// </summary>
        public int Count
        {
            get { return theImages.Count; }
        }

        /// <summary>
        /// Indexer for the collection.
        /// </summary>
        public GraphicImage this[int index]
        {
            get { return theImages[index]; }
        }

        #endregion
    }
}
