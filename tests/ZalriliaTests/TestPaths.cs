/*
 * Gives each caller a new empty folder under the temp path, named by a fresh GUID so that callers
 * do not share a folder.
 */
using System;
using System.IO;

namespace ZalriliaTests
{
    internal static class TestPaths
    {
        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "zalrilia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
