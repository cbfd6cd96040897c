namespace Dranefen.PluginsInterface
{
	using System;
	
	/// <summary>
	/// There are plugins in the Dranefen family of extensibilities that
	/// save/load settings by using generic collections in order to be
	/// more comfortable and lucent there but the settings are meant to
	/// be converted to more specific parameter classes.
	/// That's what this IGenericPlugin interface's for.
	/// </summary>
	public interface IGenericPlugin {
		/// <summary>
		/// Convert the generic collection passed in to a real
		/// argument class.
		/// </summary>
		/// <param name="parameters">The parameters to convert</param>
		/// <returns>The converted class</returns>
		PluginParameters ConvertGenericParameters(GenericParameters parameters);
	}
}
