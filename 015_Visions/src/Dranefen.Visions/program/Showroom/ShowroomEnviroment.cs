/*
 * Turns the showroom's boards, a single board or a plain list of image paths into a slideshow,
 * opens images in a viewer dialog, and runs one-step batch edits on files. The board loaders
 * flatten their boards' thumbnails into a path array and hand it to StartSlideshow, which fills a
 * stage with one slide per path and plays it. The viewer is created lazily on first use, and its
 * delete, edit, quick-edit and slideshow requests are routed back into these same methods. Batch
 * edits map a QuickEditActions value to one batch action, run it through a dialog, and on OK
 * refresh the basket entry and cached thumbnail images of each file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Dranefen.BatchProcessor;
using Dranefen.CollectionsManager;
using Dranefen.General;
using Dranefen.ImageViewer;
using Dranefen.SharedPlugins;
using Dranefen.Slideshow;

namespace Dranefen.Showroom
{
    public partial class ShowroomEnviroment : UserControl
    {
        #region "Showroom"

        private void LoadCollection()
        {
            Board[] bb;

            // Walks the showroom's Boards by hand and disposes the enumerator in the finally
            // block, the same cleanup a foreach would do, so nothing is left open if a cast
            // throws.
            IEnumerator enumerator = ((ShowroomBase)iRnmeuxr4h).Boards.GetEnumerator();
            int i = 0;

            // The array is sized from Count up front, so the loop below fills it with exactly
            // Count entries when the enumeration yields that many boards.
            bb = new Board[((ShowroomBase)iRnmeuxr4h).Boards.Count];

            try
            {
                while (enumerator.MoveNext())
                {
                    bb[i] = (Board)enumerator.Current;
                    i++;
                }
            }
            finally
            {
                var disposable = enumerator as IDisposable;
                if (disposable != null) disposable.Dispose();
            }

            // No start image is given here, so the slideshow opens on its first slide.
            LoadBoards(bb);
        }

        private void LoadBoard(Board b)
        {
            LoadBoards(new Board[] { b });
        }

        private void LoadBoard(Board b, string startImage)
        {
            LoadBoards(new Board[] { b }, startImage);
        }

        /// <summary>
        /// Passing null as the start image means StartSlideshow skips its SkipTo call.
        /// </summary>
        private void LoadBoards(Board[] bb)
        {
            LoadBoards(bb, null);
        }

        /// <summary>
        /// Collects every thumbnail of every board, in board order, into one collection whose paths
        /// become the slides. For example, boards holding 3 and 2 thumbnails give 5 paths, the
        /// first board's paths first.
        /// </summary>
        private void LoadBoards(Board[] bb, string startImage)
        {
            ReferencedThumbnailCollection thumbs;
            Board[] collections;
            int i;
            Board b;
            int j;
            string[] arr;
            Thumbnail t;

            thumbs = new ReferencedThumbnailCollection();

            collections = bb;

            for (i = 0; i <= collections.Length - 1; i++)
            {
                b = collections[i];

                for (j = 0; j <= ((ThumbnailCollection)b).Count - 1; j++)
                {
                    t = ((ThumbnailCollection)b)[j];
                    thumbs.Add(ref t);
                }
            }

            arr = thumbs.ThumbnailPaths();
            // Board slideshows always use the configured engine type with transitions turned on.
            StartSlideshow(arr, startImage, GlobalConfigDataController.Config.SlideshowEngineType, true);

        }

        public void StartSlideshow(string[] collection, string startImagePath) 
        {
            StartSlideshow(collection, startImagePath, GlobalConfigDataController.Config.SlideshowEngineType, true);
        }

        /// <summary>
        /// A No answer to the opening question returns before the tour is stopped or any form is
        /// created.
        /// </summary>
        public void StartSlideshow(string[] collection, string startImagePath, EngineType engineType, bool transitions) 
        {
            //start slideshow

            SlideshowForm sc;
            SlideshowStage stage;
            string[] images;
            int i;
            string img;
            Slide sss;

            if (Dranefen.GUI.MessageBox.Show("", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this) == Dranefen.GUI.DialogResultType.No)
                return;

            StopTour();
            ihMhg4tBjR(iRnmeuxr4h);

            sc = new SlideshowForm();

            if (picSjvE158(iRnmeuxr4h))
                ihMhg4tBjR(iRnmeuxr4h);

            // The camera's swing setting is saved and turned off while the stage is built, then
            // restored from sqTYEqcDyf just before the form is shown.
            sqTYEqcDyf = ((ShowroomBase)iRnmeuxr4h).CurrentCamera.SwingEnabled;
            ((ShowroomBase)iRnmeuxr4h).CurrentCamera.SwingEnabled = false;

            stage = sc.Stage;
            stage.AllowPlaying = transitions;
            AddSlideshowEngineToPanel(stage, engineType);
            stage.BackgroundBrush = new SolidBrush(GlobalConfigDataController.Config.SlideshowTransparentBackgroundColor);
            stage.ImageFitType = GlobalConfigDataController.Config.SlideshowImageFitType;

            sc.Size = new Size(GlobalConfigDataController.Config.SlideshowWindowWidth, GlobalConfigDataController.Config.SlideshowWindowHeight);
            // Full screen sizes the stage to the primary screen's bounds; otherwise the stage
            // keeps its own current size, while the form takes the configured width and height.
            if (GlobalConfigDataController.Config.SlideshowFullScreen == true)
            {
                stage.StageSize = Screen.PrimaryScreen.Bounds.Size;
            }
            else
            {
                stage.StageSize = stage.Size;
            }

            AddSlideshowEngineToPanel(stage);

            // If the chosen engine fails to start, the stage falls back to the GdiPlus engine; an
            // exception from that second attempt is not caught and leaves this method.
            try
            {
                stage.InitializeEngine();
            }
            catch
            {
                AddSlideshowEngineToPanel(stage, EngineType.GdiPlus);
                stage.InitializeEngine();
            }

            // A null collection still creates, plays and shows the form, but with no slides added.
            if (collection != null)
            {
                images = collection;

                // Each path becomes one slide with the configured display and transition times,
                // added in array order.
                for (i = 0; i <= images.Length - 1; i++)
                {
                    img = images[i];

                    sss = new Slide();
    
                    sss.Time = GlobalConfigDataController.Config.SlideshowSlideTime;
                    sss.TransitionTime = GlobalConfigDataController.Config.SlideshowSlideTransitionTime;
                    sss.ImagePath = img;
                    sss.SetImageTransitionType(GlobalConfigDataController.Config.SlideshowImageTransitionType);
                    if (GlobalConfigDataController.Config.SlideshowShowText == true)
                    {
                        // The caption is the full image path, drawn in bold 10-point text at 2% of
                        // the stage width and height from the top-left corner.
                        sss.SetText(img);
                        sss.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
                        sss.TextRelativePosition = new PointF(0.02f, 0.02f);
                        sss.SetTextTransitionType(GlobalConfigDataController.Config.SlideshowTextTransitionType);
                        sss.SetTextColor(GlobalConfigDataController.Config.SlideshowTextColor);
                    }

                    stage.Slides.Add(sss);
                }

                // SkipTo runs only after all slides exist, so the start path can be any slide in
                // the list, not only the first one.
                if (string.IsNullOrEmpty(startImagePath) == false)
                {
                    stage.SkipTo(startImagePath);
                }
            }

            ((ShowroomBase)iRnmeuxr4h).CurrentCamera.SwingEnabled = sqTYEqcDyf;

            sc.azb();

            stage.Play();

            sc.asek6Lh7Y(this, GlobalConfigDataController.Config.SlideshowFullScreen);

            // The form is disposed as soon as the asek6Lh7Y call returns.
            sc.Dispose();
        }
        #endregion

        #region "Viewer"

        /// <summary>
        /// Wires the viewer's requests back into this control, so deleting, editing, quick-editing
        /// and starting a slideshow from the viewer act on the showroom.
        /// </summary>
        private void CreateImageViewer()
        {
            myhYThgGkD = new ImageViewerForm();
            myhYThgGkD.ImageDeleteRequest += new ImageViewerForm.FileInfoEventHandler(ImageViewer_DeleteRequest);
            awl(myhYThgGkD, new ImageViewerForm.FileInfoEventHandler(ImageViewer_EditRequest));
            myhYThgGkD.ImageQuickEditRequest += new ImageViewerForm.QuickEditEventHandler(ImageViewer_QuickEditRequest);
            myhYThgGkD.StartSlideshowRequest += new ImageViewerForm.FileInfoEventHandler(ImageViewer_StartSlideshowRequest);
        }

        /// <summary>
        /// Reuses one viewer across calls; its file list is replaced each time before the current
        /// file is loaded and the dialog is shown modally.
        /// </summary>
        public void ViewImage(string currentFile, List<string> filesCollection)
        {
            if ((myhYThgGkD == null))
                CreateImageViewer();

            myhYThgGkD.FilesList = filesCollection;

            myhYThgGkD.LoadImage(currentFile);
            myhYThgGkD.ShowDialog(this);
        }

        /// <summary>
        /// Any exception from editing is swallowed and reported back to the viewer by setting
        /// Handled to false.
        /// </summary>
        void ImageViewer_EditRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                EditImage(e.FileInfo.FullName);
            }
            catch
            {
                e.Handled = false;
            }
        }

        void ImageViewer_DeleteRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                List<Thumbnail> th;

                // Only the first thumbnail found for the file is deleted; errors are reported back
                // by setting Handled to false.
                th = Thumbnail.AllThumbnails.GetThumbnail(e.FileInfo.FullName);

                if (th.Count > 0)
                {
                    ((ShowroomBase)iRnmeuxr4h).DeleteThumbnails(th[0], false);
                }
            }
            catch
            {
                e.Handled = false;
            }
        }

        void ImageViewer_QuickEditRequest(object sender, ImageViewerForm.QuickEditEventArgs e)
        {
            // Quick edits from the viewer pass false for reload, and the viewer learns whether the
            // dialog ended with OK through Handled.
            e.Handled = BatchOne(e.FileInfo.FullName, e.Action, false);
        }

        void ImageViewer_StartSlideshowRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                string[] a;

                // Copies the viewer's current file list so the slideshow runs over the same files
                // and starts at the image being viewed.
                a = new string[myhYThgGkD.FilesList.Count];
                myhYThgGkD.FilesList.CopyTo(a);

                StartSlideshow(a, e.FileInfo.FullName);
            }
            catch
            {
                e.Handled = false;
            }
        }

        #endregion

        #region "BatchProcess"

        /// <summary>
        /// The selection takes priority: when any thumbnails are selected, the passed thumbnail is
        /// ignored and each selected file is processed once. For example, two selected thumbnails
        /// of the same file give one path. With no selection and a null thumbnail, nothing is
        /// processed.
        /// </summary>
        private void QuickEditThumbnails(Thumbnail thumbnail, QuickEditActions action)
        {
            List<string> tt;
            Thumbnail t;
            string[] arr;

            // kC2mfvfsmf is held true for the whole operation and reset to false at the end.
            ShowroomPanel.kC2mfvfsmf = true;

            if ((((ShowroomBase)iRnmeuxr4h).SelectedThumbnails.Count > 0))
            {
                tt = new List<string>();
                foreach (Thumbnail t_loopVariable in ((ShowroomBase)iRnmeuxr4h).SelectedThumbnails)
                {
                    t = t_loopVariable;

                    if (!tt.Contains(t.Info.FullName))
                    {
                        tt.Add(t.Info.FullName);
                    }
                }

                arr = new string[tt.Count];
                tt.CopyTo(arr);
                BatchMany(arr, action);
            }
            else if ((thumbnail != null))
                BatchOne(thumbnail.Info.FullName, action);

            ShowroomPanel.kC2mfvfsmf = false;
        }

        private bool BatchOne(string f, QuickEditActions a)
        {
            string[] s = new string[] { f };
            return BatchMany(s, a, true);
        }

        private bool BatchOne(string f, QuickEditActions a, bool reload)
        {
            string[] s = new string[] { f };
            return BatchMany(s, a, reload);
        }

        private bool BatchMany(string[] f, QuickEditActions a)
        {
            return BatchMany(f, a, true);
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK, and only then are the files' basket
        /// entries and cached images refreshed.
        /// </summary>
        private bool BatchMany(string[] f, QuickEditActions a, bool reload)
        {
            IBatchAction[] z;
            DialogResult r;
            int i;
            List<Thumbnail> tt;
            Thumbnail t;

            // Each quick edit maps to exactly one batch action, so the array has a single slot.
            z = new IBatchAction[1];

            switch (a)
            {
                case QuickEditActions.RotateClockwise:
                    z[0] = new RotateFlipBatchAction(RotateFlipType.Rotate90FlipNone);
                    break;
                case QuickEditActions.RotateCounterclockwise:
                    z[0] = new RotateFlipBatchAction(RotateFlipType.Rotate270FlipNone);
                    break;
                case QuickEditActions.FlipHorizontally:
                    z[0] = new RotateFlipBatchAction(RotateFlipType.RotateNoneFlipX);
                    break;
                case QuickEditActions.FlipVertically:
                    // Rotate180FlipX gives the same result as RotateNoneFlipY, a top-to-bottom
                    // mirror.
                    z[0] = new RotateFlipBatchAction(RotateFlipType.Rotate180FlipX);
                    break;
                case QuickEditActions.ResizeTo800x600:
                    z[0] = new ResizeBatchAction(800, 600);
                    break;
                case QuickEditActions.ResizeTo1024x768:
                    z[0] = new ResizeBatchAction(1024, 768);
                    break;
                case QuickEditActions.ResizeTo1280x960:
                    z[0] = new ResizeBatchAction(1280, 960);
                    break;
                case QuickEditActions.ResizeTo1600x1200:
                    z[0] = new ResizeBatchAction(1600, 1200);
                    break;
                case QuickEditActions.ResizeTo1920x1440:
                    z[0] = new ResizeBatchAction(1920, 1440);
                    break;
                case QuickEditActions.ResizeToCustom:
                    z[0] = new ResizeBatchAction();
                    break;
                case QuickEditActions.IncreaseBy100:
                    // The factor 2 doubles each side, so an 800x600 image becomes 1600x1200; 0.5
                    // below halves it to 400x300.
                    z[0] = new ResizeBatchAction(2f);
                    break;
                case QuickEditActions.ReduceBy50:
                    z[0] = new ResizeBatchAction(0.5f);
                    break;
                case QuickEditActions.FixBrightness:
                    z[0] = new AutoFixBatchAction(AutoFixType.Brightness);
                    break;
                case QuickEditActions.FixLevels:
                    z[0] = new AutoFixBatchAction(AutoFixType.Levels);
                    break;
                case QuickEditActions.RemoveNoise:
                    z[0] = new AutoFixBatchAction(AutoFixType.RemoveNoise);
                    break;
                case QuickEditActions.Convert:
                    z[0] = new ConvertBatchAction();
                    break;
            }

            ShowroomPanel.kC2mfvfsmf = true;
            var dialog = new BatchProcessDialog(f, z, reload);
            r = dialog.ShowDialog(this);

            if (r == DialogResult.OK) 
			{
                int _loopTo7 = f.Length - 1;

                // After a successful run, each file's basket entry is updated, and every thumbnail
                // showing that file drops its cached images so the edited image is read from disk
                // again.
                for (i = 0; i <= _loopTo7; i++)
                {
                    ApplicationPanel.Host.UpdateBasketFile(f[i]);

                    tt = Thumbnail.AllThumbnails.GetThumbnail(f[i]);

                    if (tt != null)
                    {
                        foreach (Thumbnail t_loopVariable in tt)
                        {
                            t = t_loopVariable;
                            t.ClearCachedImages();
                        }
                    }
                }

            }

            ShowroomPanel.kC2mfvfsmf = false;

            return r == DialogResult.OK;
        }

        #endregion

        /// <summary>
        /// Skips the refresh call while the control is being disposed.
        /// </summary>
        private void RefreshHandler(object sender, EventArgs e)
        {
            if (!Disposing) ar0VMyX5xC();
        }
    }
}
