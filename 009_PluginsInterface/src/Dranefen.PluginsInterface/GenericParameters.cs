namespace Dranefen.PluginsInterface
{
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// A collection representing maintainable, generic parameter-collection for IGenericPlugin
	/// </summary>
	public class GenericParameters {
		
	#region Ubstract definitions
		
		private Dictionary<String, String> parameters = new Dictionary<String, String>();
		
		#endregion Ubstract definitions
		
		#region Public methods definitions
		
		/// <summary>
		/// Sets a key and value
		/// </summary>
		/// <param name="name">Key name</param>
		/// <param name="value">Key value</param>
		public void Add(String name, String value) {
			this.parameters.Add(name, value);
		}
		
		/// <summary>
		/// Gets a value by a given key-name
		/// </summary>
		/// <param name="name">(Case sensetive) key name</param>
		/// <returns>Key's value</returns>
		public String this[String name] {
			get {
				return this.parameters[name];
			}
		}
		
		#endregion Public methods definitions
	}
}
