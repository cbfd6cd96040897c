/*
 * Handles the command line options that open the file browser or a slideshow, and supplies the
 * browser's per-item actions. ParseArgument matches one argument against the known options and
 * passes the arguments after it to ViewFiles or ShowSlideshow, each of which blocks in
 * Application.Run until its form closes. RegisterActions wires OnDelete, OnOpen, OnTransform and
 * OnSlideshow into a FileListForm. Each of these reports its outcome through context.Succeeded and
 * shows a message box when it catches an exception. Open and slideshow actions start a new process
 * from the application folder rather than opening a form in this one.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using Dranefen.General;
using Dranefen.Global;
using Dranefen.Visions;

using Dranefen.GUI;

using Dranefen.GUI.Controls;
using Dranefen.Thumbnails;
using Dranefen.Thumbnails.FilterSystem;

public static class CommandLineHandler
{
	// Processes one command line option and executes the command
	// returns false if the option is not known
	public static bool ParseArgument(string[] args, ref int c, ref bool cInc)
	{
		bool handled = true;
		string option = args[c].Trim();

		if (option == StringDecryptor.DecryptString(-949704828))
		{
			c++;
			ViewFiles(args, c);
			// For either known option cInc ends false. In a terminal session the slideshow option
			// is still accepted, but c is not moved and no form opens.
			cInc = false;
		}
		else if (option == StringDecryptor.DecryptString(-949705616))
		{
			if (!MainApplication.IsTerminalSession())
			{
				c++;
				ShowSlideshow(args, ref c);
			}
			cInc = false;
		}
		else
		{
			handled = false;
		}
		return handled;
	}

	internal static void RegisterActions(FileListForm form)
	{
		form.SetDeleteHandler(new FileListForm.ItemActionHandler(OnDelete));
		form.SetOpenHandler(new FileListForm.ItemActionHandler(OnOpen));
		form.SetTransformHandler(new FileListForm.ItemActionWithArgsHandler(OnTransform));
		form.SetSlideshowHandler(new FileListForm.ItemActionHandler(OnSlideshow));
	}

	private static void ViewFiles(string[] args, int c)
	{
		ThumbnailsManager.ThumbnailsQuality = MainApplication.Configuration.ThumbnailsQuality;
		FileListForm mv = null;
		string[] fileList = null;
		string option = args[c].Trim();

		if (option == StringDecryptor.DecryptString(-949623426))
		{
			// View folder
			string folder = args[++c];
			// The folder listed is Path.GetDirectoryName of the argument, so the argument names
			// something inside it. For example a/b/c.jpg lists a/b, while a/b lists a.
			fileList = Files.GetFilesFromFolder(Path.GetDirectoryName(folder), SearchOption.TopDirectoryOnly);
			mv = new FileListForm(fileList, folder, true);
		}
		else if (option == StringDecryptor.DecryptString(-949623461))
		{
			// View file(s)
			fileList = Files.LoadListFromTemp(args[++c]);

			// A missing or empty list shows a message and leaves mv null, so no form runs.
			if (fileList == null || fileList.Length == 0)
			{
				MsgBox.Show(StringDecryptor.DecryptString(-949705601), StringDecryptor.DecryptString(-949624125), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				mv = new FileListForm(fileList, true);
			}
		}

		// An unrecognised sub-option also leaves mv null, so nothing is shown.
		if (mv != null)
		{
			PrepareForm(mv);
			RegisterActions(mv);
			Application.Run(mv);
		}
	}

	private static void ShowSlideshow(string[] args, ref int c)
	{
		string startFile = null;
		// Scans the remaining arguments. A start-file option records the argument after it, and
		// the list option loads the list, runs the slideshow and returns. An empty list only shows
		// a message and the scan goes on, so if no list loads, the loop ends at args.Length
		// without opening anything.
		while (c < args.Length)
		{
			if (args[c].Trim() == StringDecryptor.DecryptString(-949705659))
			{
				startFile = args[++c];
			}
			if (args[c].Trim() == StringDecryptor.DecryptString(-949623461))
			{
				string[] fileList = Files.LoadListFromTemp(args[++c]);

				if (fileList == null || fileList.Length == 0)
				{
					MsgBox.Show(StringDecryptor.DecryptString(-949705673), StringDecryptor.DecryptString(-949624125), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					// Without an explicit start file the slideshow begins at the first listed
					// file.
					if (string.IsNullOrEmpty(startFile))
					{
						startFile = fileList[0];
					}
					Application.Run(new SlideshowForm(fileList, startFile, true));
					return;
				}
			}
			c++;
		}
	}

	private static void OnSlideshow(object sender, FileListForm.ItemContext context)
	{
		try
		{
			// Builds a list of the images at the top level of the clicked file's folder, then
			// passes both the file and that list to a new process.
			string listFile = Files.CreateImageListFromFolder(Path.GetDirectoryName(context.GetFile().FullName), SearchOption.TopDirectoryOnly);
			Process.Start(new ProcessStartInfo(Path.Combine(MainApplication.ApplicationLocation, StringDecryptor.DecryptString(-949623792)), string.Format(StringDecryptor.DecryptString(-949705697), context.GetFile().FullName, listFile)));
			context.Succeeded = true;
		}
		catch (Exception ex)
		{
			MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949705492), ex.Message), StringDecryptor.DecryptString(-949705542), MessageBoxButtons.OK, MessageBoxIcon.Hand, sender as Control);
			context.Succeeded = false;
		}
	}

	private static void OnTransform(object sender, FileListForm.ItemTransformContext context)
	{
		// Each command maps to exactly one operation in this single slot. A command with no case
		// leaves the slot null.
		IPhotoSource[] operations = new IPhotoSource[1];
		switch (context.GetCommand())
		{
			case CommandId.RotateRight:
				operations[0] = new RotateFlipOperation(RotateFlipType.Rotate90FlipNone);
				break;
			case CommandId.RotateLeft:
				operations[0] = new RotateFlipOperation(RotateFlipType.Rotate270FlipNone);
				break;
			case CommandId.FlipHorizontal:
				operations[0] = new RotateFlipOperation(RotateFlipType.RotateNoneFlipX);
				break;
			case CommandId.FlipVertical:
				// A vertical flip is expressed as a 180 degree rotation plus a horizontal flip,
				// which gives the same image.
				operations[0] = new RotateFlipOperation(RotateFlipType.Rotate180FlipX);
				break;
			case CommandId.Resize800x600:
				operations[0] = new ThumbnailOptions(800, 600);
				break;
			case CommandId.Resize1024x768:
				operations[0] = new ThumbnailOptions(1024, 768);
				break;
			case CommandId.Resize1280x960:
				operations[0] = new ThumbnailOptions(1280, 960);
				break;
			case CommandId.Resize1600x1200:
				operations[0] = new ThumbnailOptions(1600, 1200);
				break;
			case CommandId.Resize1920x1440:
				operations[0] = new ThumbnailOptions(1920, 1440);
				break;
			case CommandId.ResizeDefault:
				operations[0] = new ThumbnailOptions();
				break;
			case CommandId.Enlarge:
				// Enlarge and Shrink pass a single float, 2 or 0.5, instead of a width and height.
				operations[0] = new ThumbnailOptions(2f);
				break;
			case CommandId.Shrink:
				operations[0] = new ThumbnailOptions(0.5f);
				break;
			case CommandId.Grayscale:
				operations[0] = new BitmapFilter(FilterKind.Grayscale);
				break;
			case CommandId.Sepia:
				operations[0] = new BitmapFilter(FilterKind.Sepia);
				break;
			case CommandId.Negative:
				operations[0] = new BitmapFilter(FilterKind.Negative);
				break;
			default:
				break;
		}

		if (operations != null)
		{
			string[] files = new string[1];
			files[0] = context.GetFile().FullName;
			// The one file and its one operation run through ConversionProgressForm as a modal
			// dialog. The item counts as succeeded only when the dialog returns OK.
			ConversionProgressForm progress = new ConversionProgressForm(files, operations, false);
			DialogResult result = progress.ShowDialog(sender as Control);
			context.Succeeded = result == DialogResult.OK;
			return;
		}
		context.Succeeded = false;
	}

	private static void OnOpen(object sender, FileListForm.ItemContext context)
	{
		try
		{
			Process.Start(Path.Combine(MainApplication.ApplicationLocation, StringDecryptor.DecryptString(-949623792)), string.Format(StringDecryptor.DecryptString(-949705571), context.GetFile().FullName));
			context.Succeeded = true;
		}
		catch (Exception ex)
		{
			MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949705356), context.GetFile().FullName, ex.Message), StringDecryptor.DecryptString(-949705400), MessageBoxButtons.OK, MessageBoxIcon.Hand, sender as Control);
			context.Succeeded = false;
		}
	}

	private static void OnDelete(object sender, FileListForm.ItemContext context)
	{
		try
		{
			// Any exception here is shown together with the file name, and the item is marked as
			// not succeeded.
			Files.RecycleBin.Send(context.GetFile().FullName);
			context.Succeeded = true;
		}
		catch (Exception ex)
		{
			MsgBox.Show(string.Format(StringDecryptor.DecryptString(-949705435), context.GetFile().FullName, ex.Message), StringDecryptor.DecryptString(-949705230), MessageBoxButtons.OK, MessageBoxIcon.Hand, sender as Control);
			context.Succeeded = false;
		}
	}

	static void PrepareForm(SkinnedForm mv)
	{
		// Only ViewFiles calls this, for the browser form that becomes the main window of
		// Application.Run.
		mv.ShowInTaskbar = true;
		mv.StartPosition = FormStartPosition.CenterScreen;
		mv.SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);

	}
}
