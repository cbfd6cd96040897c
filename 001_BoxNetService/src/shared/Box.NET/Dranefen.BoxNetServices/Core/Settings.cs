/*
 * Enums for service options; BoxNetPermissions holds single-bit flags combined with OR, the others
 * are exclusive choices.
 */
using System;


namespace Dranefen.BoxNetServices
{
	[Flags]
	public enum BoxNetPermissions
	{
		None = 0,
		Download = 0x01,
		Delete = 0x02,
		Rename = 0x04,
		Share = 0x08,
		Upload = 0x10,
		View = 0x20
	}

	public enum UploadMode
	{
		Upload = 0,
		Overwrite = 1,
		NewCopy = 2
	}

	public enum BackupFolderNameStyle
	{
		Normal = 0,
		Extended
	}
}
