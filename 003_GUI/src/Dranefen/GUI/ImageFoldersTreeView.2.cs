/*
 * Draws one node of the folder tree and then its child nodes, and also finds nodes by title, by
 * point or by path, resets a node so its contents load again, copies out its child list and
 * releases its resources. Draw turns the node's Location into control coordinates with the host's
 * vertical and horizontal offsets. The first time a row is painted on screen, Draw queues
 * InGiveUnP on the host's w4aOCrSO79 queue and starts a one-shot timer whose callback,
 * BuildSubFoldersEvent, queues jLEpUfp1m. RebuildFolder clears the flags that guard these steps,
 * so the next paint starts them again. The static one-line helpers at the end cast their object
 * arguments and forward each call to one property, method or library call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing.Drawing2D;
using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.Thumbnails;
using Dranefen.Skin;


namespace Dranefen.GUI
{
    public sealed partial class ImageFoldersTreeView : Control
    {
        #region ImagesFolderNode
        public partial class ImagesFolderNode : IDisposable
        {
            #region Draw
            /// <summary>
            /// Paints this node's row (highlight, guide lines, expander, folder image, title and
            /// focus frame) and then recurses into the child rows. The host is expected to call it
            /// on the root node for each paint.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Draw(PaintEventArgs e)
            {
                // Folder images are scaled into FolderHeight-sized squares, so a high-quality
                // resampling mode is set before any image is drawn.
                e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                ((Graphics)AveYQCWQd(e)).TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // The root never gets a row of its own. It only reaches its children through the
                // loop at the end of the method.
                if (!IsRoot && ux)
                {
                    int folderHeight = Host.FolderHeight;
                    // Point is a struct, so Loc is a copy. Shifting it by the scroll offsets does
                    // not move the node.
                    Point Loc = Location;
                    Loc.Y += GetVerticalOffset(Host);
                    Loc.X -= Host.HorizontallOffset;

                    // Returning here also skips the child loop at the end. Example: with
                    // Host.Height 400, a row at Loc.Y 410 draws nothing at all.
                    if (Loc.Y > Host.Height)
                    {
                        return;
                    }

                    // A row is drawn if any part of it shows. Example: with FolderHeight 20, Loc.Y
                    // -15 gives 5 ≥ 0 and is drawn. Loc.Y -25 gives -5 and is skipped, but its
                    // children still go through the loop below.
                    if (Loc.Y + folderHeight >= 0)
                    {
                        // The flag makes the work queue once per node until RebuildFolder clears
                        // it again.
                        if (!kAB0GKA50w)
                        {
                            kAB0GKA50w = true;
                            Host.w4aOCrSO79.EnqueueThread(new QueuedThreadStart(InGiveUnP), ThreadPriority.Normal, true, new object[0]);
                        }

                        // A period of 0 makes the System.Threading.Timer fire only once, after
                        // LoadingSubfoldersSuspendTime. Its callback runs on a thread-pool thread,
                        // not the UI thread.
                        if (!CAk0HreAfB)
                        {
                            CAk0HreAfB = true;
                            rZC0KxKyKJ = new System.Threading.Timer(new TimerCallback(BuildSubFoldersEvent), null, Host.LoadingSubfoldersSuspendTime, 0);
                        }

                        bool isHighlighted = false;
                        Color buttonsBackColor, titleForeColor;

                        // When this node equals the value GgpsFvmK2 returns for the host, the
                        // hover colors from the style are used.
                        if (Equals(GgpsFvmK2(Host)))
                        {
                            buttonsBackColor = ((StylePreferencesStructure)qbT2CQbSg(Host)).HoverTitleBackgroundColor;
                            titleForeColor = ((StylePreferencesStructure)qbT2CQbSg(Host)).HoverTitleFontColor;
                            isHighlighted = true;
                        }
                        else
                        {
                            buttonsBackColor = Host.StylePreferences.NormalTitleBackgroundColor;
                            titleForeColor = Host.StylePreferences.NormalTitleFontColor;
                        }

                        // This test comes after the hover test, so a selected node shows the
                        // selected colors even while it is also hovered.
                        if (IsSelected)
                        {
                            buttonsBackColor = LBrFOmxrc(Host.StylePreferences);
                            titleForeColor = ((StylePreferencesStructure)qbT2CQbSg(Host)).SelectedTitleFontColor;
                            isHighlighted = true;
                        }

                        // The fill starts at x = 0 and uses Loc.Y only, so the highlight covers
                        // the full row width whatever the horizontal scroll is.
                        if (isHighlighted)
                        {
                            ((Graphics)AveYQCWQd(e)).FillRectangle(new SolidBrush(buttonsBackColor)
                                , new Rectangle( 0
                                 , Loc.Y
                                 , xJ8ufpptB(Host)
                                 , Host.FolderHeight));
                        }

                        // Guide lines are drawn only when vh(Parent) is false.
                        if (!vh(Parent))
                        {
                            // For a node with children, the horizontal guide ends
                            // GuidesHorizontalCenter pixels earlier than for a leaf.
                            int guideOffset = IsHavingChildren ? Host.StylePreferences.GuidesHorizontalCenter : 0;

                            e.Graphics.DrawLine( ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesPen
                                , new Point( Loc.X + ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesWidth - Host.LevelIndent, Loc.Y + ngeyncSIp(qbT2CQbSg(Host)))
                                , new Point( Loc.X + vg(Host.StylePreferences) - guideOffset, Loc.Y + ngeyncSIp(Host.StylePreferences)));

                            ve( AveYQCWQd(e)
                                , Host.StylePreferences.GuidesPen
                                , new Point( Loc.X - Host.LevelIndent + Host.StylePreferences.GuidesHorizontalCenter, Loc.Y + ngeyncSIp(Host.StylePreferences))
                                , new Point( Loc.X - e8FbcBFAj(Host) + vg(qbT2CQbSg(Host)), Loc.Y + ngeyncSIp(Host.StylePreferences)));

                            // By default the vertical guide runs the length QDABsXjTR gives, so it
                            // can join the guide of the next sibling.
                            int lineLength = QDABsXjTR(Host.StylePreferences);

                            // For the last child, the vertical guide stops at the row's vertical
                            // center plus half the pen width. Example: center 10 and pen width 3
                            // give 10 + (int)1.5 = 11. A pen width of 1 gives 10.
                            if (GetIndexOfFolder(Parent, this) == Parent.SubFolders.Count - 1)
                            {
                                lineLength = ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesVerticalCenter + (int)(Host.StylePreferences.GuidesPen.Width / 2f);
                            }

                            e.Graphics.DrawLine( ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesPen
                                , new Point( Loc.X - e8FbcBFAj(Host) + Host.StylePreferences.GuidesHorizontalCenter, Loc.Y)
                                , new Point( Loc.X - e8FbcBFAj(Host) + oJTzCKfvT(Host.StylePreferences), Loc.Y + lineLength));
                        }

                        // This call receives the unshifted Location.Y, not Loc.Y.
                        dCi3bVQum( e
                            , Parent
                            , Location.Y
                            , new Size( vg(Host.StylePreferences), QDABsXjTR(Host.StylePreferences))
                            , new Point( oJTzCKfvT(Host.StylePreferences), ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesVerticalCenter));

                        // No expander is drawn until the subfolders have been built, so a node
                        // still loading shows no plus or minus sign. O9G0NjU6He picks between the
                        // plain images and the "On" images.
                        if (IsSubFoldersBuilded && IsHavingChildren)
                        {
                            if (Collapsed)
                            {
                                if (O9G0NjU6He)
                                {
                                    DrawImage( AveYQCWQd(e)
                                        , Skin.Skin.Skin_ImagesFolderTreeView_Guides_Plus
                                        , new Rectangle( Loc
                                        , new Size( vg(Host.StylePreferences), Host.StylePreferences.GuidesHeight)));
                                }
                                else
                                {
                                    DrawImage(
                                        e.Graphics,
                                        Skin.Skin.Skin_ImagesFolderTreeView_Guides_PlusOn,
                                        new Rectangle(Loc, new Size(Host.StylePreferences.GuidesWidth, QDABsXjTR(qbT2CQbSg(Host))))
                                        );
                                }
                            }
                            else
                            {
                                // An expanded node also gets a vertical guide from its guide's
                                // vertical center down to GuidesHeight below the row top.
                                ve( e.Graphics
                                    , Host.StylePreferences.GuidesPen
                                    , new Point( Loc.X + Host.StylePreferences.GuidesHorizontalCenter, Loc.Y + ngeyncSIp(qbT2CQbSg(Host)))
                                    , new Point( Loc.X + oJTzCKfvT(Host.StylePreferences), Loc.Y + Host.StylePreferences.GuidesHeight));

                                if (O9G0NjU6He)
                                {
                                    DrawImage( e.Graphics
                                        , e8X017D3YZ()
                                        , new Rectangle( Loc
                                        , new Size( Host.StylePreferences.GuidesWidth, ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesHeight)));
                                }
                                else
                                {
                                    ((Graphics)AveYQCWQd(e)).DrawImage( (Image)Skin.Skin.Skin_ImagesFolderTreeView_Guides_MinusOn
                                        , new Rectangle( Loc
                                        , new Size( vg(Host.StylePreferences), Host.StylePreferences.GuidesHeight)));
                                }
                            }
                        }

                        // The folder image is placed one guide width to the right, past the
                        // expander column.
                        Loc.X += ((StylePreferencesStructure)qbT2CQbSg(Host)).GuidesWidth;

                        // A preview image is drawn in a FolderHeight × FolderHeight square.
                        // Otherwise the image from VPw00JZKCN is drawn at the size bpC0OyV6Jk
                        // returns.
                        if (FolderPreviewImage != null)
                        {
                            DrawImage( AveYQCWQd(e)
                                , FolderPreviewImage
                                , new Rectangle( Loc.X
                                , Loc.Y
                                , Host.FolderHeight
                                , Host.FolderHeight));
                        }
                        else
                        {
                            ((Graphics)AveYQCWQd(e)).DrawImage( (Image)VPw00JZKCN()
                                , new Rectangle( Loc.X
                                , Loc.Y
                                , bpC0OyV6Jk(Host)
                                , bpC0OyV6Jk(Host)));
                        }

                        // Until the subfolders have been built, the processing image is drawn over
                        // the folder image.
                        if (!IsSubFoldersBuilded)
                        {
                            e.Graphics.DrawImage( (Image)Skin.Skin.Skin_ImagesFolderTreeView_ProcessingSubFolders
                                , new Rectangle( Loc.X
                                 , Loc.Y
                                 , bpC0OyV6Jk(Host)
                                 , Host.FolderHeight));
                        }

                        // The title position comes from Location, not Loc, so the GuidesWidth
                        // shift above does not apply to it. The horizontal adjustment comes from
                        // yB2ERySMm(Host), and TitleLocation is then added.
                        Point titleLocation = new Point(
                            Location.X - yB2ERySMm(Host) + ((StylePreferencesStructure)qbT2CQbSg(Host)).TitleLocation.X,
                            Location.Y + Host.VerticalOffset + ((StylePreferencesStructure)qbT2CQbSg(Host)).TitleLocation.Y);

                        // The layout width of 10000 keeps a normal title on one line. The height
                        // is one row, so the text is confined to its own row.
                        e.Graphics.DrawString( Title
                            , new Font( Host.StylePreferences.TitleFontFamily, Host.StylePreferences.TitleFontSize)
                            , new SolidBrush( titleForeColor)
                            , new Rectangle( titleLocation, new Size( 10000, Host.FolderHeight))
                            , (StringFormat)vi(Host.StylePreferences));

                        // The node equal to vj(Host) gets a frame drawn with FocusPen. Its width
                        // leaves room for a visible vertical scrollbar and one more pixel.
                        // Example: a width of 300 and a 17-pixel scrollbar give 282.
                        if (this == vj(Host))
                        {
                            int scrollBarWidth = Host.VScroll ? SystemInformation.VerticalScrollBarWidth : 0;

                            vk( e.Graphics
                                , Host.StylePreferences.FocusPen
                                , new Rectangle( 0, Loc.Y, xJ8ufpptB(Host) - scrollBarWidth - 1, Host.FolderHeight));
                        }
                    }
                }

                // Children of an expanded node are visited even when this node's own row lies
                // above the view, because rows further down may still be on screen.
                if (!Collapsed || IsRoot)
                {
                    for (int i = 0; i < rvt06iomsc.Count; i++)
                    {
                        // The loop stops at the first child whose top is below the control. This
                        // relies on children being ordered by increasing Y. Children above the
                        // view are still recursed into.
                        if (rvt06iomsc[i].Location.Y + Host.VerticalOffset <= Host.Height)
                        {
                            rvt06iomsc[i].Draw(e);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            #endregion
            #region BuildSubFolders
            /// <summary>
            /// Stores the width the row needs: NodeHeight, plus the measured title width, plus
            /// NodeLevelIndent. Example: 20 + 85 (ToSize truncates a width of 85.6) + 16 = 121.
            /// SCH07fyB99(Host) is called only after the new width is stored.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void UpdateWidth()
            {
                Graphics g = Host.CreateGraphics();

                // The finally block passes the Graphics to vl even when measuring throws.
                try
                {
                    this.Tyn0dJHpgy = Host.NodeHeight + rel0lMSqOZ(g, Title, Host.Font).ToSize().Width + Host.NodeLevelIndent;
                }
                finally
                {
                    if (g != null)
                    {
                        vl(g);
                    }
                }

                SCH07fyB99(Host);
            }

            /// <summary>
            /// Timer callback that Draw set up. It runs off the UI thread.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void BuildSubFoldersEvent(object o)
            {
                // If the node is no longer visible, the flag is cleared so that the next Draw that
                // shows this row starts a fresh timer. In the visible case the flag stays set, so
                // no further timer is made for this node until RebuildFolder runs.
                if (!IsVisible)
                {
                    CAk0HreAfB = false;
                    return;
                }

                // The queued call is handed to vwS09qGrJp together with the host's queue.
                vwS09qGrJp( Host.w4aOCrSO79, new QueuedThreadStart( jLEpUfp1m), ThreadPriority.Normal, new object[0]);

                if (rZC0KxKyKJ != null)
                {
                    rZC0KxKyKJ = null;
                }
            }
            #endregion
            #region Search
            /// <summary>
            /// Cycles through the tree starting just after (or before) this node and returns the
            /// first node whose title matches. Returns null if the root has no subfolders or the
            /// walk comes back to this node. Example: with nodes A, B, C and a forward search from
            /// C, GetNext gives null, so the walk wraps to A, then tests B, then stops at C.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ImagesFolderNode Search(string title, bool forward)
            {
                if (Host.Root.SubFolders.Count == 0)
                {
                    return null;
                }

                ImagesFolderNode folder = forward ? GetNext() : GetPrevious();

                while (folder != this)
                {
                    bool procedeMoving = true;

                    // At either end of the tree the walk wraps around. procedeMoving is set to
                    // false so that the wrap target is tested before the walk moves on.
                    if (folder == null)
                    {
                        folder = forward ? Host.Root.SubFolders[0] : GetLastDescendant( Host.Root);
                        procedeMoving = false;
                    }

                    // Nodes for which vh returns true are never matched. A match needs pLC0oH5Pp1
                    // to return 0 under a case-insensitive, current-culture comparison.
                    if (!vh(folder) && pLC0oH5Pp1(folder.Title, title, 0, StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        return folder;
                    }

                    if (procedeMoving)
                    {
                        folder = (ImagesFolderNode)(forward ? folder.GetNext() : IyQ05po6Qy(folder));
                    }
                }

                return null;
            }

            /// <summary>
            /// Follows the last child at each level while ZCY0txKUiN holds. Example: root, then its
            /// last child X, then X's last child Y with no children, returns Y.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private ImagesFolderNode GetLastDescendant(ImagesFolderNode folder)
            {
                if (ZCY0txKUiN(folder))
                {
                    return GetLastDescendant(folder.SubFolders[NRWndxtDJ(folder.SubFolders) - 1]);
                }

                return folder;
            }
            /// <summary>
            /// Hit test in tree coordinates. The point is compared with the unshifted Location.Y,
            /// so the caller must remove the scroll offset first. Both row edges count, and the
            /// search is depth-first with the parent first, so a point on a shared edge goes to the
            /// earlier row.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ImagesFolderNode Search(Point location)
            {
                ImagesFolderNode folder = null;

                if (location.Y >= Location.Y && location.Y <= Location.Y + Host.FolderHeight && !IsRoot)
                {
                    return this;
                }

                // The children of a collapsed node are not shown, so they are never hit.
                if (Collapsed && !IsRoot)
                {
                    return null;
                }

                if (NRWndxtDJ(rvt06iomsc) <= 0)
                {
                    return null;
                }

                // The loop stops at the first child subtree that returns a node.
                for (int iterator = 0; iterator < SubFolders.Count && folder == null; iterator++)
                {
                    folder = (ImagesFolderNode)mBI0UJqTWd(rvt06iomsc[iterator], location);
                }

                return folder;
            }
            /// <summary>
            /// Turns the path, relative to root, into a stack of directories with WUeOdjrQ8, then
            /// resolves it with ETR05iOUi using the exact flag and no start node.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ImagesFolderNode Search(string path, string root, bool exact)
            {
                Stack<DirectoryInfo> folders = WUeOdjrQ8(path, root);

                return (ETR05iOUi( folders , exact , null));
            }
            #endregion
            #region RebuildFolder
            /// <summary>
            /// Resets only this node, not its descendants.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildFolder()
            {
                RebuildFolder(false);
            }
            /// <summary>
            /// Clears the guard flags so that the next Draw queues InGiveUnP and starts the
            /// subfolder timer again. It then calls vm on the child list, calls G5l5Q9H61 on the
            /// host, calls tkLDkZLxD and reloads Info from LOX0gnOriR.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RebuildFolder(bool includeSubfolders)
            {
                HvV0Js4cJF = false;
                kAB0GKA50w = false;
                CAk0HreAfB = false;
                jsn0PAY0Ya = false;
                RXA0cqVukC = false;
                mTN0VHoO00 = null;

                vm(rvt06iomsc);
                Host.G5l5Q9H61();
                tkLDkZLxD(Host);
                Info = LOX0gnOriR;

                // With includeSubfolders set, each node in SubFolders is reset the same way,
                // recursively.
                if (!includeSubfolders)
                {
                    return;
                }

                foreach (ImagesFolderNode folder in SubFolders)
                {
                    folder.RebuildFolder(includeSubfolders);
                }
            }
            #endregion
            #region GetSubFolders
            /// <summary>
            /// Returns a new array, so a caller cannot change the node's own list through it. Its
            /// length is fixed by NRWndxtDJ when the array is created.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ImagesFolderNode[] GetSubFolders()
            {
                ImagesFolderNode[] folders = new ImagesFolderNode[NRWndxtDJ(rvt06iomsc)];

                for (int i = 0; i < NRWndxtDJ(rvt06iomsc); i++)
                {
                    folders[i] = rvt06iomsc[i];
                }

                return folders;
            }
            #endregion
            #region IDisposable Members
            /// <summary>
            /// Children are disposed depth-first before the list is passed to vm and set to null. A
            /// second call then skips that block. Draw and the point Search index the list, so
            /// neither may run on a disposed node.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                if (rvt06iomsc != null)
                {
                    for (int i = 0; i < rvt06iomsc.Count; i++)
                    {
                        rvt06iomsc[i].Dispose();
                    }

                    vm(rvt06iomsc);
                    rvt06iomsc = null;
                }

                // Memory.DisposeObject releases mTN0VHoO00 and the timer, the same two fields
                // RebuildFolder and BuildSubFoldersEvent set to null.
                Memory.DisposeObject(mTN0VHoO00);
                Memory.DisposeObject(rZC0KxKyKJ);
            }
            #endregion

			/// <summary>
			/// Makes the same host call that RebuildFolder makes directly. A host of the wrong type
			/// throws InvalidCastException.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			RefreshHost(object	host)	{ ((ImageFoldersTreeView)host).G5l5Q9H61(); }

			/// <summary>
			/// Looks up cached data by path string. Both arguments must be of the cast types.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object			GetCachedFolderData(object	cache,	object	path)	{ return ((ImageFoldersTreeView.CachedFolders)cache).GetFolderData((string)path); }

			/// <summary>
			/// Used by Draw to get the host's vertical scroll offset.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static int			GetVerticalOffset(object	host)	{ return ((ImageFoldersTreeView)host).VerticalOffset; }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static int			GetControlHeight(object	control)	{ return ((Control)control).Height; }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object			GetSelection(object	host)	{ return ((ImageFoldersTreeView)host).Selection; }

			/// <summary>
			/// Used by Draw to find the last child, which gets the shortened vertical guide.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static int			GetIndexOfFolder(object	parent,	object	folder)	{ return ((ImageFoldersTreeView.ImagesFolderNode)parent).IndexOfFolder((ImageFoldersTreeView.ImagesFolderNode)folder); }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static int			GetTotalIndex(object	folder)	{ return ((ImageFoldersTreeView.ImagesFolderNode)folder).TotalIndex; }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object			GetEmptyFolderImage()	{ return Skin.Skin.Skin_ImagesFolderTreeView_EmptyFolder; }

			/// <summary>
			/// Used for the expander images and folder previews. It draws the image stretched to
			/// the given bounds.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			DrawImage(object	graphics,	object	image,	Rectangle	bounds)	{ ((Graphics)graphics).DrawImage((Image)image, bounds); }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object			GetThumbnail(object	path,	Size	size)	{ return ThumbnailsManager.GetThumbnail((string)path, size); }

			/// <summary>
			/// Casts the graphics and image and forwards all six arguments unchanged to giIR0XYRW.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			DrawThumbnail(object	graphics,	object	image,	Point	location,	Size	size,	int	first,	int	second)	{ giIR0XYRW((Graphics)graphics, (Bitmap)image, location, size, first, second); }

			/// <summary>
			/// Rotates the matrix by the angle, in degrees, about the given point.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			RotateAt(object	matrix,	float	angle,	PointF	point)	{ ((Matrix)matrix).RotateAt(angle, point); }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			SetTransform(object	graphics,	object	matrix)	{ ((Graphics)graphics).Transform = (Matrix)matrix; }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			DisposeMatrix(object	matrix)	{ ((Matrix)matrix).Dispose(); }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			SetInterpolationMode(object	graphics,	InterpolationMode	mode)	{ ((Graphics)graphics).InterpolationMode = mode; }

			/// <summary>
			/// The image must be an Image and the attributes must be ThumbnailAttributes, or the
			/// cast throws.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static object			CreateThumbnail(object	image,	object	attributes)	{ return ThumbnailCreator.FromImage((Image)image, (ThumbnailAttributes)attributes); }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static void			ResetTransform(object	graphics)	{ ((Graphics)graphics).ResetTransform(); }

			/// <summary>
			/// Reads the host's ShowAllFolders setting.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal static bool			GetShowAllFolders(object	host)	{ return ((ImageFoldersTreeView)host).ShowAllFolders; }
        }
        #endregion
    }
}
