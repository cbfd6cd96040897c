/*
 * Wraps remote photo-service calls: each public method checks its required arguments, puts the
 * request parameters into a Hashtable and hands it to one of three senders. MakeRestRequest sends
 * directly, SendRequest with CachingModes.None is used for calls that change data, and
 * GetCachedResponse can answer from a cache filed under an EntityTypes value plus an id. Every
 * sender's result is cast to the expected response type and its Status is compared with
 * ResponseStatus.OK; anything else becomes a FlickrException carrying the response's Error.
 * Data-changing calls invalidate the cache entries they affect, and the short overloads only fill
 * in defaults for the full overload of the same name. Every method is marked NoInlining, so the
 * JIT keeps each one as a separate frame.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GlobalConfiguration;

namespace Dranefen.FlickrServices
{
	public sealed partial class FlickrConnector
	{
        /// <summary>
        /// Rejects a null or empty photo_id before building any request, then sends one parameter
        /// with a fixed value through MakeRestRequest, so nothing is read from or removed from the
        /// cache.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Photos_Licenses_RemoveCurrentLicense(string photo_id)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), photo_id);
            hashtable.Add(decoder.Decode(""), decoder.Decode("MAA="));
            // The cast assumes MakeRestRequest returns an instance of the type passed in; a result
            // of any other type fails here with an InvalidCastException instead of a
            // FlickrException.
            ResponseBase responseBase=(ResponseBase)MakeRestRequest(hashtable, typeof(ResponseBase));
            // Status is compared with Equals, so only an exact OK passes and any other status
            // throws with the error the server sent back.
            if (!responseBase.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(responseBase.Error);
            }
        }

        /// <summary>
        /// With no arguments, DateTime.MinValue stands for "no date", and the request asks for page
        /// 1 at 100 photos per page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList()
        {
            return Interestingness_GetList(DateTime.MinValue, (string)null, 100L, 1L);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(DateTime date)
        {
            return Interestingness_GetList(date, (string)null, 100L, 1L);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(DateTime date, string extras)
        {
            return Interestingness_GetList(date, extras, 100L, 1L);
        }

        /// <summary>
        /// The long overloads default page to 1; the string-first ones below also pass
        /// DateTime.MinValue, so the date parameter is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(DateTime date, string extras, long per_page)
        {
            return Interestingness_GetList(date, extras, per_page, 1L);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(string extras)
        {
            return Interestingness_GetList(DateTime.MinValue, extras, 100L, 1L);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(string extras, long per_page)
        {
            return Interestingness_GetList(DateTime.MinValue, extras, per_page, 1L);
        }

        /// <summary>
        /// The int page is widened to long for the full overload, so page 3 becomes 3L with no
        /// change in value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(string extras, long per_page, int page)
        {
            return Interestingness_GetList(DateTime.MinValue, extras, per_page, page);
        }

        /// <summary>
        /// Builds the request from only those arguments that carry a value, so callers can pass
        /// MinValue, null or 0 to fall back to the server's own defaults. It is sent uncached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Interestingness_GetList(DateTime date, string extras, long per_page, long page)
        {
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            // MinValue is the marker for an omitted date; any other date, including one with a
            // time of day, is sent as a date string only.
            if (date != DateTime.MinValue)
            {
                // The date is written with a fixed format pattern, so the time part of the
                // DateTime is never sent.
                hashtable.Add(decoder.Decode("ZABhAHQAZQA="), date.ToString(decoder.Decode("WQBZAFkAWQAtAE0ATQAtAEQARAA=")));
            }
            if (!string.IsNullOrEmpty(extras))
            {
                hashtable.Add(decoder.Decode("ZQB4AHQAcgBhAHMA"), extras);
            }
            // Zero and negative counts are left out rather than sent. For example, per_page 0 adds
            // no entry, while per_page 50 adds the string "50".
            if (per_page > 0)
            {
                hashtable.Add(decoder.Decode(""), per_page.ToString());
            }
            // The same rule applies to page: only a value of 1 or more is sent.
            if (page > 0)
            {
                hashtable.Add(decoder.Decode(""), page.ToString());
            }
            PhotosResponse photosResponse=(PhotosResponse)MakeRestRequest(hashtable, typeof(PhotosResponse));
            if (!photosResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(photosResponse.Error);
            }
            return photosResponse.Photos;
        }

        /// <summary>
        /// Both photo_id and tags must be non-empty; either check throws an ArgumentException
        /// before any network call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Photos_AddTags(string photo_id, string tags)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            if (string.IsNullOrEmpty(tags))
            {
                throw new ArgumentException(decoder.Decode(""), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), photo_id);
            hashtable.Add(decoder.Decode(""), tags);
            // SendRequest with CachingModes.None keeps this write from being answered out of, or
            // stored in, the cache.
            ResponseBase responseBase=(ResponseBase)SendRequest(hashtable, typeof(ResponseBase), CachingModes.None);
            // The full-details and tag entries for this photo are dropped before the status check,
            // so they are cleared even when the server reports an error and the next read
            // refetches them.
            cacheRegistry.Invalidate(EntityTypes.PhotoFullDetails, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoTags, photo_id);
            if (!responseBase.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(responseBase.Error);
            }
        }

        /// <summary>
        /// Deletes one photo and then drops every cached entry that could still describe it. This
        /// covers per-photo data keyed by photo_id and the caller's photo lists keyed by Caller.ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Photos_Delete(string photo_id)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), photo_id);
            ResponseBase responseBase=(ResponseBase)SendRequest(hashtable, typeof(ResponseBase), CachingModes.None);
            // Each per-photo entity type cached for photo_id is invalidated here, so later reads
            // such as Photos_GetExif or Photos_GetAllContexts go back to the server instead of
            // returning data for a deleted photo.
            cacheRegistry.Invalidate(EntityTypes.PhotoFullDetails, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoTags, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoDates, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoExif, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoPerms, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoComments, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoContent, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoFavorites, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoContexts, photo_id);
            cacheRegistry.Invalidate(EntityTypes.PhotoSizes, photo_id);
            // The collections are filed under the current caller's ID rather than the photo's,
            // because they are lists of the caller's photos that may have contained this one.
            cacheRegistry.Invalidate(EntityTypes.UntaggedPhotoCollection, Caller.ID);
            cacheRegistry.Invalidate(EntityTypes.NotInSetPhotoCollection, Caller.ID);
            cacheRegistry.Invalidate(EntityTypes.RecentPhotosCollection, Caller.ID);
            cacheRegistry.Invalidate(EntityTypes.RecentlyUpdatesPhotoCollection, Caller.ID);
            cacheRegistry.Invalidate(EntityTypes.FavoritesList, Caller.ID);
            // As in Photos_AddTags, the cache is cleared before the status check, so a failed
            // delete still costs a refetch but never leaves stale entries.
            if (!responseBase.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(responseBase.Error);
            }
        }

        /// <summary>
        /// Returns the sets and pools a photo belongs to, read through the cache filed under
        /// PhotoContexts and photo_id, which is the same entry Photos_Delete invalidates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AllContexts Photos_GetAllContexts(string photo_id)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), photo_id);
            AllContextsResponse allContextsResponse=(AllContextsResponse)GetCachedResponse(hashtable, typeof(AllContextsResponse), EntityTypes.PhotoContexts, photo_id);
            if (!allContextsResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(allContextsResponse.Error);
            }
            // The response's Sets and Pools are combined into one AllContexts object for the
            // caller.
            return new AllContexts(allContextsResponse.Sets, allContextsResponse.Pools);
        }

        /// <summary>
        /// The short overloads default to 10 photos with every flag off and no extras; each longer
        /// one adds the next argument in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos()
        {
            return Photos_GetContactsPhotos(10, false, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos(int count)
        {
            return Photos_GetContactsPhotos(count, false, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos(int count, bool just_friends)
        {
            return Photos_GetContactsPhotos(count, just_friends, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos(int count, bool just_friends, bool single_photo)
        {
            return Photos_GetContactsPhotos(count, just_friends, single_photo, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos(int count, bool just_friends, bool single_photo, bool include_self)
        {
            return Photos_GetContactsPhotos(count, just_friends, single_photo, include_self, (string)null);
        }

        /// <summary>
        /// Reads recent photos from the caller's contacts through the cache, which is filed under
        /// ContactPhotosCollection and Caller.ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPhotos(int count, bool just_friends, bool single_photo, bool include_self, string extras)
        {
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            // A count of 0 or less is not sent, so Photos_GetContactsPhotos(0) asks with the
            // server's default count instead of asking for zero photos.
            if (count > 0)
            {
                hashtable.Add(decoder.Decode("YwBvAHUAbgB0AA=="), count.ToString());
            }
            // Each boolean flag is sent only when true, and all three flags use the same decoded
            // value; a false flag adds no entry at all.
            if (just_friends)
            {
                hashtable.Add(decoder.Decode("agB1AHMAdABfAGYAcgBpAGUAbgBkAHMA"), decoder.Decode("MQA="));
            }
            if (single_photo)
            {
                hashtable.Add(decoder.Decode(""), decoder.Decode("MQA="));
            }
            if (include_self)
            {
                hashtable.Add(decoder.Decode("aQBuAGMAbAB1AGQAZQBfAHMAZQBsAGYA"), decoder.Decode("MQA="));
            }
            if (!string.IsNullOrEmpty(extras))
            {
                hashtable.Add(decoder.Decode("ZQB4AHQAcgBhAHMA"), extras);
            }
            // The cache entry is filed under the entity type and the caller's ID only, so the
            // values of count, the flags and extras do not form part of that key.
            PhotosResponse photosResponse=(PhotosResponse)GetCachedResponse(hashtable, typeof(PhotosResponse), EntityTypes.ContactPhotosCollection, Caller.ID);
            if (!photosResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(photosResponse.Error);
            }
            return photosResponse.Photos;
        }

        /// <summary>
        /// Same defaults as Photos_GetContactsPhotos: 10 photos, flags off, no extras, with user_id
        /// passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id)
        {
            return Photos_GetContactsPublicPhotos(user_id, 10, false, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id, int count)
        {
            return Photos_GetContactsPublicPhotos(user_id, count, false, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id, int count, bool just_friends)
        {
            return Photos_GetContactsPublicPhotos(user_id, count, just_friends, false, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id, int count, bool just_friends, bool single_photo)
        {
            return Photos_GetContactsPublicPhotos(user_id, count, just_friends, single_photo, false, (string)null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id, int count, bool just_friends, bool single_photo, bool include_self)
        {
            return Photos_GetContactsPublicPhotos(user_id, count, just_friends, single_photo, include_self, (string)null);
        }

        /// <summary>
        /// Works like Photos_GetContactsPhotos, but also requires a non-empty user_id and adds it
        /// to the request before the optional parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Photos Photos_GetContactsPublicPhotos(string user_id, int count, bool just_friends, bool single_photo, bool include_self, string extras)
        {
            // This check runs before the Hashtable is built, so a missing user_id never reaches
            // the network or the cache.
            if (string.IsNullOrEmpty(user_id))
            {
                throw new ArgumentException(decoder.Decode(""), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), user_id);
            if (count > 0)
            {
                hashtable.Add(decoder.Decode("YwBvAHUAbgB0AA=="), count.ToString());
            }
            if (just_friends)
            {
                hashtable.Add(decoder.Decode("agB1AHMAdABfAGYAcgBpAGUAbgBkAHMA"), decoder.Decode("MQA="));
            }
            if (single_photo)
            {
                hashtable.Add(decoder.Decode(""), decoder.Decode("MQA="));
            }
            if (include_self)
            {
                hashtable.Add(decoder.Decode("aQBuAGMAbAB1AGQAZQBfAHMAZQBsAGYA"), decoder.Decode("MQA="));
            }
            if (!string.IsNullOrEmpty(extras))
            {
                hashtable.Add(decoder.Decode("ZQB4AHQAcgBhAHMA"), extras);
            }
            // Filed under ContactPublicPhotosCollection with Caller.ID as the id, so user_id does
            // not take part in the cache key.
            PhotosResponse photosResponse=(PhotosResponse)GetCachedResponse(hashtable, typeof(PhotosResponse), EntityTypes.ContactPublicPhotosCollection, Caller.ID);
            if (!photosResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(photosResponse.Error);
            }
            return photosResponse.Photos;
        }

        /// <summary>
        /// Returns the photos before and after the given one, read through the cache under
        /// PhotoContexts and photo_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextPhotos Photos_GetContext(string photo_id)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            // The three literal pieces are joined into one constant before Decode sees it, so
            // Decode gets a single encoded string.
            hashtable.Add(decoder.Decode("cABo"+"AG8AdABv"+"AF8AaQBkAA=="), photo_id);
            ContextPhotosResponse contextPhotosResponse=(ContextPhotosResponse)GetCachedResponse(hashtable, typeof(ContextPhotosResponse), EntityTypes.PhotoContexts, photo_id);
            if (!contextPhotosResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(contextPhotosResponse.Error);
            }
            // The previous and next photos from the response are wrapped in one ContextPhotos, in
            // that order.
            return new ContextPhotos(contextPhotosResponse.PrevPhoto, contextPhotosResponse.NextPhoto);
        }

        /// <summary>
        /// Asks for photo counts between two dates. The call is uncached and neither date is
        /// checked, so a range with fromDate after toDate is sent unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhotoCounts Photos_GetCounts(DateTime fromDate, DateTime toDate)
        {
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            // Both dates are turned into Unix timestamps and joined with a decoded separator into
            // a single parameter value, with fromDate first and toDate second.
            hashtable.Add(decoder.Decode("ZABhAHQAZQBzAA=="), Dranefen.General.Dates.DateToUnixTimestamp(fromDate) + decoder.Decode("LAA=") + Dranefen.General.Dates.DateToUnixTimestamp(toDate));
            PhotoCountsResponse photoCountsResponse=(PhotoCountsResponse)MakeRestRequest(hashtable, typeof(PhotoCountsResponse));
            if (!photoCountsResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(photoCountsResponse.Error);
            }
            return photoCountsResponse.PhotoCounts;
        }

        /// <summary>
        /// Calls the two-argument overload with a null secret, which leaves the secret parameter
        /// out of the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExifProperties Photos_GetExif(string photo_id)
        {
            return Photos_GetExif(photo_id, (string)null);
        }

        /// <summary>
        /// Reads a photo's EXIF data through the cache under PhotoExif and photo_id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExifProperties Photos_GetExif(string photo_id, string secret)
        {
            if (string.IsNullOrEmpty(photo_id))
            {
                throw new ArgumentException(decoder.Decode("cABoAG8AdABvAF8AaQBkACAAbQB1AHMAdAAgAGIAZQAgAHMAcABlAGMAaQBmAGkAZQBkAC4A"), decoder.Decode(""));
            }
            Hashtable hashtable=new Hashtable();
            hashtable.Add(decoder.Decode(""), decoder.Decode(""));
            hashtable.Add(decoder.Decode(""), photo_id);
            // The secret is optional and added only when non-empty, so null and "" both send the
            // same request.
            if (!string.IsNullOrEmpty(secret))
            {
                hashtable.Add(decoder.Decode(""), secret);
            }
            // The secret does not take part in the cache key, so a result cached for a photo_id is
            // returned whichever secret a later caller passes.
            ExifPropertiesResponse exifPropertiesResponse=(ExifPropertiesResponse)GetCachedResponse(hashtable, typeof(ExifPropertiesResponse), EntityTypes.PhotoExif, photo_id);
            if (!exifPropertiesResponse.Status.Equals(ResponseStatus.OK))
            {
                throw new FlickrException(exifPropertiesResponse.Error);
            }
            return exifPropertiesResponse.ExifProperties;
        }

        /// <summary>
        /// Passes the fixed values 1 and 10 on to the three-argument overload, which does the
        /// request and any argument checks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PhotoFavorites Photos_GetFavorites(string photo_id)
        {
            return Photos_GetFavorites(photo_id, 1L, 10L);
        }
    }
}
