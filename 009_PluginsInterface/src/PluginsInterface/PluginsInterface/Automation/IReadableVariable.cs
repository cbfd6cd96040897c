/*
 * Read-only variable that adds named parameters to the base variable identity.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public interface IReadableVariable : IReadableVariableBase
	{
		IReadableVariableParamaters Parameters
		{
			get;
		}
	}
}
