/*
 * Defines event data that carries a FullPhotoDetails and its ID, and BitmapFilter, an IPhotoSource
 * that runs a filtering plugin over a bitmap. The BitmapFilter constructor fixes the title once
 * from the FilterKind. TryGetThumbnail then builds a FilterProcessor around the passed frame and
 * sets its thread count from MainApplication.Configuration. It fetches the matching plugin from
 * PluginsManager.FilteringPlugins and applies it with kind-specific parameters.
 */
using System;
using System.Drawing;
using Dranefen.Global;
using Dranefen.FlickrServices;
using Dranefen.PluginServices;
using Dranefen.PluginServices.Filtering;
using Dranefen.PluginsInterface;

public class PhotoDetailsEventArgs : EventArgs{
    private FullPhotoDetails user;
    private string id;
    /// <summary>
    /// ID is read from photoItem right away, so a null photoItem throws here rather than when the
    /// args are used.
    /// </summary>
    public PhotoDetailsEventArgs(FullPhotoDetails photoItem)
	{
        id = photoItem.ID;
        user = photoItem;
	}
	
	public string GetPhotoId(){
	        return id;
	}
	
	public FullPhotoDetails GetPhotoDetails(){
            return user;
    }
}
public sealed class BitmapFilter : IPhotoSource{
    private string _sourceBoardNames;
    FilterKind _filter;
    /// <summary>
    /// Blur, Emboss and Negative get their title from StringDecryptor.DecryptString; every other
    /// kind uses its enum name as the title.
    /// </summary>
    public BitmapFilter(FilterKind filter){
       _filter = filter;
       switch(_filter)
            {
                case FilterKind.Blur:
                    _sourceBoardNames = StringDecryptor.DecryptString(-949648140);
                    break;
                case FilterKind.Emboss:
                    _sourceBoardNames = StringDecryptor.DecryptString(-949648149);
                    break;
                case FilterKind.Negative:
                    _sourceBoardNames = StringDecryptor.DecryptString(-949648166);
                    break;
                default:
                    _sourceBoardNames = _filter.ToString();
                    break;
            }

    }
    public string GetTitle()
    {
            return _sourceBoardNames;
    }
    /// <summary>
    /// Always reports more items, so a caller looping on HasMore will not stop on this source's
    /// account.
    /// </summary>
    public bool HasMore()
    {
            return true;
    }
         /// <summary>
         /// Returns true in every branch; the only way to report failure is an exception from the
         /// plugin lookup or from Apply.
         /// </summary>
         public bool TryGetThumbnail(string path, ref Bitmap frame)
        {
            FilterProcessor processor = new FilterProcessor(frame);
            processor.TotalThreads = MainApplication.Configuration.TotalThreads;
            processor.EnableMultiThreadingOnWait = true;
            switch(_filter)
            {
                case FilterKind.Blur:
                    // If the entry is not a FilteringPluginController, the as cast yields null and
                    // the Instance access on the next lines throws.
                    FilteringPluginController blurFilter = PluginsManager.FilteringPlugins[ StringDecryptor.DecryptString(-949648177) ] as FilteringPluginController;
                    GenericParameters blurParam = new GenericParameters();
                    blurParam.Add( StringDecryptor.DecryptString(-949648222), StringDecryptor.DecryptString(-949648236) );
                    // The generic key/value parameters are converted against this plugin's own
                    // instance by FromGenericForm before being applied.
                    processor.Apply(blurFilter.Instance, PluginParameters.FromGenericForm(blurFilter.Instance as IGenericPlugin, blurParam), true);
                    break;
                case FilterKind.Emboss:
                    GenericParameters embossParam = new GenericParameters();
                    embossParam.Add( StringDecryptor.DecryptString(-949648253), StringDecryptor.DecryptString(-949648016) );
                    embossParam.Add( StringDecryptor.DecryptString(-949648006), StringDecryptor.DecryptString(-949648023) );
                    FilteringPluginController embossFilter = PluginsManager.FilteringPlugins[ StringDecryptor.DecryptString(-949648048) ] as FilteringPluginController;
                    processor.Apply(embossFilter.Instance, PluginParameters.FromGenericForm(embossFilter.Instance as IGenericPlugin, embossParam), true);
                    break;
                    
                case FilterKind.Negative:
                    FilteringPluginController negativeFilter = PluginsManager.FilteringPlugins[ StringDecryptor.DecryptString(-949648061) ] as FilteringPluginController;
                    // Negative is applied with no parameters at all.
                    processor.Apply(negativeFilter.Instance, (PluginParameters)null, true);
                    break;
                default:
                    // Other kinds look up the plugin by their lowercased enum name, so a member
                    // named Grayscale would use the key "grayscale".
                    processor.Apply((PluginsManager.FilteringPlugins[ _filter.ToString().ToLowerInvariant() ] as FilteringPluginController).Instance, (PluginParameters)null, true);
                    break;
            }
            processor = null;
            return true;
        }
        /// <summary>
        /// Returns the given name unchanged.
        /// </summary>
        public string ResolveUrl(string fullName)
        {
            return fullName;
        }
            
}
