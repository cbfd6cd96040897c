/*
 * Lists the edit platforms for a parameter, with NotDefined as zero; the enum is marked
 * serializable.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	[Serializable]
	public enum EditPlatforms
	{
		NotDefined = 0,
		TextBoxWithVariables = 1,
		TextBox = 2,
		NumericUpDown = 3,
		NumericInteger = 4,
		NumericFloating = 5,
		Values = 6,
		Filename = 7,
		Folder = 8,
		Checkbox = 9,
	}
}
