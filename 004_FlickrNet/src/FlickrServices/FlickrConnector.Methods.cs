using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Dranefen.General;

namespace Dranefen.FlickrServices
{
	/// <summary>
	/// An object that connects to Flickr and accesses the photos available to the caller.
	/// This part holds the sign-in, people, favourites, search, editing, notes, comments, sets and addresses.
	/// </summary>
	public sealed partial class FlickrConnector
	{
		#region Auth

		/// <summary>
		/// Starts a sign-in: the frob the user approves on the service's page
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Auth_GetFrob()
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.auth.getFrob");
			AuthFrobResponse response = (AuthFrobResponse)MakeRestRequest(args, typeof(AuthFrobResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Frob;
		}

		/// <summary>
		/// The page where the user lets the application use the account with the given permissions
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Uri Auth_CreateApplicationApprovalUrl(string frob, PermissionLevels perms)
		{
			Hashtable args = new Hashtable();
			args.Add("api_key", apiKey);
			args.Add("perms", perms.ToString().ToLowerInvariant());
			args.Add("frob", frob);
			args.Add("api_sig", CalculateSignature(secret, args));
			return new Uri(ServiceBaseUrl + "auth/?" + EncodeArgs(args));
		}

		/// <summary>
		/// Ends a sign-in: the token of the account that approved the frob, which the connector uses from then on.
		/// Fails with code 108 while the frob is not approved.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Auth Auth_GetToken(string frob)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.auth.getToken");
			args.Add("frob", frob);
			AuthResponse response = (AuthResponse)MakeRestRequest(args, typeof(AuthResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			SetToken(targetProvider, response.Auth.Token);
			return response.Auth;
		}

		private Auth Auth_CheckToken()
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.auth.checkToken");
			AuthResponse response = (AuthResponse)MakeRestRequest(args, typeof(AuthResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Auth;
		}

		#endregion

		#region People and favourites

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Person People_GetInfo(string user_id)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.people.getInfo");
			args.Add("user_id", user_id);
			PersonResponse response = (PersonResponse)MakeRestRequest(args, typeof(PersonResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Person;
		}

		/// <summary>
		/// The photos of a user that everybody may see
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Photos People_GetPublicPhotos(string user_id, string extras, long per_page, long page)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.people.getPublicPhotos");
			args.Add("user_id", user_id);
			AddPaging(args, extras, per_page, page);
			PhotosResponse response = (PhotosResponse)MakeRestRequest(args, typeof(PhotosResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Photos;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Favorites_Add(string photo_id)
		{
			ChangePhoto(photo_id, "flickr.favorites.add", null, EntityTypes.PhotoFavorites);
			cacheRegistry.Invalidate(EntityTypes.FavoritesList, Caller.ID);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Favorites_Remove(string photo_id)
		{
			ChangePhoto(photo_id, "flickr.favorites.remove", null, EntityTypes.PhotoFavorites);
			cacheRegistry.Invalidate(EntityTypes.FavoritesList, Caller.ID);
		}

		/// <summary>
		/// The photos a user marked as favourites
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Photos Favorites_GetList(string user_id, string extras, long per_page, long page)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.favorites.getList");
			if (!string.IsNullOrEmpty(user_id))
				args.Add("user_id", user_id);
			AddPaging(args, extras, per_page, page);
			PhotosResponse response = (PhotosResponse)_Call(args, typeof(PhotosResponse), EntityTypes.FavoritesList, user_id);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Photos;
		}

		#endregion

		#region Searching

		/// <summary>
		/// The photos that match the search; empty arguments, DateTime.MinValue and 0 leave their filter out.
		/// Flickr refuses a search with no filter at all (code 3).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageOfSimplePhotos Photos_Search(string user_id, string tags, TagModes tag_mode, string text,
			DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date,
			string license, SortingOrder sort, PrivacyFilters privacy_filter, string bbox, AccuracyLevel accuracy,
			string machine_tags, string extras, long per_page, long page)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photos.search");
			if (!string.IsNullOrEmpty(user_id))
				args.Add("user_id", user_id);
			if (!string.IsNullOrEmpty(tags))
			{
				args.Add("tags", tags);
				args.Add("tag_mode", tag_mode == TagModes.All ? "all" : "any");
			}
			if (!string.IsNullOrEmpty(text))
				args.Add("text", text);
			AddDates(args, min_upload_date, max_upload_date, min_taken_date, max_taken_date);
			if (!string.IsNullOrEmpty(license))
				args.Add("license", license);
			if (sort != SortingOrder.NotDefined)
				args.Add("sort", GetSortName(sort));
			if (privacy_filter != PrivacyFilters.NotDefined)
				args.Add("privacy_filter", privacy_filter);
			if (!string.IsNullOrEmpty(bbox))
				args.Add("bbox", bbox);
			if (accuracy != AccuracyLevel.NotDefined)
				args.Add("accuracy", accuracy);
			if (!string.IsNullOrEmpty(machine_tags))
				args.Add("machine_tags", machine_tags);
			AddPaging(args, extras, per_page, page);
			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse)MakeRestRequest(args, typeof(PageOfSimplePhotosResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Photos;
		}

		/// <summary>
		/// The account's photos changed since a date
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageOfSimplePhotos Photos_RecentlyUpdated(DateTime min_date, string extras, long per_page, long page)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photos.recentlyUpdated");
			args.Add("min_date", Dates.DateToUnixTimestamp(min_date));
			AddPaging(args, extras, per_page, page);
			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse)_Call(args, typeof(PageOfSimplePhotosResponse), EntityTypes.RecentlyUpdatesPhotoCollection, Caller.ID);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Photos;
		}

		/// <summary>
		/// The account's photos that have a place
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageOfSimplePhotos Photos_GetWithGeoData(DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date,
			SortingOrder sort, PrivacyFilters privacy_filter, string extras, long per_page, long page)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photos.getWithGeoData");
			AddDates(args, min_upload_date, max_upload_date, min_taken_date, max_taken_date);
			if (sort != SortingOrder.NotDefined)
				args.Add("sort", GetSortName(sort));
			if (privacy_filter != PrivacyFilters.NotDefined)
				args.Add("privacy_filter", privacy_filter);
			AddPaging(args, extras, per_page, page);
			PageOfSimplePhotosResponse response = (PageOfSimplePhotosResponse)MakeRestRequest(args, typeof(PageOfSimplePhotosResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Photos;
		}

		private static void AddDates(Hashtable args, DateTime min_upload_date, DateTime max_upload_date, DateTime min_taken_date, DateTime max_taken_date)
		{
			if (min_upload_date != DateTime.MinValue)
				args.Add("min_upload_date", Dates.DateToUnixTimestamp(min_upload_date));
			if (max_upload_date != DateTime.MinValue)
				args.Add("max_upload_date", Dates.DateToUnixTimestamp(max_upload_date));
			if (min_taken_date != DateTime.MinValue)
				args.Add("min_taken_date", Dates.DateToMySqlDateTime(min_taken_date));
			if (max_taken_date != DateTime.MinValue)
				args.Add("max_taken_date", Dates.DateToMySqlDateTime(max_taken_date));
		}

		private static void AddPaging(Hashtable args, string extras, long per_page, long page)
		{
			if (!string.IsNullOrEmpty(extras))
				args.Add("extras", extras);
			if (per_page > 0)
				args.Add("per_page", per_page.ToString());
			if (page > 0)
				args.Add("page", page.ToString());
		}

		private static string GetSortName(SortingOrder sort)
		{
			switch (sort)
			{
				case SortingOrder.DatePostedAscending:
					return "date-posted-asc";
				case SortingOrder.DatePostedDescending:
					return "date-posted-desc";
				case SortingOrder.DateTakenAscending:
					return "date-taken-asc";
				case SortingOrder.DateTakenDescending:
					return "date-taken-desc";
				case SortingOrder.InterestingnessAscending:
					return "interestingness-asc";
				default:
					return "interestingness-desc";
			}
		}

		#endregion

		#region Editing

		/// <summary>
		/// Who may see a photo (1 or 0 each), and who may comment on it and add notes and tags
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_SetPerms(string photo_id, int is_public, int is_friend, int is_family, PermissionGroups perm_comment, PermissionGroups perm_addmeta)
		{
			Hashtable args = new Hashtable();
			args.Add("is_public", is_public);
			args.Add("is_friend", is_friend);
			args.Add("is_family", is_family);
			args.Add("perm_comment", perm_comment);
			args.Add("perm_addmeta", perm_addmeta);
			ChangePhoto(photo_id, "flickr.photos.setPerms", args, EntityTypes.PhotoPerms);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_SetMeta(string photo_id, string title, string description)
		{
			Hashtable args = new Hashtable();
			args.Add("title", title ?? string.Empty);
			args.Add("description", description ?? string.Empty);
			ChangePhoto(photo_id, "flickr.photos.setMeta", args, EntityTypes.PhotoFullDetails);
		}

		/// <summary>
		/// When a photo was posted and taken; DateTime.MinValue leaves a date as it is
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_SetDates(string photo_id, DateTime date_posted, DateTime date_taken, Granularity date_taken_granularity)
		{
			Hashtable args = new Hashtable();
			if (date_posted != DateTime.MinValue)
				args.Add("date_posted", Dates.DateToUnixTimestamp(date_posted));
			if (date_taken != DateTime.MinValue)
				args.Add("date_taken", Dates.DateToMySqlDateTime(date_taken));
			if (date_taken_granularity != Granularity.NotSpeficied)
				args.Add("date_taken_granularity", date_taken_granularity);
			ChangePhoto(photo_id, "flickr.photos.setDates", args, EntityTypes.PhotoDates);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_RemoveTag(string photo_id, string tag_id)
		{
			Hashtable args = new Hashtable();
			args.Add("tag_id", tag_id);
			ChangePhoto(photo_id, "flickr.photos.removeTag", args, EntityTypes.PhotoTags);
		}

		/// <summary>
		/// Adds a note in the given rectangle of the photo and returns its ID
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Photos_Notes_Add(string photo_id, int note_x, int note_y, int note_w, int note_h, string note_text)
		{
			Hashtable args = NoteArgs(note_x, note_y, note_w, note_h, note_text);
			args.Add("photo_id", photo_id);
			args.Add("method", "flickr.photos.notes.add");
			NoteIDResponse response = (NoteIDResponse)SendRequest(args, typeof(NoteIDResponse), CachingModes.None);
			cacheRegistry.Invalidate(EntityTypes.PhotoFullDetails, photo_id);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.NoteID.ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_Notes_Edit(string photo_id, string note_id, int note_x, int note_y, int note_w, int note_h, string note_text)
		{
			Hashtable args = NoteArgs(note_x, note_y, note_w, note_h, note_text);
			args.Add("note_id", note_id);
			ChangePhoto(photo_id, "flickr.photos.notes.edit", args, EntityTypes.PhotoFullDetails);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_Notes_Delete(string photo_id, string note_id)
		{
			Hashtable args = new Hashtable();
			args.Add("note_id", note_id);
			ChangePhoto(photo_id, "flickr.photos.notes.delete", args, EntityTypes.PhotoFullDetails);
		}

		private static Hashtable NoteArgs(int note_x, int note_y, int note_w, int note_h, string note_text)
		{
			Hashtable args = new Hashtable();
			args.Add("note_x", note_x);
			args.Add("note_y", note_y);
			args.Add("note_w", note_w);
			args.Add("note_h", note_h);
			args.Add("note_text", note_text ?? string.Empty);
			return args;
		}

		#endregion

		#region Comments

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoCommentsList Photos_Comments_GetList(string photo_id)
		{
			if (string.IsNullOrEmpty(photo_id))
				throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photos.comments.getList");
			args.Add("photo_id", photo_id);
			PhotoCommentsListResponse response = (PhotoCommentsListResponse)_Call(args, typeof(PhotoCommentsListResponse), EntityTypes.PhotoComments, photo_id);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.Comments;
		}

		/// <summary>
		/// Adds a comment to the photo and returns its ID
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string Photos_Comments_AddComment(string photo_id, string comment_text)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photos.comments.addComment");
			args.Add("photo_id", photo_id);
			args.Add("comment_text", comment_text ?? string.Empty);
			CommentIDResponse response = (CommentIDResponse)SendRequest(args, typeof(CommentIDResponse), CachingModes.None);
			cacheRegistry.Invalidate(EntityTypes.PhotoComments, photo_id);
			cacheRegistry.Invalidate(EntityTypes.PhotoFullDetails, photo_id);
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.CommentID.ID;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_Comments_EditComment(string photo_id, string comment_id, string comment_text)
		{
			Hashtable args = new Hashtable();
			args.Add("comment_id", comment_id);
			args.Add("comment_text", comment_text ?? string.Empty);
			ChangePhoto(photo_id, "flickr.photos.comments.editComment", args, EntityTypes.PhotoComments);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Photos_Comments_DeleteComment(string photo_id, string comment_id)
		{
			Hashtable args = new Hashtable();
			args.Add("comment_id", comment_id);
			ChangePhoto(photo_id, "flickr.photos.comments.deleteComment", args, EntityTypes.PhotoComments);
		}

		/// <summary>
		/// Calls a method that changes a photo, then drops the photo's cached details and the entity the change is about
		/// </summary>
		private void ChangePhoto(string photo_id, string method, Hashtable args, EntityTypes changed)
		{
			if (string.IsNullOrEmpty(photo_id))
				throw new ArgumentException(FlickrErrors.PhotoIdRequired, FlickrErrors.NullParameterLiteral);
			args = args == null ? new Hashtable() : args;
			args["method"] = method;
			args["photo_id"] = photo_id;
			ResponseBase response = (ResponseBase)SendRequest(args, typeof(ResponseBase), CachingModes.None);
			cacheRegistry.Invalidate(EntityTypes.PhotoFullDetails, photo_id);
			cacheRegistry.Invalidate(changed, photo_id);
			if (!response.Status.Equals(ResponseStatus.OK))
				throw new FlickrException(response.Error);
		}

		#endregion

		#region Sets and addresses

		/// <summary>
		/// A user's photo sets
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoSets PhotoSets_GetList(string user_id)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photosets.getList");
			if (!string.IsNullOrEmpty(user_id))
				args.Add("user_id", user_id);
			PhotoSetsResponse response = (PhotoSetsResponse)MakeRestRequest(args, typeof(PhotoSetsResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.PhotoSets;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PhotoSetPhotos PhotoSets_GetPhotos(string photoset_id)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.photosets.getPhotos");
			args.Add("photoset_id", photoset_id);
			PhotoSetPhotosResponse response = (PhotoSetPhotosResponse)MakeRestRequest(args, typeof(PhotoSetPhotosResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.PhotoSetPhotos;
		}

		/// <summary>
		/// The address of a user's profile page
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FlickrUrl Urls_GetUserProfile(string user_id)
		{
			Hashtable args = new Hashtable();
			args.Add("method", "flickr.urls.getUserProfile");
			args.Add("user_id", user_id);
			UserPhotosUrlResponse response = (UserPhotosUrlResponse)MakeRestRequest(args, typeof(UserPhotosUrlResponse));
			if (response.Status != ResponseStatus.OK)
				throw new FlickrException(response.Error);
			return response.UserPhotosUrl;
		}

		#endregion
	}
}
