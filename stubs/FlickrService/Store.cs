// Stands in for Flickr's own records: the users, their photos (the files lie beside this record in the data
// folder), tags, comments, notes, favourites, contacts, sets and the sign-in frobs and tokens. Kept in store.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace FlickrService
{
	public class Store
	{
		public int NextId = 1000;
		public List<User> Users = new List<User>();
		public List<Photo> Photos = new List<Photo>();
		public List<PhotoSet> Sets = new List<PhotoSet>();
		public List<Grant> Frobs = new List<Grant>();
		public List<Grant> Tokens = new List<Grant>();

		[XmlIgnore]
		public string Folder;

		public static Store Load(string folder)
		{
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "store.xml");
			Store store = new Store();
			if (File.Exists(path))
			{
				using (FileStream stream = File.OpenRead(path))
					store = (Store)new XmlSerializer(typeof(Store)).Deserialize(stream);
			}
			store.Folder = folder;
			return store;
		}

		public void Save()
		{
			using (FileStream stream = File.Create(Path.Combine(Folder, "store.xml")))
				new XmlSerializer(typeof(Store)).Serialize(stream, this);
		}

		public string NewId()
		{
			return (NextId++).ToString();
		}

		public User FindUser(string id)
		{
			return Users.Find(u => u.Id == id);
		}

		public Photo FindPhoto(string id)
		{
			return Photos.Find(p => p.Id == id);
		}

		public string PhotoPath(Photo photo)
		{
			return Path.Combine(Folder, photo.Id + photo.Extension);
		}
	}

	public class User
	{
		public string Id, Name;
		public bool IsPro;
		public List<Contact> Contacts = new List<Contact>();
		public List<Favorite> Favorites = new List<Favorite>();
	}

	public class Contact
	{
		public string Id;
		public bool Friend, Family;
	}

	public class Favorite
	{
		public string PhotoId;
		public long Date;
	}

	public class Photo
	{
		public string Id, Owner, Secret, Title = "", Description = "", Extension = ".jpg", Taken, License = "0";
		public int Width, Height, Views, TakenGranularity;
		public long Posted, LastUpdate;
		public bool IsPublic = true, IsFriend, IsFamily;
		public int PermComment = 3, PermAddMeta = 2;
		public List<Tag> Tags = new List<Tag>();
		public List<Comment> Comments = new List<Comment>();
		public List<Note> Notes = new List<Note>();
	}

	public class Tag
	{
		public string Id, Author, Raw, Text;
	}

	public class Comment
	{
		public string Id, Author, Text;
		public long Date;
	}

	public class Note
	{
		public string Id, Author, Text;
		public int X, Y, W, H;
	}

	public class PhotoSet
	{
		public string Id, Owner, Title = "", Description = "", Primary;
		public List<string> PhotoIds = new List<string>();
	}

	/// <summary>
	/// A frob (approved once Perms is set) or a token, for a user
	/// </summary>
	public class Grant
	{
		public string Value, UserId, Perms;
	}
}
