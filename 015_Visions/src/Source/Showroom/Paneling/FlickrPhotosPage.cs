using Dranefen.FlickrServices;

#region PhotosPageProvider
/// <summary>
/// Represents function allows to load photos / photosets in page
/// </summary>
/// <param name="page">Page to load photos / photosets</param>
/// <param name="perPage">Photos / photosets per page</param>
/// <param name="parameters">Extended parameters</param>
/// <returns>Loaded flickr photo / photoset page</returns>
public delegate IPhotosPage PhotosPageProvider(long page, long perPage, params object[] parameters);
#endregion
