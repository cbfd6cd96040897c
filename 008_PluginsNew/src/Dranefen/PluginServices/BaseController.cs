using System;
using Dranefen.PluginsInterface;

namespace Dranefen.PluginServices
{
	/// <summary>
	/// Holds a type the application provides as a plugin or an AutoDesigner item, found by its <see cref="Guid"/> and its <see cref="KeyAttribute"/>.
	/// </summary>
	public class BaseController
	{
		private Type m_Type;

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseController"/> class.
		/// </summary>
		/// <param name="type">The type held, or <see langword="null"/> when a derived controller creates its instances otherwise.</param>
		public BaseController(Type type)
		{
			m_Type = type;
		}

		/// <summary>
		/// Gets the type held.
		/// </summary>
		public Type Type
		{
			get { return m_Type; }
		}

		/// <summary>
		/// Gets the <see cref="Guid"/> of the type held.
		/// </summary>
		public virtual Guid PluginGuid
		{
			get { return m_Type == null ? Guid.Empty : m_Type.GUID; }
		}

		/// <summary>
		/// Gets the key the type held is requested by, or <see langword="null"/> when it has none.
		/// </summary>
		public virtual string Key
		{
			get
			{
				if (m_Type == null) return null;
				KeyAttribute key = Attribute.GetCustomAttribute(m_Type, typeof(KeyAttribute)) as KeyAttribute;
				return key == null ? null : key.Key;
			}
		}
	}
}
