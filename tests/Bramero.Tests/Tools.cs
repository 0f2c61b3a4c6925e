/*
 * Creates a new, uniquely named empty folder under the temp path for a test and returns its full
 * path.
 */
using System;
using System.IO;

namespace Bramero.Tests
{
    /// <summary>Helpers shared by the tests.</summary>
    public static class Tools
    {
        public static string NewFolder()
        {
            string vFolder = Path.Combine(Path.GetTempPath(), "bramero-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(vFolder);
            return vFolder;
        }
    }
}
