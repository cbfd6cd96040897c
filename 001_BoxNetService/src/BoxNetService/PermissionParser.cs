/*
 * Turns a string of letter flags into one combined BoxNetPermissions value, adding one flag for
 * each recognised letter.
 */
using System.Runtime.CompilerServices;
using Dranefen.BoxNetServices;

namespace Permissions
{
	internal static class PermissionParser
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BoxNetPermissions Parse(string value)
		{
			BoxNetPermissions boxNetPermissions = BoxNetPermissions.None;
			if (string.IsNullOrEmpty(value))
			{
				return boxNetPermissions;
			}
			for (int num = 0; num < value.Length; num++)
			{
				char c = value[num];
				// Letters outside these cases are skipped and repeated letters change nothing, so
				// "dvx" yields Download | View. Null or empty input gives None.
				switch (c)
				{
				case 'd':
					boxNetPermissions |= BoxNetPermissions.Download;
					break;
				case 'e':
					boxNetPermissions |= BoxNetPermissions.Delete;
					break;
				case 'n':
					boxNetPermissions |= BoxNetPermissions.Rename;
					break;
				case 's':
					boxNetPermissions |= BoxNetPermissions.Share;
					break;
				case 'u':
					boxNetPermissions |= BoxNetPermissions.Upload;
					break;
				case 'v':
					boxNetPermissions |= BoxNetPermissions.View;
					break;
				}
			}
			return boxNetPermissions;
		}
	}
}
