/*
 * Lets an item fill itself from an XML node within an XML-based template.
 */
using System.Xml;
using Dranefen.Plugins.AutoDesigner;

namespace Dranefen.PluginsInterface.AutoDesigner
{
	public interface IXmlParsableItem
	{
		void ParseItem(XmlBasedTemplate template, XmlNode node);
	}
}
