/*
 * Contract for running an automation from a start rule node and stopping it, reporting Playing and
 * Aborting state, and collecting events raised by rules and plugins.
 */
using Dranefen.General;

namespace Dranefen.PluginsInterface.Automation
{
	public interface IAutomationPlayer
	{
		void Play(IRuleNode processStartNode);

		void Stop();

		bool TreatWarningsAsErrors
		{
			get;
			set;
		}

		bool Playing
		{
			get;
		}

		bool Aborting
		{
			get;
		}

		void AddAutomationEvent(IRule rule, AutomationPluginBase sourcePlugin, IReadonlyFilenameBuilder affectedFile, EventTypes eventType, string message, string details);
	}
}
