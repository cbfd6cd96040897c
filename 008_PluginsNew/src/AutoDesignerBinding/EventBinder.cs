/*
 * Connects an XmlBasedTemplate's item and item-configuration requests to the plugin registry, so
 * that each request is answered with a new instance of a registered type. Each handler uses a Guid
 * lookup when the event args carry a non-empty Guid, and otherwise a key lookup. It then creates
 * the type through its parameterless constructor and stores the result back in the event args.
 * Requests only get answered after Subscribe has attached the handlers.
 */
using System;
using System.Runtime.CompilerServices;
using Dranefen.Plugins.AutoDesigner;
using Dranefen.PluginServices;
using Dranefen.PluginsInterface.AutoDesigner;

namespace AutoDesignerBinding
{
    static class EventBinder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Subscribe(XmlBasedTemplate XmlBasedTemplate)
        {
            XmlBasedTemplate.ItemRequest += OnItemRequest;
            XmlBasedTemplate.ItemConfigurationRequest += OnItemConfigurationRequest;
        }

        //item configuration request
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnItemConfigurationRequest(object sender, ItemConfigRequestEventArgs e)
        {
            Type itemType = null;

            //for gui item config request
            if (e.ItemConfigGuid != Guid.Empty)
            {
                itemType = PluginsManager.AutoDesignerConfigItems[e.ItemConfigGuid].Type;
            }
            //for non gui item config request
            else
            {
                // The key path reaches the registry through KeyBasedControllers, so e.Key must
                // actually be a String for this cast to succeed.
                itemType = ((KeyBasedControllers)PluginsManager.AutoDesignerConfigItems)[(String)e.Key].Type;
            }

            // The 'as' cast leaves e.ItemConfig null, rather than throwing, when the created type
            // is not an ItemConfiguration.
            e.ItemConfig = Activator.CreateInstance(itemType) as ItemConfiguration;
        }

        //item request
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void OnItemRequest(object sender, ItemRequestEventArgs e)
        {
            Type itemType = null;

            // for gui request
            if (e.ItemGuid != Guid.Empty)
            {
                itemType = ((BaseController)((BaseControllers)PluginsManager.AutoDesignerItems)[e.ItemGuid]).Type;
            }
            //for key based request
            else
            {
                itemType = PluginsManager.AutoDesignerItems[e.Key].Type;
            }

            // Likewise, e.Item ends up null if the created object is not an Item.
            e.Item = Activator.CreateInstance(itemType) as Item;
        }
    }
}
