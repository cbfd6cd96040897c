/*
 * Handles command-line startup modes before normal startup. TryParseArguments checks the argument
 * at index against two switches: one opens the main form, the other runs a batch conversion.
 * Either one sets continueStartup to false. RunConversion walks the remaining arguments, turning
 * an operation name into IPhotoSource objects through a lazily built name table and
 * CreateOperations, until a file or list switch builds the progress form, which then runs modally.
 * The form receives its operations when it is built, so the operation switch must come before the
 * file switch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.GUI;
using Dranefen.Visions;

public static class StartupLauncher
{
	/// <summary>
	/// Filled on first use by GetOperationIndexByName and reused afterwards.
	/// </summary>
	private static Dictionary<string, int> operationIndexByName;

	/// <summary>
	/// index is advanced past consumed arguments. An unrecognised argument returns false and leaves
	/// index and continueStartup untouched.
	/// </summary>
	public static bool TryParseArguments(string[] args, ref int index, ref bool continueStartup)
	{
		bool handled = true;
		string argument = args[index].Trim();

		if (argument == StringDecryptor.DecryptString(-949623650))
		{
			index = index + 1;
			RunMainForm(args, index);
			continueStartup = false;
		}
		else if (argument == StringDecryptor.DecryptString(-949623670))
		{
			index = index + 1;
			RunConversion(args, ref index);
			continueStartup = false;
		}
		else
			handled = false;

		return handled;
	}

	/// <summary>
	/// With no further argument the default form opens. If the next argument is the file switch,
	/// the argument after it goes to the constructor. Any other argument leaves form null and
	/// nothing runs. index is passed by value, so the caller's index does not move.
	/// </summary>
	private static void RunMainForm(string[] args, int index)
	{
		MainForm2 form = null;
		if (index < args.Length)
		{
			if (args[index].Trim() == StringDecryptor.DecryptString(-949623426))
			{
				index = index + 1;
				form = new MainForm2(args[index]);
			}
		}
		else
			form = new MainForm2();

		if (form != null)
		{
			// The skin colour is applied before Application.Run, which blocks until the form
			// closes.
			form.SkinDesign.ApplyColorToAll(Dranefen.Global.MainApplication.Configuration.SkinBaseColor);
			Application.Run(form);
		}
	}

	/// <summary>
	/// Values 0 to 15 line up with the cases of CreateOperations. Dictionary.Add throws on a
	/// duplicate key, so the sixteen names must differ.
	/// </summary>
	private static Dictionary<string, int> GetOperationIndexByName()
	{
		if (operationIndexByName == null)
		{
			Dictionary<string, int> lookup = new Dictionary<string, int>(16);
			lookup.Add(StringDecryptor.DecryptString(-949623477), 0);
			lookup.Add(StringDecryptor.DecryptString(-949623520), 1);
			lookup.Add(StringDecryptor.DecryptString(-949623522), 2);
			lookup.Add(StringDecryptor.DecryptString(-949623308), 3);
			lookup.Add(StringDecryptor.DecryptString(-949623316), 4);
			lookup.Add(StringDecryptor.DecryptString(-949623357), 5);
			lookup.Add(StringDecryptor.DecryptString(-949623367), 6);
			lookup.Add(StringDecryptor.DecryptString(-949623377), 7);
			lookup.Add(StringDecryptor.DecryptString(-949623420), 8);
			lookup.Add(StringDecryptor.DecryptString(-949624195), 9);
			lookup.Add(StringDecryptor.DecryptString(-949624239), 10);
			lookup.Add(StringDecryptor.DecryptString(-949624255), 11);
			lookup.Add(StringDecryptor.DecryptString(-949624269), 12);
			lookup.Add(StringDecryptor.DecryptString(-949624282), 13);
			lookup.Add(StringDecryptor.DecryptString(-949624295), 14);
			lookup.Add(StringDecryptor.DecryptString(-949624310), 15);
			operationIndexByName = lookup;
		}
		return operationIndexByName;
	}

	/// <summary>
	/// Each known index yields a one-element array, e.g. 5 gives ThumbnailOptions(1024, 768). Any
	/// other index gives null.
	/// </summary>
	private static IPhotoSource[] CreateOperations(int operationIndex)
	{
		switch (operationIndex)
		{
			case 0:
				return new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate90FlipNone) };
			case 1:
				return new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate270FlipNone) };
			case 2:
				return new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.Rotate180FlipX) };
			case 3:
				return new IPhotoSource[] { new RotateFlipOperation(RotateFlipType.RotateNoneFlipX) };
			case 4:
				return new IPhotoSource[] { new ThumbnailOptions(800, 600) };
			case 5:
				return new IPhotoSource[] { new ThumbnailOptions(1024, 768) };
			case 6:
				return new IPhotoSource[] { new ThumbnailOptions(1280, 960) };
			case 7:
				return new IPhotoSource[] { new ThumbnailOptions(1600, 1200) };
			case 8:
				return new IPhotoSource[] { new ThumbnailOptions(1920, 1440) };
			case 9:
				return new IPhotoSource[] { new ThumbnailOptions() };
			case 10:
				return new IPhotoSource[] { new ThumbnailOptions(0.5f) };
			case 11:
				return new IPhotoSource[] { new ThumbnailOptions(2f) };
			case 12:
				return new IPhotoSource[] { new BitmapFilter(FilterKind.Grayscale) };
			case 13:
				return new IPhotoSource[] { new BitmapFilter(FilterKind.Sepia) };
			case 14:
				return new IPhotoSource[] { new BitmapFilter(FilterKind.Negative) };
			case 15:
				return new IPhotoSource[] { new ImageExportDialog() };
			default:
				return null;
		}
	}

	private static void RunConversion(string[] args, ref int index)
	{
		IPhotoSource[] operations = null;
		ConversionProgressForm form = null;

		// Stops at the end of args or as soon as a form exists, so arguments after the file or
		// list value are not read.
		while (index < args.Length && form == null)
		{
			string argument = args[index].Trim();

			// An unknown name is ignored and the earlier choice kept. A later known name replaces
			// an earlier one.
			if (argument == StringDecryptor.DecryptString(-949623443))
			{
				index = index + 1;
				string operationName = args[index].Trim();
				int operationIndex;
				if (GetOperationIndexByName().TryGetValue(operationName, out operationIndex))
				{
					IPhotoSource[] created = CreateOperations(operationIndex);
					if (created != null)
						operations = created;
				}
			}
			else if (argument == StringDecryptor.DecryptString(-949623426))
			{
				index = index + 1;
				form = new ConversionProgressForm(new string[] { args[index] }, operations);
			}
			else if (argument == StringDecryptor.DecryptString(-949623461))
			{
				index = index + 1;
				// An empty or missing list shows a message, but the form is still built with that
				// value.
				string[] files = Files.LoadListFromTemp(args[index]);
				if (files == null || files.Length == 0)
				{
					MsgBox.Show(StringDecryptor.DecryptString(-949624072), StringDecryptor.DecryptString(-949624125), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				form = new ConversionProgressForm(files, operations);
			}

			// Steps past the switch's value or an unrecognised argument. Trace for [conv, op,
			// name, file, path]: index 1 reads name and moves to 3; file reads path, builds the
			// form, and moves to 5.
			index = index + 1;
		}

		// Without a file or list switch no form exists and nothing runs.
		if (form != null)
		{
			PrepareForm(form);
			Application.Run(form);
		}
	}

	private static void PrepareForm(SkinnedForm form)
	{
		form.ShowInTaskbar = true;
		form.StartPosition = FormStartPosition.CenterScreen;
		form.SkinDesign.ApplyColorToAll(Dranefen.Global.MainApplication.Configuration.SkinBaseColor);
	}
}
