/*
 * Lists the edit platforms for variables, with NotDefined as zero, and is marked serializable.
 */
using System;

namespace Dranefen.PluginsInterface.Automation
{
	[Serializable]
	public enum VariableEditPlatforms
	{
		NotDefined = 0,
		TextBox = 1,
		NumericUpDown = 2,
		NumericInteger = 3,
		NumericFloating = 4,
		Values = 5,
		Filename = 6,
		Folder = 7,
		Checkbox = 8,
	}
}
