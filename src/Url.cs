using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Hosting;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Cache busting helper. It appends a version query string to a relative path,
/// built from the latest last-write time of the referenced file, or of the files
/// with the same extension in the referenced folder. The result is cached until
/// the file or folder changes.
/// </summary>
public static class Url
{
    /// <summary>
    /// A path naming an existing file yields just that file; otherwise the last segment is read as
    /// a folder plus extension, e.g. "\scripts\js" matches "*.js" in "\scripts\js".
    /// </summary>
    internal static FileInfo[] FindFiles(string absoluteFileName)
    {
        if (File.Exists(absoluteFileName))
        {
            return new FileInfo[] { new FileInfo(absoluteFileName) };
        }
        else
        {
            var extension = Path.GetExtension(absoluteFileName);

            if (String.IsNullOrEmpty(extension))
            {
                var lastIndex = absoluteFileName.LastIndexOf(Path.DirectorySeparatorChar);
                extension = "." + absoluteFileName.Substring(lastIndex + 1);
            }
            // A trailing "\css" is cut to its parent folder, so "\styles\css" searches "\styles\"
            // for "*.css".
            if (absoluteFileName.EndsWith(Path.DirectorySeparatorChar + "css", StringComparison.OrdinalIgnoreCase))
                absoluteFileName = absoluteFileName.Remove(absoluteFileName.Length - 3);
            return new DirectoryInfo(absoluteFileName).GetFiles("*" + extension);
        }
    }

    /// <summary>
    /// Returns the path with "?v_" and the newest last-write ticks appended, cached under the given
    /// path with a dependency on the file or folder, so a change drops the entry.
    /// </summary>
    public static string FingerPrint(this string relativePath)
    {
        var context = HttpContext.Current;

        if (context.Cache[relativePath] == null)
        {
            // Paths without a leading "/" or "~" are treated as site-rooted before mapping.
            if (!relativePath.StartsWith("/", StringComparison.Ordinal) && !relativePath.StartsWith("~", StringComparison.Ordinal))
                relativePath = "/" + relativePath;

            var absoluteFileName = HostingEnvironment.MapPath(relativePath);
            var files = FindFiles(absoluteFileName);
            // Max throws when no file matches, so the path must name a file or a folder holding
            // files of that extension.
            var lastWriteDate = files.Max(f => f.LastWriteTime);

            var result = relativePath + "?v_" + lastWriteDate.Ticks;
            // With several files the folder is watched, so any change in it evicts the entry.
            var cacheFileName = files.Length > 1 ? files[0].DirectoryName : files[0].FullName;

            context.Cache.Insert(relativePath, result, new CacheDependency(cacheFileName));
        }
        // Read back from the cache rather than from result, so a later hit and this first call
        // share one code path.
        return (string)context.Cache[relativePath];
    }
}
