using System;
using System.Collections;
using Flickr.Services.ConfigManagement;
using Dranefen.General;
using Flickr;
using System.Runtime.CompilerServices;

   namespace Dranefen.FlickrServices{
     /// <summary>
     /// An object that connects to Flickr and accesses the photos available to the caller.
     /// </summary>
     public sealed partial class FlickrConnector{
       ///<summary>
       ///Returns a object of type <seealso cref="PhotoFavorites"/> containing the most recently favourited copies of the photo.
       ///Note that this method may be subject to an arbitrary length delay due to Flickr doing caching of its own on this information.
       ///</summary>
       ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public PhotoFavorites Photos_GetFavorites(string photo_id, long page){
         return Photos_GetFavorites(photo_id,page,10);
       }
       ///<summary>
       ///Returns a object of type <seealso cref="PhotoFavorites"/> containing the most recently favourited copies of the photo.
       ///Note that this method may be subject to an arbitrary length delay due to Flickr doing caching of its own on this information.
       ///</summary>
       ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
       [MethodImpl(MethodImplOptions.NoInlining)]
       public PhotoFavorites Photos_GetFavorites(string photo_id, long page,long per_page){
         Hashtable args = null;
         PhotoFavoritesResponse pfr = null;
         
         if( string.IsNullOrEmpty(photo_id)){
          throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);
         }
         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetFavorites);
         args.Add(FlickrCalls.Element_photo_id, photo_id);
         if(per_page > 0)
          args.Add(FlickrCalls.Paging_per_page, per_page.ToString());

          if(page > 0)
            args.Add(FlickrCalls.Paging_page, page.ToString());


         pfr = (PhotoFavoritesResponse) _Call(args, typeof(PhotoFavoritesResponse), EntityTypes.PhotoFavorites, photo_id);
         if(pfr.Status != ResponseStatus.OK)
            throw new FlickrException(pfr.Error);
           
         return pfr.Favorites;
       } 
      ///<summary>
      ///Returns a <seealso cref="FullPhotoDetails"/> object, complete with tags.
      ///</summary>
      ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public FullPhotoDetails Photos_GetInfo(string photo_id){
         return Photos_GetInfo(photo_id,null);
      }
      ///<summary>
      ///Returns a <seealso cref="FullPhotoDetails"/> object, complete with tags.
      ///</summary>
      ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
      ///<param name ="secret">A secret for accessing a photo via the receipt key shared on flickr.com</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public FullPhotoDetails Photos_GetInfo(string photo_id, string secret){
         Hashtable args = null;
         PhotosFullDetailsResponse pfir = null;
         
         if(string.IsNullOrEmpty(photo_id))
             throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);

         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetInfo);
         args.Add(FlickrCalls.Element_photo_id, photo_id);
         if(!string.IsNullOrEmpty(secret))         
           args.Add(FlickrCalls.Element_secret, secret);
         
         pfir = null;
         string result = null;
         if(forceRecaching){
           result = (string) FetchCachedContent(args, CachingModes.None, EntityTypes.PhotoFullDetails, photo_id);
           pfir = (PhotosFullDetailsResponse) ConvertXmlToObject(result, typeof(PhotosFullDetailsResponse));
         }
         else
           pfir = (PhotosFullDetailsResponse)_Call(args, typeof(PhotosFullDetailsResponse), EntityTypes.PhotoFullDetails, photo_id);

         if(pfir.Status != ResponseStatus.OK)
             throw new FlickrException(pfir.Error);

         if(targetProvider == TargetProvider.Hq23){ //Hq23 doesnt have a concept of description. In fact, it is likely that it supplies descriptions merely because it interprets Title wrongly
             pfir.PhotoDetails.Title = pfir.PhotoDetails.Description;
             pfir.PhotoDetails.Description = null;
         }

         CallDetails cd = (CallDetails) cacheRegistry.CachingBehaviourDetailsForEntity(EntityTypes.PhotoFullDetails, photo_id);
         if(cd != null && pfir.PhotoDetails.Dates.LastUpdate > cd.DateCalled){ //if we are in the situation where we are recaching due to a new tweak on Flickr
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoFullDetails, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoTags, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoDates, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoExif, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoPerms, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoComments, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoContent, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoFavorites, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoContexts, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.PhotoSizes, photo_id);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.UntaggedPhotoCollection, Caller.ID);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.NotInSetPhotoCollection, Caller.ID);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.RecentPhotosCollection, Caller.ID);
            cacheRegistry.HandleTabularCascadingCachingBehaviours(EntityTypes.RecentlyUpdatesPhotoCollection, Caller.ID);

            if(forceRecaching){
              cacheRegistry.AddToOptionGuide(FlickrIOObjectContainer.FromCallArgs(PrepareCallArgsForKeyComputation(args, accountToken), result, CachingModes.Custom), cacheTextTimeout, 
                FlickrCallDependancy.ProduceCacheDependancy(EntityTypes.PhotoFullDetails, photo_id));
            }
         }
           
         return pfir.PhotoDetails;
       }  
     
       ///<summary>
       ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that have no tags.      
       ///</summary>
       ///<param name ="per_page">Number of photos to return per page. Must be in [0,500]</param>
       ///<param name ="page">Which page in the result set to return</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetUntagged(long per_page, long page){
        return Photos_GetUntagged(DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,PrivacyFilters.NotDefined,null,per_page,page);
       }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing all of a users's photos that have no tags.
      ///Note that optional parameters are masked using minimum and maximum DateTimes in order to maintain CLS-Compliance.
      ///</summary>      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetUntagged(){
        return Photos_GetUntagged(DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,PrivacyFilters.NotDefined,null,(long) 100,(long) 1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that have no tags.      
      ///</summary>
      ///<param name="min_upload_date">Minimum upload date</param>
      ///<param name="max_upload_date">Maximum upload date</param>
      ///<param name="min_taken_date">Minimum taken date</param>
      ///<param name="max_taken_date">Maximum taken date</param>
      ///<param name="privacy_filter">Privacy filter</param>
      ///<param name="extras">Masked extra information for photos, (some fields are always returned with photos, e.g., owner, title and square URL).
      /// Please refer to constants.PhotoExtras and constants.LicensedPhotoExtras</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras){
          return Photos_GetUntagged(min_upload_date, max_upload_date, min_taken_date, max_taken_date, privacy_filter, extras,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that have no tags.      
      ///</summary>
      ///<param name="min_upload_date">Minimum upload date</param>
      ///<param name="max_upload_date">Maximum upload date</param>
      ///<param name="min_taken_date">Minimum taken date</param>
      ///<param name="max_taken_date">Maximum taken date</param>
      ///<param name="privacy_filter">Privacy filter</param>
      ///<param name="extras">Comma-delimited (char 44) masked extra information for photos, 
      ///i.e., <c>extras = "liscense,"date_taken,owner_name,icon_server";</c>(some fields are always returned with photos, e.g., owner, title and square URL).
      /// Please refer to <seealso cref="PhotoExtras"/> and <seealso cref="LicensedPhotoExtras"/>.</param>
      ///<param name="per_page">Number of photos to return per page. Must be between 0 and 500</param>
      ///<param name="page">Which page in the result set to return</param> 
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetUntagged(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page){
        Hashtable args = null;
        PageOfSimplePhotosResponse pospr = null;
        
         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetUntagged);

         if(min_upload_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_min_upload_date, Dates.DateToUnixTimestamp(min_upload_date));
                    
         if(max_upload_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_max_upload_date, Dates.DateToUnixTimestamp(max_upload_date));
         
         if(min_taken_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_min_taken_date, Dates.DateToMySqlDateTime(min_taken_date));
         
         if(max_taken_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_max_taken_date, Dates.DateToMySqlDateTime(max_taken_date));
             
         if(privacy_filter != PrivacyFilters.NotDefined)
           args.Add(FlickrCalls.SearchFilters_privacy_filter,privacy_filter);
        
         if(! string.IsNullOrEmpty(extras)){
           args.Add(FlickrCalls.ComposedResultGeneration_extras,extras);
         }
         if(per_page > 0)
           args.Add(FlickrCalls.Paging_per_page, per_page.ToString());

         if(page > 0)
           args.Add(FlickrCalls.Paging_page, page.ToString());
  
         pospr = (PageOfSimplePhotosResponse) _Call(args,typeof(PageOfSimplePhotosResponse), EntityTypes.UntaggedPhotoCollection, Caller.ID);

        
         if(pospr.Status != ResponseStatus.OK)
            throw new FlickrException(pospr.Error);

         return pospr.Photos;
         }
         
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that are not part of any photo sets.      
      ///</summary>
      ///<param name ="per_page">Number of photos to return per page. Must be in [0,500]</param>
      ///<param name ="page">Which page in the result set to return</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetNotInSet(long per_page, long page){
        return Photos_GetNotInSet(DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,PrivacyFilters.NotDefined,null,per_page,page);
       }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing all of a users's photos that are not part of any photo sets.
      ///Note that optional parameters are masked using minimum and maximum DateTimes in order to maintain CLS-Compliance.
      ///</summary>      
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetNotInSet(){
        return Photos_GetNotInSet(DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,PrivacyFilters.NotDefined,null,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that are not part of any photo sets.      
      ///</summary>
      ///<param name="min_upload_date">Minimum upload date</param>
      ///<param name="max_upload_date">Maximum upload date</param>
      ///<param name="min_taken_date">Minimum taken date</param>
      ///<param name="max_taken_date">Maximum taken date</param>
      ///<param name="privacy_filter">Privacy filter</param>
      ///<param name="extras">Comma-delimited (char 44) masked extra information for photos, 
      ///i.e., <c>extras = "liscense,"date_taken,owner_name,icon_server";</c>(some fields are always returned with photos, e.g., owner, title and square URL).
      /// Please refer to <seealso cref="PhotoExtras"/> and <seealso cref="LicensedPhotoExtras"/>.</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras){
          return Photos_GetNotInSet(min_upload_date, max_upload_date, min_taken_date, max_taken_date, privacy_filter, extras,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of users's photos that are not part of any photo sets.      
      ///</summary>
      ///<param name="min_upload_date">Minimum upload date</param>
      ///<param name="max_upload_date">Maximum upload date</param>
      ///<param name="min_taken_date">Minimum taken date</param>
      ///<param name="max_taken_date">Maximum taken date</param>
      ///<param name="privacy_filter">Privacy filter</param>
      ///<param name="extras">Comma-delimited (char 44) masked extra information for photos, 
      ///i.e., <c>extras = "liscense,"date_taken,owner_name,icon_server";</c>(some fields are always returned with photos, e.g., owner, title and square URL).
      /// Please refer to <seealso cref="PhotoExtras"/> and <seealso cref="LicensedPhotoExtras"/>.</param>
      ///<param name="per_page">Number of photos to return per page. Must be between 0 and 500</param>
      ///<param name="page">Which page in the result set to return</param> 
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetNotInSet(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date, PrivacyFilters privacy_filter, string extras, long per_page, long page){

        Hashtable args = null;
        PageOfSimplePhotosResponse pospr = null;

         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetNotInSet);

         if(min_upload_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_min_upload_date, Dates.DateToUnixTimestamp(min_upload_date));
                    
         if(max_upload_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_max_upload_date, Dates.DateToUnixTimestamp(max_upload_date));
         
         if(min_taken_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_min_taken_date, Dates.DateToMySqlDateTime(min_taken_date));
         
         if(max_taken_date != DateTime.MinValue)
           args.Add(FlickrCalls.SearchFilters_max_taken_date, Dates.DateToMySqlDateTime(max_taken_date));
             
         if(privacy_filter != PrivacyFilters.NotDefined)
           args.Add(FlickrCalls.SearchFilters_privacy_filter,privacy_filter);
        
         if(! string.IsNullOrEmpty(extras)){
           args.Add(FlickrCalls.ComposedResultGeneration_extras,extras);
         }
         if(per_page > 0)
           args.Add(FlickrCalls.Paging_per_page, per_page.ToString());

         if(page > 0)
           args.Add(FlickrCalls.Paging_page, page.ToString());
  
         pospr = (PageOfSimplePhotosResponse) _Call(args,typeof(PageOfSimplePhotosResponse), EntityTypes.NotInSetPhotoCollection, Caller.ID);
        
         if(pospr.Status != ResponseStatus.OK)
            throw new FlickrException(pospr.Error);

         return pospr.Photos;
         }
      ///<summary>
      ///Returns a <seealso cref="Permissions"/> object for a given photo. Note that this method requires authentication with "read" permission.
      ///</summary>
      ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public Permissions Photos_GetPerms(string photo_id){
         Hashtable args = null;
         PermissionsResponse pr = null;
         
         if( string.IsNullOrEmpty(photo_id)){
          throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);
         }
         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetPerms);
         args.Add(FlickrCalls.Element_photo_id, photo_id);
         pr = (PermissionsResponse) _Call(args, typeof(PermissionsResponse), EntityTypes.PhotoPerms, photo_id);
         if(pr.Status != ResponseStatus.OK)
              throw new FlickrException(pr.Error);
           
         return pr.Permissions;
       }  

      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of photos uploaded or updated (see <seealso cref="Photos_SetMeta"/>)
      ///in the last 24 hours.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetRecent(long per_page, long page){
        return Photos_GetRecent(null,per_page,page);
       }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of photos uploaded or updated (see <seealso cref="Photos_SetMeta"/>)
      ///in the last 24 hours.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetRecent(string extras){
          return Photos_GetRecent(extras,0,0);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list of photos uploaded or updated (see <seealso cref="Photos_SetMeta"/>)
      ///in the last 24 hours.
      ///</summary>
      ///<param name ="extras">Comma-delimited (char 44) masked extra information for photos, 
      ///i.e., <c>extras = "liscense,"date_taken,owner_name,icon_server";</c>(some fields are always returned with photos, e.g., owner, title and square URL).
      /// Please refer to <seealso cref="PhotoExtras"/> and <seealso cref="LicensedPhotoExtras"/></param>
      ///<param name ="per_page">Number of photos to return per page. Must be between 0 and 500</param>
      ///<param name ="page">Which page in the result set to return</param>  
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetRecent(string extras, long per_page, long page){
        Hashtable args = null;
        PageOfSimplePhotosResponse pospr = null;
            
         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetRecent);

         if(! string.IsNullOrEmpty(extras)){
           args.Add(FlickrCalls.ComposedResultGeneration_extras,extras);
         }
         if(per_page > 0)
           args.Add(FlickrCalls.Paging_per_page, per_page.ToString());

         if(page > 0)
           args.Add(FlickrCalls.Paging_page, page.ToString());
  
         pospr = (PageOfSimplePhotosResponse) _Call(args,typeof(PageOfSimplePhotosResponse), EntityTypes.RecentPhotosCollection, Caller.ID);
        
         if(pospr.Status != ResponseStatus.OK)
             throw new FlickrException(pospr.Error);
            
         return pospr.Photos;
         }

         
      ///<summary>
      ///Returns a <seealso cref="PhotoSizes"/> object for a given photo.
      ///</summary>
      ///<param name ="photo_id">The flickr photo id for the photo to search for</param>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PhotoSizes Photos_GetSizes(string photo_id){
         Hashtable args = null;
         PhotoSizesResponse psr = null;
         
         if( string.IsNullOrEmpty(photo_id)){
          throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);
         }
         
         args = new Hashtable();
         args.Add(FlickrCalls.APIMethod, FlickrCalls.Photos_GetSizes);
         args.Add(FlickrCalls.Element_photo_id, photo_id);
         psr = (PhotoSizesResponse) _Call(args, typeof(PhotoSizesResponse), EntityTypes.PhotoSizes, photo_id);
         if(psr.Status != ResponseStatus.OK)
            throw new FlickrException(psr.Error);
           
         return psr.Sizes;
       } 


      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list photos with geodata, all filters set to default.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetWithGeoData(){
        return Photos_GetWithGeoData(DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,DateTime.MinValue,SortingOrder.NotDefined,PrivacyFilters.NotDefined,null,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list photos with geodata, all filters set to default EXCEPT for date filters.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date){
        return Photos_GetWithGeoData(min_upload_date,
                             max_upload_date,
                             min_taken_date,
                             max_taken_date,
                             SortingOrder.NotDefined,PrivacyFilters.NotDefined,null,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list photos with geodata, all filters set to default EXCEPT for date filters.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date,SortingOrder sort){
        return Photos_GetWithGeoData(min_upload_date,
                             max_upload_date,
                             min_taken_date,
                             max_taken_date,
                             sort,PrivacyFilters.NotDefined,null,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list photos with geodata, all filters set to default EXCEPT for date and privacy_filter filters.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date,SortingOrder sort, PrivacyFilters privacy_filter){
        return Photos_GetWithGeoData(min_upload_date,
                             max_upload_date,
                             min_taken_date,
                             max_taken_date,
                             sort,privacy_filter,null,100,1);
      }
      ///<summary>
      ///Returns a <seealso cref="PageOfSimplePhotos"/> object, containing a list photos with geodata, all filters set to default EXCEPT for date, privacy_filter and extras filters.
      ///</summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date,SortingOrder sort, PrivacyFilters privacy_filter, string extras){
        return Photos_GetWithGeoData(min_upload_date,
                             max_upload_date,
                             min_taken_date,
                             max_taken_date,
                             sort,privacy_filter,extras,100,1);
      }
  }
}
