/*
 * Outcome of an execution step: success, failure or left unprocessed.
 */
namespace Dranefen.PluginsInterface.Automation
{
	public enum ExecutionResult
	{
		Success = 0,
		Failure = 1,
		Unprocessed = 2,
	}
}
