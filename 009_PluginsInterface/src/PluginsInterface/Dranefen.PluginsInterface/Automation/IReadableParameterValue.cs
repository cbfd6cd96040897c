/*
 * Read-only access to a parameter's value as a string.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableParameterValue
	{
		string Value
		{
			get;
		}
	}
}
