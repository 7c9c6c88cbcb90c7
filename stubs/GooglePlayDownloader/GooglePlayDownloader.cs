// Stand-in for the Google Play OBB downloader plug-in (GooglePlayDownloader): plain stand-in; the expansion folder is a local folder (OBB_DIR, default ./obb).
using System;
using System.IO;

public static class GooglePlayDownloader
{
	const string MainFileName = "main.1.obb";

	public static string GetExpansionFilePath()
	{
		string dir = Environment.GetEnvironmentVariable("OBB_DIR");
		return Path.GetFullPath(string.IsNullOrEmpty(dir) ? "obb" : dir);
	}

	public static string GetMainOBBPath(string expansionFilePath)
	{
		string path = Path.Combine(expansionFilePath, MainFileName);
		return File.Exists(path) ? path : null;
	}

	public static void FetchOBB()
	{
		string dir = GetExpansionFilePath();
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, MainFileName), "expansion file stand-in");
	}
}
