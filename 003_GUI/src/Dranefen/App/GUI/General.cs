/*
 * Windows Forms helpers that place a context menu relative to a control and turn image
 * drag-and-drop data into a list of file paths. The shorter OpenControlContextMenu overloads pass
 * default values to the full overload, which computes the menu location. SetImageDropEffect and
 * GetImageDropPaths both start from IsImageDropDataPresents. That method, like the path
 * extraction, tests each data format against the caller's flag mask through HasDropDataType. The
 * class is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.General.Imaging;
using System.Runtime.CompilerServices;

namespace Dranefen.GUI
{
    public static class General
    {
        [Flags]
        public enum ImageDropDataTypes
        {
            /// <summary>
            /// A zero value cannot be tested with a bitwise AND, so HasDropDataType treats All as a
            /// special case that accepts every format.
            /// </summary>
            All = 0,
            Path = 1,
            PathsList = 2,
            SystemFileDrop = 4,
            DirectoryNode = 8
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenControlContextMenu(Control control, ContextMenuStrip menu)
        {
            // The defaults put the menu's top-left at the control's bottom-left corner, with no
            // menu-relative shift and no padding.
            OpenControlContextMenu(control, menu, 0.0F, 1.0F, 0.0F, 0.0F, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenControlContextMenu(Control control, ContextMenuStrip menu, float controlX, float controlY)
        {
            OpenControlContextMenu(control, menu, controlX, controlY, 0.0F, 0.0F, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenControlContextMenu(Control control, ContextMenuStrip menu, float controlX, float controlY, float menuX, float menuY)
        {
            OpenControlContextMenu(control, menu, controlX, controlY, menuX, menuY, 0, 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenControlContextMenu(Control control, ContextMenuStrip menu, float controlX, float controlY, float menuX, float menuY, int xPadding, int yPadding)
        {
            // Stays empty unless the parent is a SkinnedForm, so the container offset added later
            // is zero for other parents.
            Rectangle controlRectangle = Rectangle.Empty;
            Point menuLocation = new Point();

            // A control with no parent gets no menu, and the call returns silently.
            if (control.Parent == null) return;

            if (control.Parent is SkinnedForm)
            {
                SkinnedForm form = control.Parent as SkinnedForm;
                // The X and Y of the form's container panel rectangle are added later as an extra
                // offset.
                controlRectangle = form.GetContainerPanelRectangle();
            }

            // Find base location
            menuLocation = Point.Empty;
            menuLocation.X += (int)(control.Width * controlX); // Correct menu location by specified relative parameter.
            menuLocation.Y += (int)(control.Height * controlY);
            // The menu factors shift by fractions of the menu's own size. For example, with an
            // 80-pixel-wide menu, menuX = -1 moves it 80 pixels left, so its right edge lines up
            // with the point chosen on the control.
            menuLocation.X += (int)(menu.Width * menuX);

            menuLocation.Y += (int)(menu.Height * menuY);
            menuLocation.X += xPadding;
            menuLocation.Y += yPadding;
            menuLocation.X += controlRectangle.X;
            menuLocation.Y += controlRectangle.Y;

            // Correct X position.
            menuLocation.X -= (control.Width - control.ClientRectangle.Width) / 2;

            // Correct Y position.
            menuLocation.Y -= (control.Height - control.ClientRectangle.Height) / 2;

            // The computed point is interpreted relative to the control, after half of the
            // control's non-client border has been subtracted on each axis.
            menu.Show(control, menuLocation);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetImageDropEffect(DragEventArgs dragArgs, DragDropEffects targetDropEffect, ImageDropDataTypes imageDropDataType)
        {
            // The effect is None when no format allowed by the mask is present, which refuses the
            // drop.
            if (!IsImageDropDataPresents(dragArgs, imageDropDataType)) dragArgs.Effect = DragDropEffects.None;
            else dragArgs.Effect = targetDropEffect;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsImageDropDataPresents(DragEventArgs dragArgs, ImageDropDataTypes imageDropDataType)
        {
            // The checks run in order and return true on the first allowed format that is present.
            if (HasDropDataType(ImageDropDataTypes.Path, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(string))) return true;
            if (HasDropDataType(ImageDropDataTypes.PathsList, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(List<string>))) return true;
            // The PathsList flag accepts either a List<string> or a string array.
            if (HasDropDataType(ImageDropDataTypes.PathsList, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(string[]))) return true;
            if (HasDropDataType(ImageDropDataTypes.SystemFileDrop, imageDropDataType) && dragArgs.Data.GetDataPresent(DataFormats.FileDrop)) return true;
            if (HasDropDataType(ImageDropDataTypes.DirectoryNode, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs))) return true;

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetImageDropPaths(DragEventArgs dragArgs, ImageDropDataTypes imageDropDataType)
        {
            List<string> paths = new List<string>();

            if (IsImageDropDataPresents(dragArgs, imageDropDataType))
            {
                // In this else-if chain only the first matching format is read, so a single string
                // takes priority over a list.
                if (HasDropDataType(ImageDropDataTypes.Path, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(string))) { paths.Add((string)dragArgs.Data.GetData(typeof(string))); } else
                if (HasDropDataType(ImageDropDataTypes.PathsList, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(List<string>))) { paths.AddRange((List<string>)dragArgs.Data.GetData(typeof(List<string>))); } else
                if (HasDropDataType(ImageDropDataTypes.PathsList, imageDropDataType) && dragArgs.Data.GetDataPresent(typeof(string[]))) { paths.AddRange((string[])dragArgs.Data.GetData(typeof(string[]))); } else
                {
                    // This branch is reached when no allowed string or list format matched, and it
                    // tests the file-drop and tree-node formats by presence alone.
                    if (dragArgs.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        foreach (string path in (string[])dragArgs.Data.GetData(DataFormats.FileDrop))
                        {
                            // The patterns have the form "*" plus an extension, which matches the
                            // comparison made further down.
                            String[] supportedFilesFormats = Dranefen.General.Imaging.Extensions.GetSupportedImageFilesExtensions("*", String.Empty);

                            // Each dropped path is first treated as a directory, and the supported
                            // files at its top level are listed.
                            List<string> filePaths = Files.ListFilesRaw(path, supportedFilesFormats, SearchOption.TopDirectoryOnly);

                            if (filePaths.Count > 0)
                            {
                                paths.AddRange(filePaths);
                            }
                            else
                            {
                                // When no files were listed, the path is treated as a single file.
                                // For example, "photo.JPG" becomes "*.jpg" and is kept if that
                                // pattern is in the list.
                                FileInfo file = new FileInfo(path);

                                if (Array.IndexOf(supportedFilesFormats, "*" + file.Extension.ToLower()) >= 0) { paths.Add(path); }
                            }
                        }
                    }
                    else if (dragArgs.Data.GetDataPresent(typeof(GraphicTreeDragNodeEventArgs)))
                    {
                        GraphicTreeDragNodeEventArgs nodeArgs = dragArgs.Data.GetData(typeof(GraphicTreeDragNodeEventArgs)) as GraphicTreeDragNodeEventArgs;

                        // Each folder node adds the supported files at the top level of its
                        // logical path.
                        foreach (FolderTreeNode node in nodeArgs.Collection)
                        {
                            paths.AddRange(Dranefen.General.Files.ListFilesRaw(node.LogicalNode.Path, Dranefen.General.Imaging.Extensions.GetSupportedImageFilesExtensions("*", String.Empty), SearchOption.TopDirectoryOnly));
                        }
                    }
                }
            }

            // Returns an empty list when no allowed data is present.
            return paths;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasDropDataType(ImageDropDataTypes dataType, ImageDropDataTypes imageDropDataType)
        {
            // For example, a mask of Path|SystemFileDrop equals 5. For PathsList (2), 5 & 2 = 0,
            // which is not 2, so it gives false. For Path (1), 5 & 1 = 1, so it gives true.
            return imageDropDataType == ImageDropDataTypes.All || (dataType & imageDropDataType) == dataType;
        }
    }
}
