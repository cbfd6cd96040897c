/*
 * Looks up a readable parameter value by its name through an indexer.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableVariableParamaters
	{
		IReadableParameterValue this[string name]
		{
			get;
		}
	}
}
