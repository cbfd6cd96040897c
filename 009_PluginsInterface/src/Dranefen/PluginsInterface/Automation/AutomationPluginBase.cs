namespace Dranefen.PluginsInterface.Automation
{
    /// <summary>
    /// Provides a base class for plugins that take part in automation rules.
    /// </summary>
    public abstract class AutomationPluginBase : ParameterizedPluginBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AutomationPluginBase"/> class.
        /// </summary>
        /// <param name="configuration">Configuration of the plugin.</param>
        public AutomationPluginBase(StateEnabledPluginConfiguration configuration) : base(configuration) { }
    }

    /// <summary>
    /// Provides a base class for the data of a node of an automation rule.
    /// </summary>
    public abstract class RuleBase
    {
    }

    /// <summary>
    /// Provides a base class for the properties of an automation rule.
    /// </summary>
    public class RuleProperties
    {
    }
}
