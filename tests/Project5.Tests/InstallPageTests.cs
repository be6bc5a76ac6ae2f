/*
 * Tests the install page: detecting editions from UserCfg.opt files, switching between the two
 * editions' Community folders, the folder dialog, and installing into present and missing folders.
 * Each test first calls Editions to point APPDATA and LOCALAPPDATA at fresh random folders, so the
 * Window built afterwards reads only the files that test wrote. The install test then runs the
 * uninstall host on the saved path.txt, checking that both halves agree on it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Project5.Tests
{
    public class InstallPageTests
    {
        /// <summary>
        /// Relative paths under APPDATA and LOCALAPPDATA; their backslashes become slashes when
        /// written, so they form real nested directories here.
        /// </summary>
        private const string SteamCfg = @"Microsoft Flight Simulator 2024\UserCfg.opt";
        private const string StoreCfg = @"Packages\Microsoft.Limitless_8wekyb3d8bbwe\LocalCache\UserCfg.opt";

        // Points APPDATA and LOCALAPPDATA at new folders holding the given UserCfg.opt texts (null: no file).
        private static void Editions(string steam, string store)
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var edition in new[] { Tuple.Create("APPDATA", SteamCfg, steam), Tuple.Create("LOCALAPPDATA", StoreCfg, store) })
            {
                string folder = Path.Combine(root, edition.Item1);
                // Set even for a null text, so the variable points at a folder that is never
                // created rather than at the machine's own one.
                Environment.SetEnvironmentVariable(edition.Item1, folder);
                if (edition.Item3 != null)
                {
                    string file = Path.Combine(folder, edition.Item2.Replace('\\', '/'));
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    // Puts the given line between a header line and a Graphics section with CRLF
                    // endings, so it sits among other entries.
                    File.WriteAllText(file, "Version 1\r\n" + edition.Item3 + "\r\nGraphics {\r\n");
                }
            }
        }

        /// <summary>
        /// Cases are APPDATA only, LOCALAPPDATA only, both, neither, and a line without
        /// InstalledPackagesPath. The shown path is the quoted value plus \Community. With both
        /// files, the LOCALAPPDATA folder wins and WindowsStore is checked; when nothing is found,
        /// neither button is checked.
        /// </summary>
        [Theory]
        [InlineData("InstalledPackagesPath \"/steam\"", null, "Steam Version is detected.", "/steam\\Community")]
        [InlineData(null, "InstalledPackagesPath \"/store\"", "Windows Store Version is detected.", "/store\\Community")]
        [InlineData("InstalledPackagesPath \"/steam\"", "InstalledPackagesPath \"/store\"", "Steam and Windows Store are detected.", "/store\\Community")]
        [InlineData(null, null, "The MSFS community folder can't be found.", "Unable to locate")]
        [InlineData("NoPackagesPathHere \"/steam\"", null, "The MSFS community folder can't be found.", "Unable to locate")]
        public void DetectsTheEditionsAtStart(string steam, string store, string verify, string path)
        {
            Editions(steam, store);
            using (Window window = new Window())
            {
                Assert.Equal(verify, window.Get<Label>("Verify").Text);
                // Only the start is compared, so text after the folder or the phrase does not
                // matter.
                Assert.StartsWith(path, window.Get<TextBox>("Path").Text);
                Assert.Equal(path == "/steam\\Community", window.Get<RadioButton>("Steam").Checked);
                Assert.Equal(path == "/store\\Community", window.Get<RadioButton>("WindowsStore").Checked);
            }
        }

        [Fact]
        public void ChoosingAnEditionShowsItsCommunityFolder()
        {
            Editions("InstalledPackagesPath \"/steam\"", "InstalledPackagesPath \"/store\"");
            using (Window window = new Window())
            {
                // PerformClick checks the radio button and raises Click as a user's click would;
                // the Path box must follow each choice.
                window.Get<RadioButton>("Steam").PerformClick();
                Assert.Equal("/steam\\Community", window.Get<TextBox>("Path").Text);
                window.Get<RadioButton>("WindowsStore").PerformClick();
                Assert.Equal("/store\\Community", window.Get<TextBox>("Path").Text);
            }
        }

        [Fact]
        public void TheFolderChosenInTheDialogGoesIntoThePathBox()
        {
            Editions(null, null);
            // TrimEnd drops the trailing separator that GetTempPath returns, matching how the
            // chosen folder appears in the box.
            string chosen = Path.GetTempPath().TrimEnd('/');
            using (Window window = new Window())
            {
                window.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = chosen;
                // The dialog runs modally inside the click below and blocks this thread; this
                // timer ticks in the dialog's own message loop and presses the accept button of
                // the first other open form it finds.
                Timer person = new Timer { Interval = 500 };
                person.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms)
                    {
                        if (dialog != window.Form && dialog.AcceptButton != null)
                        {
                            // Stopped first so that a later tick cannot click again after the
                            // dialog closes.
                            person.Stop();
                            dialog.AcceptButton.PerformClick();
                            return;
                        }
                    }
                };
                person.Start();
                window.Get<Button>("Fileexplorer").PerformClick();
                Assert.Equal(chosen, window.Get<TextBox>("Path").Text);
            }
        }

        [Fact]
        public void InstallCopiesTheModuleAndSavesTheFolderWhereTheUninstallReadsIt()
        {
            Editions(null, null);
            string community = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Community");
            Directory.CreateDirectory(community);
            string module = Path.Combine(community, "miniCOCKPIT_WASM_V2.0.3");
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string program = AppDomain.CurrentDomain.BaseDirectory;
            // Records whether the saved-path folder already existed, so the finally block removes
            // it only if this test made it.
            bool savedBefore = Directory.Exists(Path.Combine(documents, "dorviVan MSFS 2024"));
            try
            {
                using (Window window = new Window())
                {
                    window.Get<TextBox>("Path").Text = community;
                    window.Get<Button>("Install").PerformClick();
                    // The asserts follow the click directly, so the copy, the full progress bar
                    // and the re-enabled button are expected once PerformClick returns.
                    Assert.True(File.Exists(Path.Combine(module, "README.txt")));
                    ProgressBar bar = window.Get<ProgressBar>("install_progress");
                    Assert.Equal(bar.Maximum, bar.Value);
                    Assert.True(window.Get<Button>("Install").Enabled);
                    Assert.False(window.Get<Label>("foldernotfound").Visible);
                    // The path is saved under both the documents folder and the program's base
                    // directory, which the uninstall takes as doc and path.
                    foreach (string folder in new[] { documents, program })
                    {
                        Assert.Equal(community, File.ReadAllText(Path.Combine(folder, "dorviVan MSFS 2024", "path.txt")));
                    }
                }
                // Runs after the window is disposed; it must remove the module folder but leave
                // Community itself.
                RemoveExample.Program.Uninstall(documents, program);
                Assert.False(Directory.Exists(module));
                Assert.True(Directory.Exists(community));
            }
            finally
            {
                if (!savedBefore)
                {
                    Directory.Delete(Path.Combine(documents, "dorviVan MSFS 2024"), true);
                }
            }
        }

        [Fact]
        public void InstallIntoAMissingFolderShowsFolderNotFoundAndCopiesNothing()
        {
            Editions(null, null);
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Community");
            using (Window window = new Window())
            {
                window.Get<TextBox>("Path").Text = missing;
                window.Get<Button>("Install").PerformClick();
                // The random parent must not exist either, so the install created no folders along
                // the way.
                Assert.True(window.Get<Label>("foldernotfound").Visible);
                Assert.False(Directory.Exists(Path.GetDirectoryName(missing)));
            }
        }
    }
}
