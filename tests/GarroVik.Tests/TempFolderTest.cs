/*
 * Gives each test instance its own newly created, uniquely named folder under the system temp
 * path, deletes it with all its content on Dispose, and writes text files inside it.
 */
using System;
using System.IO;

namespace GarroVik.Tests
{
    /// <summary>
    /// A temporary folder for each test, deleted after it.
    /// </summary>
    public abstract class TempFolderTest : IDisposable
    {
        protected readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "garrovik-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        protected string NewFile(string relative, string text)
        {
            string path = Path.Combine(folder, relative);
            // Creates any missing parent folders, so nested relative paths such as "a/b/c.txt"
            // work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }
    }
}
