// Stands in for the methods of Flickr's REST API that the Visions connector calls, answering in Flickr's reply XML
// with Flickr's error codes (1 not found, 3 parameterless search, 98 invalid token, 99 insufficient permissions,
// 108 frob not approved). Any API key is accepted and signatures are not checked.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace FlickrService
{
	public sealed partial class FlickrServer
	{
		private sealed class FlickrError : Exception
		{
			public readonly int Code;

			public FlickrError(int code, string message) : base(message)
			{
				Code = code;
			}
		}

		private static readonly string[] PermNames = { "none", "read", "write", "delete" };

		// the call being answered
		private NameValueCollection args;
		private User caller;
		private int callerPerms;

		private XElement Call(NameValueCollection callArgs, byte[] file)
		{
			args = callArgs;
			try
			{
				Grant token = args["auth_token"] == null ? null : store.Tokens.Find(t => t.Value == args["auth_token"]);
				if (args["auth_token"] != null && token == null)
					throw new FlickrError(98, "Invalid auth token");
				caller = token == null ? null : store.FindUser(token.UserId);
				callerPerms = token == null ? 0 : Array.IndexOf(PermNames, token.Perms);
				object content = Dispatch(args["method"] ?? string.Empty, file);
				store.Save();
				return new XElement("rsp", new XAttribute("stat", "ok"), content);
			}
			catch (FlickrError error)
			{
				return new XElement("rsp", new XAttribute("stat", "fail"),
					new XElement("err", new XAttribute("code", error.Code), new XAttribute("msg", error.Message)));
			}
		}

		private object Dispatch(string method, byte[] file)
		{
			switch (method)
			{
				case "flickr.auth.getFrob":
					Grant frob = new Grant { Value = Guid.NewGuid().ToString("N") };
					store.Frobs.Add(frob);
					return new XElement("frob", frob.Value);
				case "flickr.auth.getToken":
					Grant approved = store.Frobs.Find(f => f.Value == args["frob"] && f.Perms != null);
					if (approved == null)
						throw new FlickrError(108, "Invalid frob");
					store.Frobs.Remove(approved);
					Grant granted = new Grant { Value = Guid.NewGuid().ToString("N"), UserId = approved.UserId, Perms = approved.Perms };
					store.Tokens.Add(granted);
					return AuthXml(granted);
				case "flickr.auth.checkToken":
					return AuthXml(store.Tokens.Find(t => t.Value == args["auth_token"]) ?? Fail<Grant>(98, "Invalid auth token"));

				case "flickr.people.getInfo":
					return PersonXml(UserArg("user_id"));
				case "flickr.people.getUploadStatus":
					return UploadStatusXml(Need(1));
				case "flickr.people.getPublicPhotos":
					return Page("photos", store.Photos.Where(p => p.Owner == UserArg("user_id").Id && p.IsPublic));
				case "flickr.urls.getUserProfile":
					User profileUser = UserArg("user_id");
					return new XElement("user", new XAttribute("nsid", profileUser.Id), new XAttribute("url", BaseUrl + "people/" + profileUser.Id + "/"));

				case "flickr.favorites.add":
					User faver = Need(2);
					Photo fave = VisiblePhoto();
					if (faver.Favorites.Exists(f => f.PhotoId == fave.Id))
						throw new FlickrError(3, "Photo is already in favorites");
					faver.Favorites.Add(new Favorite { PhotoId = fave.Id, Date = Now() });
					return null;
				case "flickr.favorites.remove":
					if (Need(2).Favorites.RemoveAll(f => f.PhotoId == args["photo_id"]) == 0)
						throw new FlickrError(1, "Photo not in favorites");
					return null;
				case "flickr.favorites.getList":
					User listUser = args["user_id"] == null ? Need(1) : UserArg("user_id");
					return Page("photos", listUser.Favorites.OrderByDescending(f => f.Date).Select(f => store.FindPhoto(f.PhotoId)).Where(CanSee));

				case "flickr.photos.search":
					return Page("photos", Search());
				case "flickr.photos.getRecent":
					return Page("photos", store.Photos.Where(p => p.IsPublic).OrderByDescending(p => p.Posted));
				case "flickr.photos.recentlyUpdated":
					long since = UnixArg("min_date");
					return Page("photos", Own(1).Where(p => p.LastUpdate >= since).OrderByDescending(p => p.LastUpdate));
				case "flickr.photos.getUntagged":
					return Page("photos", Filter(Own(1)).Where(p => p.Tags.Count == 0));
				case "flickr.photos.getNotInSet":
					return Page("photos", Filter(Own(1)).Where(p => !store.Sets.Exists(s => s.PhotoIds.Contains(p.Id))));
				case "flickr.photos.getWithGeoData":
					return Page("photos", Enumerable.Empty<Photo>());
				case "flickr.interestingness.getList":
					return Page("photos", store.Photos.Where(p => p.IsPublic).OrderByDescending(p => p.Views + 2 * p.Comments.Count + 3 * store.Users.Count(u => u.Favorites.Exists(f => f.PhotoId == p.Id))));
				case "flickr.photos.getContactsPhotos":
					User me = Need(1);
					return ContactsPhotos(me, me.Contacts.Where(c => args["just_friends"] != "1" || c.Friend).Select(c => c.Id), CanSee);
				case "flickr.photos.getContactsPublicPhotos":
					User of = UserArg("user_id");
					return ContactsPhotos(of, of.Contacts.Where(c => args["just_friends"] != "1" || c.Friend).Select(c => c.Id), p => p.IsPublic);
				case "flickr.photos.getCounts":
					long[] bounds = (args["dates"] ?? string.Empty).Split(',').Select(ParseUnix).ToArray();
					List<Photo> own = Own(1).ToList();
					return new XElement("photocounts", Enumerable.Range(0, Math.Max(0, bounds.Length - 1)).Select(i => new XElement("photocount",
						new XAttribute("count", own.Count(p => p.Posted >= bounds[i] && p.Posted < bounds[i + 1])),
						new XAttribute("fromdate", bounds[i]), new XAttribute("todate", bounds[i + 1]))));

				case "flickr.photos.getInfo":
					Photo shown = VisiblePhoto();
					if (caller == null || caller.Id != shown.Owner)
						shown.Views++;
					return InfoXml(shown);
				case "flickr.photos.getSizes":
					return SizesXml(VisiblePhoto());
				case "flickr.photos.getExif":
					return ExifXml(VisiblePhoto());
				case "flickr.photos.getPerms":
					Photo permsPhoto = OwnPhoto(1);
					return new XElement("perms", new XAttribute("id", permsPhoto.Id), Flags(permsPhoto),
						new XAttribute("permcomment", permsPhoto.PermComment), new XAttribute("permaddmeta", permsPhoto.PermAddMeta));
				case "flickr.photos.getContext":
					Photo current = VisiblePhoto();
					List<Photo> stream = store.Photos.Where(p => p.Owner == current.Owner).Where(CanSee).OrderByDescending(p => p.Posted).ThenByDescending(p => int.Parse(p.Id)).ToList();
					int at = stream.IndexOf(current);
					return new object[] { ContextXml("prevphoto", at > 0 ? stream[at - 1] : null), ContextXml("nextphoto", at + 1 < stream.Count ? stream[at + 1] : null) };
				case "flickr.photos.getAllContexts":
					Photo inSets = VisiblePhoto();
					return store.Sets.Where(s => s.PhotoIds.Contains(inSets.Id)).Select(s => new XElement("set", new XAttribute("id", s.Id), new XAttribute("title", s.Title)));
				case "flickr.photos.getFavorites":
					Photo faved = VisiblePhoto();
					List<User> people = store.Users.Where(u => u.Favorites.Exists(f => f.PhotoId == faved.Id)).ToList();
					return PageElement("photo", people.Count, people.Select(u => new XElement("person", new XAttribute("nsid", u.Id), new XAttribute("username", u.Name),
							new XAttribute("favedate", u.Favorites.Find(f => f.PhotoId == faved.Id).Date))),
						new XAttribute("id", faved.Id), new XAttribute("secret", faved.Secret), new XAttribute("server", 1), new XAttribute("farm", 1));

				case "upload":
					return Upload(file);
				case "replace":
					Photo replaced = OwnPhoto(2);
					File.WriteAllBytes(store.PhotoPath(replaced), file ?? Fail<byte[]>(2, "No photo specified"));
					ReadImage(replaced);
					return new XElement("photoid", new XAttribute("secret", replaced.Secret), replaced.Id);
				case "flickr.photos.delete":
					Photo deleted = OwnPhoto(3);
					store.Photos.Remove(deleted);
					File.Delete(store.PhotoPath(deleted));
					store.Sets.ForEach(s => s.PhotoIds.Remove(deleted.Id));
					store.Users.ForEach(u => u.Favorites.RemoveAll(f => f.PhotoId == deleted.Id));
					return null;
				case "flickr.photos.setMeta":
					Photo meta = OwnPhoto(2);
					meta.Title = args["title"] ?? string.Empty;
					meta.Description = args["description"] ?? string.Empty;
					return Touch(meta);
				case "flickr.photos.setDates":
					Photo dated = OwnPhoto(2);
					if (args["date_posted"] != null)
						dated.Posted = UnixArg("date_posted");
					if (args["date_taken"] != null)
						dated.Taken = args["date_taken"];
					if (args["date_taken_granularity"] != null)
						dated.TakenGranularity = int.Parse(args["date_taken_granularity"]);
					return Touch(dated);
				case "flickr.photos.setPerms":
					Photo perms = OwnPhoto(2);
					perms.IsPublic = args["is_public"] == "1";
					perms.IsFriend = args["is_friend"] == "1";
					perms.IsFamily = args["is_family"] == "1";
					perms.PermComment = int.Parse(args["perm_comment"] ?? perms.PermComment.ToString());
					perms.PermAddMeta = int.Parse(args["perm_addmeta"] ?? perms.PermAddMeta.ToString());
					return Touch(perms);
				case "flickr.photos.licenses.setLicense":
					Photo licensed = OwnPhoto(2);
					licensed.License = args["license_id"] ?? "0";
					return Touch(licensed);
				case "flickr.photos.addTags":
					Photo tagged = MetaPhoto(p => p.PermAddMeta);
					AddTags(tagged, args["tags"]);
					return Touch(tagged);
				case "flickr.photos.removeTag":
					Photo untagged = store.Photos.Find(p => p.Tags.Exists(t => t.Id == args["tag_id"])) ?? Fail<Photo>(1, "Tag not found");
					if (!MayEdit(untagged, untagged.Tags.Find(t => t.Id == args["tag_id"]).Author))
						throw new FlickrError(99, "Insufficient permissions");
					untagged.Tags.RemoveAll(t => t.Id == args["tag_id"]);
					return Touch(untagged);

				case "flickr.photos.notes.add":
					Photo noted = MetaPhoto(p => p.PermAddMeta);
					Note note = new Note { Id = store.NewId(), Author = caller.Id, Text = args["note_text"] };
					ReadNote(note);
					noted.Notes.Add(note);
					Touch(noted);
					return new XElement("note", new XAttribute("id", note.Id));
				case "flickr.photos.notes.edit":
				case "flickr.photos.notes.delete":
					Need(2);
					Photo withNote = store.Photos.Find(p => p.Notes.Exists(n => n.Id == args["note_id"])) ?? Fail<Photo>(1, "Note not found");
					Note edited = withNote.Notes.Find(n => n.Id == args["note_id"]);
					if (!MayEdit(withNote, edited.Author))
						throw new FlickrError(99, "Insufficient permissions");
					if (method.EndsWith("delete"))
						withNote.Notes.Remove(edited);
					else
					{
						ReadNote(edited);
						edited.Text = args["note_text"];
					}
					return Touch(withNote);

				case "flickr.photos.comments.getList":
					Photo commented = VisiblePhoto();
					return new XElement("comments", new XAttribute("photo_id", commented.Id), commented.Comments.Select(c => new XElement("comment",
						new XAttribute("id", c.Id), new XAttribute("author", c.Author), new XAttribute("authorname", NameOf(c.Author)),
						new XAttribute("datecreate", c.Date), new XAttribute("permalink", PhotoPage(commented) + "#comment" + c.Id), c.Text)));
				case "flickr.photos.comments.addComment":
					Photo commentOn = MetaPhoto(p => p.PermComment);
					Comment comment = new Comment { Id = store.NewId(), Author = caller.Id, Date = Now(), Text = args["comment_text"] ?? string.Empty };
					commentOn.Comments.Add(comment);
					return new XElement("comment", new XAttribute("id", comment.Id), new XAttribute("permalink", PhotoPage(commentOn) + "#comment" + comment.Id));
				case "flickr.photos.comments.editComment":
				case "flickr.photos.comments.deleteComment":
					Need(2);
					Photo withComment = store.Photos.Find(p => p.Comments.Exists(c => c.Id == args["comment_id"])) ?? Fail<Photo>(1, "Comment not found");
					Comment changed = withComment.Comments.Find(c => c.Id == args["comment_id"]);
					if (method.EndsWith("deleteComment") ? !MayEdit(withComment, changed.Author) : changed.Author != caller.Id)
						throw new FlickrError(99, "Insufficient permissions");
					if (method.EndsWith("deleteComment"))
						withComment.Comments.Remove(changed);
					else
						changed.Text = args["comment_text"] ?? string.Empty;
					return null;

				case "flickr.photosets.create":
					Photo primary = OwnPhoto(2, "primary_photo_id");
					PhotoSet created = new PhotoSet { Id = store.NewId(), Owner = caller.Id, Title = args["title"] ?? string.Empty, Description = args["description"] ?? string.Empty, Primary = primary.Id };
					created.PhotoIds.Add(primary.Id);
					store.Sets.Add(created);
					return new XElement("photoset", new XAttribute("id", created.Id), new XAttribute("url", BaseUrl + "photos/" + caller.Id + "/sets/" + created.Id + "/"));
				case "flickr.photosets.addPhoto":
					PhotoSet addTo = SetArg();
					Photo added = OwnPhoto(2);
					if (addTo.Owner != caller.Id)
						throw new FlickrError(99, "Insufficient permissions");
					if (!addTo.PhotoIds.Contains(added.Id))
						addTo.PhotoIds.Add(added.Id);
					return null;
				case "flickr.photosets.getList":
					string setsOwner = args["user_id"] ?? Need(1).Id;
					return new XElement("photosets", store.Sets.Where(s => s.Owner == setsOwner).Select(s => new XElement("photoset",
						new XAttribute("id", s.Id), new XAttribute("primary", s.Primary), new XAttribute("secret", store.FindPhoto(s.Primary).Secret),
						new XAttribute("server", 1), new XAttribute("photos", s.PhotoIds.Count), new XElement("title", s.Title), new XElement("description", s.Description))));
				case "flickr.photosets.getPhotos":
					PhotoSet set = SetArg();
					List<Photo> setPhotos = set.PhotoIds.Select(store.FindPhoto).Where(CanSee).ToList();
					return PageElement("photoset", setPhotos.Count, Paged(setPhotos).Select(p => new XElement("photo", new XAttribute("id", p.Id), new XAttribute("secret", p.Secret),
							new XAttribute("server", 1), new XAttribute("farm", 1), new XAttribute("title", p.Title), new XAttribute("isprimary", p.Id == set.Primary ? 1 : 0))),
						new XAttribute("id", set.Id), new XAttribute("primary", set.Primary), new XAttribute("owner", set.Owner), new XAttribute("ownername", NameOf(set.Owner)));
				default:
					throw new FlickrError(112, "Method \"" + args["method"] + "\" not found");
			}
		}

		#region Checks

		private static T Fail<T>(int code, string message)
		{
			throw new FlickrError(code, message);
		}

		// the caller, who must have signed in with at least the given permission (1 read, 2 write, 3 delete)
		private User Need(int perms)
		{
			if (caller == null || callerPerms < perms)
				throw new FlickrError(99, "Insufficient permissions. Method requires " + PermNames[perms] + " privileges");
			return caller;
		}

		private User UserArg(string name)
		{
			return store.FindUser(args[name] ?? (caller == null ? null : caller.Id)) ?? Fail<User>(1, "User not found");
		}

		private PhotoSet SetArg()
		{
			return store.Sets.Find(s => s.Id == args["photoset_id"]) ?? Fail<PhotoSet>(1, "Photoset not found");
		}

		private bool CanSee(Photo photo)
		{
			if (photo == null)
				return false;
			if (photo.IsPublic || (caller != null && caller.Id == photo.Owner))
				return true;
			Contact contact = caller == null ? null : store.FindUser(photo.Owner).Contacts.Find(c => c.Id == caller.Id);
			return contact != null && ((photo.IsFriend && contact.Friend) || (photo.IsFamily && contact.Family));
		}

		// whether the caller is in the group a photo's perm_comment or perm_addmeta allows (0 nobody, 1 friends and family, 2 contacts, 3 everybody)
		private bool InGroup(Photo photo, int group)
		{
			Contact contact = store.FindUser(photo.Owner).Contacts.Find(c => c.Id == caller.Id);
			return caller.Id == photo.Owner || group == 3 || (group == 2 && contact != null) || (group == 1 && contact != null && (contact.Friend || contact.Family));
		}

		private Photo VisiblePhoto()
		{
			Photo photo = store.FindPhoto(args["photo_id"]);
			return CanSee(photo) ? photo : Fail<Photo>(1, "Photo not found");
		}

		private Photo OwnPhoto(int perms, string argument = "photo_id")
		{
			Need(perms);
			Photo photo = store.FindPhoto(args[argument]);
			if (!CanSee(photo))
				throw new FlickrError(1, "Photo not found");
			return photo.Owner == caller.Id ? photo : Fail<Photo>(99, "Insufficient permissions");
		}

		// a photo the caller may add to as its perm_comment or perm_addmeta allows
		private Photo MetaPhoto(Func<Photo, int> group)
		{
			Need(2);
			Photo photo = VisiblePhoto();
			return InGroup(photo, group(photo)) ? photo : Fail<Photo>(99, "Insufficient permissions");
		}

		private bool MayEdit(Photo photo, string author)
		{
			Need(2);
			return caller.Id == photo.Owner || caller.Id == author;
		}

		private IEnumerable<Photo> Own(int perms)
		{
			string id = Need(perms).Id;
			return store.Photos.Where(p => p.Owner == id);
		}

		#endregion

		#region Searching

		private IEnumerable<Photo> Search()
		{
			string[] tags = Words(args["tags"]);
			string text = args["text"];
			string user = args["user_id"] == "me" ? Need(1).Id : args["user_id"];
			if (tags.Length == 0 && string.IsNullOrEmpty(text) && user == null && args["min_upload_date"] == null && args["max_upload_date"] == null
				&& args["min_taken_date"] == null && args["max_taken_date"] == null)
				throw new FlickrError(3, "Parameterless searches have been disabled. Please use flickr.photos.getRecent instead.");
			IEnumerable<Photo> found = Filter(store.Photos.Where(CanSee));
			if (user != null)
				found = found.Where(p => p.Owner == user);
			if (tags.Length > 0)
			{
				bool all = args["tag_mode"] == "all";
				found = found.Where(p => all ? tags.All(t => p.Tags.Exists(pt => pt.Text == t)) : tags.Any(t => p.Tags.Exists(pt => pt.Text == t)));
			}
			if (!string.IsNullOrEmpty(text))
			{
				string[] words = text.ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
				found = found.Where(p => words.All(w => (p.Title + " " + p.Description).ToLowerInvariant().Contains(w) || p.Tags.Exists(t => t.Text.Contains(w))));
			}
			return args["sort"] == "date-posted-asc" ? found.OrderBy(p => p.Posted) : found.OrderByDescending(p => p.Posted);
		}

		// the date and privacy filters of searches and lists
		private IEnumerable<Photo> Filter(IEnumerable<Photo> photos)
		{
			if (args["min_upload_date"] != null)
				photos = photos.Where(p => p.Posted >= UnixArg("min_upload_date"));
			if (args["max_upload_date"] != null)
				photos = photos.Where(p => p.Posted <= UnixArg("max_upload_date"));
			if (args["min_taken_date"] != null)
				photos = photos.Where(p => string.CompareOrdinal(p.Taken, args["min_taken_date"]) >= 0);
			if (args["max_taken_date"] != null)
				photos = photos.Where(p => string.CompareOrdinal(p.Taken, args["max_taken_date"]) <= 0);
			switch (args["privacy_filter"])
			{
				case "1": return photos.Where(p => p.IsPublic);
				case "2": return photos.Where(p => !p.IsPublic && p.IsFriend && !p.IsFamily);
				case "3": return photos.Where(p => !p.IsPublic && p.IsFamily && !p.IsFriend);
				case "4": return photos.Where(p => !p.IsPublic && p.IsFriend && p.IsFamily);
				case "5": return photos.Where(p => !p.IsPublic && !p.IsFriend && !p.IsFamily);
				default: return photos;
			}
		}

		private XElement ContactsPhotos(User user, IEnumerable<string> contactIds, Func<Photo, bool> visible)
		{
			List<string> owners = contactIds.ToList();
			if (args["include_self"] == "1")
				owners.Add(user.Id);
			IEnumerable<Photo> photos = store.Photos.Where(p => owners.Contains(p.Owner)).Where(visible).OrderByDescending(p => p.Posted);
			if (args["single_photo"] == "1")
				photos = photos.GroupBy(p => p.Owner).Select(g => g.First());
			int count = args["count"] == null ? 10 : int.Parse(args["count"]);
			return Page("photos", photos.Take(count));
		}

		// tags as Flickr keeps them: lower case letters and digits; quotes hold a tag of several words
		private static string[] Words(string tags)
		{
			if (string.IsNullOrEmpty(tags))
				return new string[0];
			return Regex.Matches(tags, "\"([^\"]+)\"|[^\\s,\"]+").Cast<Match>()
				.Select(m => Regex.Replace((m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToLowerInvariant(), "[^\\p{L}\\p{N}]", string.Empty))
				.Where(t => t.Length > 0).Distinct().ToArray();
		}

		private void AddTags(Photo photo, string tags)
		{
			foreach (string tag in Words(tags))
			{
				if (!photo.Tags.Exists(t => t.Text == tag))
					photo.Tags.Add(new Tag { Id = photo.Id + "-" + store.NewId(), Author = caller.Id, Raw = tag, Text = tag });
			}
		}

		#endregion

		#region Uploads

		private XElement Upload(byte[] file)
		{
			User owner = Need(2);
			if (file == null || file.Length == 0)
				throw new FlickrError(2, "No photo specified");
			Photo photo = new Photo { Id = store.NewId(), Owner = owner.Id, Secret = Guid.NewGuid().ToString("N").Substring(0, 10), Posted = Now() };
			photo.LastUpdate = photo.Posted;
			photo.Title = args["title"] ?? string.Empty;
			photo.Description = args["description"] ?? string.Empty;
			photo.IsPublic = args["is_public"] != "0";
			photo.IsFriend = args["is_friend"] == "1";
			photo.IsFamily = args["is_family"] == "1";
			File.WriteAllBytes(store.PhotoPath(photo), file);
			try
			{
				ReadImage(photo);
			}
			catch (Exception ex) when (ex is ArgumentException || ex is OutOfMemoryException)
			{
				File.Delete(store.PhotoPath(photo));
				throw new FlickrError(4, "Filetype was not recognised");
			}
			AddTags(photo, args["tags"]);
			store.Photos.Add(photo);
			return new XElement("photoid", photo.Id);
		}

		// the size and the date taken (from EXIF, or the upload's time) of a photo's file
		private void ReadImage(Photo photo)
		{
			using (Image image = Image.FromFile(store.PhotoPath(photo)))
			{
				photo.Width = image.Width;
				photo.Height = image.Height;
				PropertyItem taken = image.PropertyItems.FirstOrDefault(p => p.Id == 0x9003);
				DateTime date;
				photo.Taken = taken != null && DateTime.TryParseExact(Encoding.ASCII.GetString(taken.Value).TrimEnd('\0'), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
					? date.ToString("yyyy-MM-dd HH:mm:ss") : FromUnix(photo.Posted).ToString("yyyy-MM-dd HH:mm:ss");
			}
		}

		private void ReadNote(Note note)
		{
			note.X = int.Parse(args["note_x"] ?? "0");
			note.Y = int.Parse(args["note_y"] ?? "0");
			note.W = int.Parse(args["note_w"] ?? "50");
			note.H = int.Parse(args["note_h"] ?? "50");
		}

		private object Touch(Photo photo)
		{
			photo.LastUpdate = Math.Max(Now(), photo.LastUpdate + 1);
			return null;
		}

		#endregion

		#region Replies

		private static long Now()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		private static DateTime FromUnix(long seconds)
		{
			return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
		}

		// Unix times may come with a fraction or a comma for the decimal point
		private static long ParseUnix(string value)
		{
			double seconds;
			double.TryParse((value ?? "0").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			return (long)seconds;
		}

		private long UnixArg(string name)
		{
			return ParseUnix(args[name]);
		}

		private string NameOf(string userId)
		{
			User user = store.FindUser(userId);
			return user == null ? string.Empty : user.Name;
		}

		private string PhotoPage(Photo photo)
		{
			return BaseUrl + "photos/" + photo.Owner + "/" + photo.Id + "/";
		}

		private string SourceUrl(Photo photo, string size)
		{
			return BaseUrl + "static/1/" + photo.Id + "_" + photo.Secret + (size.Length > 0 ? "_" + size : string.Empty) + ".jpg";
		}

		private static IEnumerable<XAttribute> Flags(Photo photo)
		{
			yield return new XAttribute("ispublic", photo.IsPublic ? 1 : 0);
			yield return new XAttribute("isfriend", photo.IsFriend ? 1 : 0);
			yield return new XAttribute("isfamily", photo.IsFamily ? 1 : 0);
		}

		private IEnumerable<T> Paged<T>(IEnumerable<T> items)
		{
			int perPage = PerPage(), page = Math.Max(1, int.Parse(args["page"] ?? "1"));
			return items.Skip((page - 1) * perPage).Take(perPage);
		}

		private int PerPage()
		{
			return Math.Min(500, Math.Max(1, int.Parse(args["per_page"] ?? "100")));
		}

		// an element with Flickr's paging attributes (perpage, or per_page for sets) around one page of items
		private XElement PageElement(string name, int total, IEnumerable<XElement> items, params XAttribute[] attributes)
		{
			int perPage = PerPage();
			return new XElement(name, attributes, new XAttribute("page", Math.Max(1, int.Parse(args["page"] ?? "1"))),
				new XAttribute("pages", (total + perPage - 1) / perPage), new XAttribute(name == "photoset" ? "per_page" : "perpage", perPage),
				new XAttribute("total", total), items);
		}

		private XElement Page(string name, IEnumerable<Photo> photos)
		{
			List<Photo> list = photos.ToList();
			return PageElement(name, list.Count, Paged(list).Select(p => new XElement("photo",
				new XAttribute("id", p.Id), new XAttribute("owner", p.Owner), new XAttribute("secret", p.Secret), new XAttribute("server", 1),
				new XAttribute("farm", 1), new XAttribute("title", p.Title), Flags(p), new XAttribute("license", p.License),
				new XAttribute("dateupload", p.Posted), new XAttribute("datetaken", p.Taken), new XAttribute("datetakengranularity", p.TakenGranularity),
				new XAttribute("ownername", NameOf(p.Owner)), new XAttribute("lastupdate", p.LastUpdate))));
		}

		private XElement AuthXml(Grant grant)
		{
			User user = store.FindUser(grant.UserId);
			return new XElement("auth", new XElement("token", grant.Value), new XElement("perms", grant.Perms),
				new XElement("user", new XAttribute("nsid", user.Id), new XAttribute("fullname", user.Name), new XElement("username", user.Name)));
		}

		private XElement PersonXml(User user)
		{
			List<Photo> photos = store.Photos.Where(p => p.Owner == user.Id).Where(CanSee).ToList();
			return new XElement("person", new XAttribute("nsid", user.Id), new XAttribute("ispro", user.IsPro ? 1 : 0),
				new XElement("username", user.Name), new XElement("realname", user.Name), new XElement("location", string.Empty),
				new XElement("photosurl", BaseUrl + "photos/" + user.Id + "/"), new XElement("profileurl", BaseUrl + "people/" + user.Id + "/"),
				new XElement("photos", new XElement("firstdate", photos.Count == 0 ? 0 : photos.Min(p => p.Posted)),
					new XElement("firstdatetaken", photos.Count == 0 ? string.Empty : photos.Min(p => p.Taken)), new XElement("count", photos.Count)));
		}

		private XElement UploadStatusXml(User user)
		{
			long used = store.Photos.Where(p => p.Owner == user.Id && p.Posted > Now() - 30 * 86400).Sum(p => new FileInfo(store.PhotoPath(p)).Length);
			long max = user.IsPro ? int.MaxValue : 100 * 1024 * 1024;
			int sets = store.Sets.Count(s => s.Owner == user.Id);
			return new XElement("user", new XAttribute("id", user.Id), new XAttribute("ispro", user.IsPro ? 1 : 0), new XElement("username", user.Name),
				new XElement("bandwidth", new XAttribute("maxbytes", max), new XAttribute("maxkb", max / 1024), new XAttribute("usedbytes", used),
					new XAttribute("usedkb", used / 1024), new XAttribute("remainingbytes", max - used), new XAttribute("remainingkb", (max - used) / 1024),
					new XAttribute("unlimited", user.IsPro ? 1 : 0)),
				new XElement("filesize", new XAttribute("maxbytes", (user.IsPro ? 20 : 10) * 1024 * 1024), new XAttribute("maxkb", (user.IsPro ? 20 : 10) * 1024)),
				new XElement("sets", new XAttribute("created", sets), new XAttribute("remaining", user.IsPro ? "lots" : Math.Max(0, 3 - sets).ToString())));
		}

		private XElement InfoXml(Photo p)
		{
			User owner = store.FindUser(p.Owner);
			bool own = caller != null && caller.Id == p.Owner;
			return new XElement("photo", new XAttribute("id", p.Id), new XAttribute("secret", p.Secret), new XAttribute("server", 1), new XAttribute("farm", 1),
				new XAttribute("dateuploaded", p.Posted), new XAttribute("isfavorite", caller != null && caller.Favorites.Exists(f => f.PhotoId == p.Id) ? 1 : 0),
				new XAttribute("license", p.License), new XAttribute("rotation", 0), new XAttribute("originalsecret", p.Secret),
				new XAttribute("originalformat", p.Extension.TrimStart('.')), new XAttribute("views", p.Views),
				new XElement("owner", new XAttribute("nsid", owner.Id), new XAttribute("username", owner.Name), new XAttribute("realname", owner.Name), new XAttribute("location", string.Empty)),
				new XElement("title", p.Title), new XElement("description", p.Description),
				new XElement("visibility", Flags(p)),
				new XElement("dates", new XAttribute("posted", p.Posted), new XAttribute("taken", p.Taken), new XAttribute("takengranularity", p.TakenGranularity), new XAttribute("lastupdate", p.LastUpdate)),
				own ? new XElement("permissions", new XAttribute("permcomment", p.PermComment), new XAttribute("permaddmeta", p.PermAddMeta)) : null,
				new XElement("editability", new XAttribute("cancomment", caller != null && InGroup(p, p.PermComment) ? 1 : 0), new XAttribute("canaddmeta", caller != null && InGroup(p, p.PermAddMeta) ? 1 : 0)),
				new XElement("comments", p.Comments.Count),
				new XElement("notes", p.Notes.Select(n => new XElement("note", new XAttribute("id", n.Id), new XAttribute("author", n.Author), new XAttribute("authorname", NameOf(n.Author)),
					new XAttribute("x", n.X), new XAttribute("y", n.Y), new XAttribute("w", n.W), new XAttribute("h", n.H), n.Text))),
				new XElement("tags", p.Tags.Select(t => new XElement("tag", new XAttribute("id", t.Id), new XAttribute("author", t.Author), new XAttribute("raw", t.Raw),
					new XAttribute("machine_tag", 0), t.Text))),
				new XElement("urls", new XElement("url", new XAttribute("type", "photopage"), PhotoPage(p))));
		}

		private XElement SizesXml(Photo p)
		{
			string[,] sizes = { { "Square", "s" }, { "Thumbnail", "t" }, { "Small", "m" }, { "Medium", "" }, { "Large", "b" }, { "Original", "o" } };
			List<XElement> list = new List<XElement>();
			for (int i = 0; i < sizes.GetLength(0); i++)
			{
				int side = SizeOf(sizes[i, 1]), longest = Math.Max(p.Width, p.Height);
				if (side >= longest && sizes[i, 1] != "o" && sizes[i, 1] != "s")
					continue;
				float factor = sizes[i, 1] == "o" ? 1f : (float)side / longest;
				list.Add(new XElement("size", new XAttribute("label", sizes[i, 0]),
					new XAttribute("width", sizes[i, 1] == "s" ? 75 : (int)(p.Width * factor)), new XAttribute("height", sizes[i, 1] == "s" ? 75 : (int)(p.Height * factor)),
					new XAttribute("source", SourceUrl(p, sizes[i, 1])), new XAttribute("url", PhotoPage(p) + "sizes/" + (sizes[i, 1].Length > 0 ? sizes[i, 1] : "m") + "/")));
			}
			return new XElement("sizes", list);
		}

		// the text EXIF fields of the photo's file
		private XElement ExifXml(Photo p)
		{
			Dictionary<int, string> labels = new Dictionary<int, string> { { 0x010F, "Make" }, { 0x0110, "Model" }, { 0x0131, "Software" }, { 0x0132, "Date and Time" }, { 0x9003, "Date and Time (Original)" } };
			using (Image image = Image.FromFile(store.PhotoPath(p)))
			{
				return new XElement("photo", new XAttribute("id", p.Id), new XAttribute("secret", p.Secret), new XAttribute("server", 1),
					image.PropertyItems.Where(item => item.Type == 2 && labels.ContainsKey(item.Id)).Select(item => new XElement("exif",
						new XAttribute("tagspace", "EXIF"), new XAttribute("tagspaceid", 0), new XAttribute("tag", item.Id), new XAttribute("label", labels[item.Id]),
						new XElement("raw", Encoding.ASCII.GetString(item.Value).TrimEnd('\0')))).ToList());
			}
		}

		private static XElement ContextXml(string name, Photo photo)
		{
			return photo == null ? new XElement(name, new XAttribute("id", 0))
				: new XElement(name, new XAttribute("id", photo.Id), new XAttribute("secret", photo.Secret), new XAttribute("title", photo.Title));
		}

		#endregion
	}
}
