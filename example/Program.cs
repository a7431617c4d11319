using System;
using System.IO;
using System.Linq;
using SpeechCast;

// Example.exe FILE FOLDER NAME URL: adds the bookmark to FOLDER at the root of FILE, saves, and prints the tree read back.
class Program
{
	static void Main(string[] args)
	{
		string path = Path.GetFullPath(args[0]);
		Bookmarks bookmarks = File.Exists(path) ? Bookmarks.Deserialize(path) : new Bookmarks(path);
		Bookmarks.Folder folder = bookmarks.RootFolder.Items.OfType<Bookmarks.Folder>().FirstOrDefault(f => f.Name == args[1]);
		if (folder == null)
		{
			folder = new Bookmarks.Folder { Name = args[1] };
			bookmarks.RootFolder.Items.Add(folder);
		}
		folder.Items.Add(new Bookmarks.Bookmark { Name = args[2], URL = args[3] });
		bookmarks.Serialize();
		Print(Bookmarks.Deserialize(path).RootFolder, 0);
	}

	static void Print(Bookmarks.Folder folder, int depth)
	{
		foreach (Bookmarks.BookmarkBase item in folder.Items)
		{
			Bookmarks.Bookmark bookmark = item as Bookmarks.Bookmark;
			Console.WriteLine(new string(' ', depth * 2) + item.Name + (bookmark == null ? "/" : "  " + bookmark.URL));
			if (bookmark == null)
				Print((Bookmarks.Folder)item, depth + 1);
		}
	}
}
