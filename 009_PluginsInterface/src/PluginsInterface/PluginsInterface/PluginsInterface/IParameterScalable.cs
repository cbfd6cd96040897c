namespace Dranefen.PluginsInterface
{
	public interface IParameterScalable
	{
		/// <summary>
		/// Returns plugin parameters scaled by the given ratio.
		/// </summary>
		PluginParameters Scale(double ratio);
	}
}
