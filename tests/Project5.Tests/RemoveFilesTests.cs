/*
 * Tests the uninstall action through the RemoveExample host. Each location is given by a path.txt
 * inside a "dorviVan MSFS 2024" folder, laid out as Install writes it, and the checks list which
 * subfolders survive.
 */
using System.IO;
using Xunit;

namespace Project5.Tests
{
    public class RemoveFilesTests
    {
        // A folder with dorviVan MSFS 2024/path.txt holding the location, as Install writes it.
        private static string SavedIn(string location)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "dorviVan MSFS 2024"));
            File.WriteAllText(Path.Combine(folder, "dorviVan MSFS 2024", "path.txt"), location);
            return folder;
        }

        private static string Folders(params string[] names)
        {
            string location = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (string name in names)
            {
                // Each named folder gets a modules subfolder, so removal has to take folders that
                // are not empty.
                Directory.CreateDirectory(Path.Combine(location, name, "modules"));
            }
            return location;
        }

        [Fact]
        public void RemovesTheListedVersionsFromTheDocumentsAndTheProgramFolderLocations()
        {
            // Expected result: V2.0.3, V2.0.1 and V1.0 go, while V3.0 and other stay; the program
            // location likewise loses V2.0.2 and V1.0.5.
            string documents = Folders("miniCOCKPIT_WASM_V2.0.3", "miniCOCKPIT_WASM_V2.0.1", "miniCOCKPIT_WASM_V1.0", "miniCOCKPIT_WASM_V3.0", "other");
            string program = Folders("miniCOCKPIT_WASM_V2.0.2", "miniCOCKPIT_WASM_V1.0.5", "other");
            RemoveExample.Program.Uninstall(SavedIn(documents), SavedIn(program));
            Assert.Equal(new[] { "miniCOCKPIT_WASM_V3.0", "other" }, Names(documents));
            Assert.Equal(new[] { "other" }, Names(program));
        }

        [Fact]
        public void AStoreLocationAlsoClearsItsLocalStatePackages()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string packages = Folders("minicockpit_wasm_v2.0.3", "minicockpit_wasm_v1.0.9", "other");
            Directory.CreateDirectory(Path.Combine(root, "LocalState"));
            Directory.Move(packages, Path.Combine(root, "LocalState", "packages"));
            string community = Path.Combine(root, "LocalCache", "Packages", "Community");
            Directory.CreateDirectory(Path.Combine(community, "miniCOCKPIT_WASM_V2.0.3"));
            // The documents location is written with backslashes below root, and root itself is
            // passed as the program folder. The lowercase names under LocalState\packages must
            // still be removed, and other kept.
            RemoveExample.Program.Uninstall(SavedIn(root + @"\LocalCache\Packages\Community"), root);
            Assert.Empty(Names(community));
            Assert.Equal(new[] { "other" }, Names(Path.Combine(root, "LocalState", "packages")));
        }

        private static string[] Names(string folder)
        {
            string[] names = Directory.GetDirectories(folder);
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = Path.GetFileName(names[i]);
            }
            // An ordinal sort makes the comparison independent of listing order and culture.
            System.Array.Sort(names, System.StringComparer.Ordinal);
            return names;
        }
    }
}
