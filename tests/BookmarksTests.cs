/*
 * Each test builds a bookmark tree in memory, saves it with Serialize to its own temp file, then
 * reads it back with the static Deserialize and checks what came back. Loading must also reject a
 * DOCTYPE.
 */
using System;
using System.IO;
using System.Xml;
using SpeechCast;
using Xunit;

// One class only: the save path is static and shared, and xunit runs classes in parallel.
public class BookmarksTests
{
	static string NewPath()
	{
		// The random directory and "sub" do not exist yet, so saving here requires Serialize to
		// create the missing folders.
		return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "sub", "b.xml");
	}

	[Fact]
	public void SavesTreeIntoNewFoldersAndLoadsItBack()
	{
		string path = NewPath();
		var b = new Bookmarks(path);
		var outer = new Bookmarks.Folder { Name = "outer" };
		var inner = new Bookmarks.Folder { Name = "inner" };
		inner.Items.Add(new Bookmarks.Bookmark { Name = "a", URL = "http://a/" });
		outer.Items.Add(inner);
		b.RootFolder.Items.Add(outer);
		b.RootFolder.Items.Add(new Bookmarks.Bookmark { Name = "b", URL = "http://b/" });
		b.Serialize();

		var root = Bookmarks.Deserialize(path).RootFolder;
		// Two items prove order is kept: the folder added first is at index 0, the bookmark at
		// index 1.
		Assert.Equal(2, root.Items.Count);
		var loadedOuter = Assert.IsType<Bookmarks.Folder>(root.Items[0]);
		var loadedInner = Assert.IsType<Bookmarks.Folder>(Assert.Single(loadedOuter.Items));
		var a = Assert.IsType<Bookmarks.Bookmark>(Assert.Single(loadedInner.Items));
		var second = Assert.IsType<Bookmarks.Bookmark>(root.Items[1]);
		// All six names and URLs go in one array, so a single failure shows every loaded value at
		// once.
		Assert.Equal(new[] { "outer", "inner", "a", "http://a/", "b", "http://b/" },
			new[] { loadedOuter.Name, loadedInner.Name, a.Name, a.URL, second.Name, second.URL });
	}

	[Fact]
	public void LoadedSetSavesBackToTheFileItCameFrom()
	{
		string path = NewPath();
		new Bookmarks(path).Serialize();
		new Bookmarks(NewPath()); // points the shared path elsewhere, so Deserialize must set it back
		var b = Bookmarks.Deserialize(path);
		b.RootFolder.Items.Add(new Bookmarks.Bookmark { Name = "added" });
		b.Serialize();

		Assert.Equal("added", Assert.Single(Bookmarks.Deserialize(path).RootFolder.Items).Name);
	}

	[Fact]
	public void LoadThrowsOnMissingFileAndOnDoctype()
	{
		// Nothing is written here before the first call, so the file is surely missing.
		string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Assert.Throws<FileNotFoundException>(() => Bookmarks.Deserialize(path));

		File.WriteAllText(path, "<!DOCTYPE Bookmarks []><Bookmarks />");
		// The test requires the XmlException to arrive wrapped in an InvalidOperationException,
		// not thrown bare.
		var ex = Assert.Throws<InvalidOperationException>(() => Bookmarks.Deserialize(path));
		Assert.IsType<XmlException>(ex.InnerException);
	}
}
