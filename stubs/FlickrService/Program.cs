// Stands in for the Flickr web service (api.flickr.com and the photo file hosts): the command that starts the
// replacement server on this machine.
using System;
using System.Collections.Generic;
using System.Threading;

namespace FlickrService
{
	public static class Program
	{
		/// <summary>
		/// FlickrService.exe [--port 8765] [--user NAME] [--pro] [--contact NAME]... [--data FOLDER]
		/// </summary>
		public static int Main(string[] args)
		{
			int port = 8765;
			string user = "visions", data = "flickr-data";
			bool pro = false;
			List<string> contacts = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--port": port = int.Parse(args[++i]); break;
					case "--user": user = args[++i]; break;
					case "--pro": pro = true; break;
					case "--contact": contacts.Add(args[++i]); break;
					case "--data": data = args[++i]; break;
					default:
						Console.Error.WriteLine("usage: FlickrService.exe [--port 8765] [--user NAME] [--pro] [--contact NAME]... [--data FOLDER]");
						return 2;
				}
			}
			FlickrServer server = new FlickrServer(port, data, user, pro, contacts);
			server.Start();
			Console.WriteLine("Flickr replacement service at " + server.BaseUrl + "services/ (photos at " + server.BaseUrl + "static/), account " + user + (pro ? " (pro)" : " (free)"));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
