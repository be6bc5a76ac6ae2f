/*
 * Removes leftover versioned plugin folders after an uninstall, running as an installer hook once
 * the product's files are gone. It reads a saved target directory from a text file found under two
 * installer-supplied base paths. For each file it builds a fixed set of versioned folder names
 * under that directory and deletes, with all contents, each one that exists. When the saved
 * directory contains a particular cache segment, it repeats the same deletions under a rewritten
 * sibling directory using lower-case folder names. The two files are handled one after the other
 * in the same way, and any exception ends the remaining work silently.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;

namespace remove_WASMfolder
{
    // Runs as an installer custom action after the product is uninstalled.
    [System.ComponentModel.RunInstaller(true)]
    public class RemoveFiles : Installer
    {
        /// <summary>
        /// Called by the installer framework after uninstall; savedState is not read, and every
        /// input comes from the "doc" and "path" entries of Context.Parameters. A missing entry
        /// yields null, Path.Combine then throws ArgumentNullException, and the catch below ends
        /// the method with nothing deleted.
        /// </summary>
        protected override void OnAfterUninstall(IDictionary savedState)
        {
            // One try spans every step. The first call that fails (a missing parameter, an
            // unreadable path file, a folder holding a locked file) therefore skips all later
            // deletions, including the whole second block, and the exception never leaves this
            // method.
            try
            {
                // Builds <doc>\<product folder>\path.txt. The middle literal already ends in a
                // backslash, so Path.Combine adds no second separator; with doc = C:\Docs the
                // result is C:\Docs\<product folder>\path.txt.
                string pathInDoc = Path.Combine(Context.Parameters["doc"], "dorviVan MSFS 2024" + @"\", "path.txt");
                // Same file under the "path" parameter. When both files exist each is processed in
                // turn; if they name the same directory, the second pass finds the folders already
                // gone and its Exists checks skip them.
                string pathInProg = Path.Combine(Context.Parameters["path"], "dorviVan MSFS 2024" + @"\", "path.txt");

                // A missing path file simply skips its block, so with neither file present the
                // method deletes nothing.
                bool fileExistsDoc = System.IO.File.Exists(pathInDoc);
                bool fileExistsProg = System.IO.File.Exists(pathInProg);

                if (fileExistsDoc)
                {
                    // File.ReadLines is lazy. Every string.Join below enumerates it again and
                    // reopens the file, so the file is read once per built path rather than once
                    // for the block.
                    IEnumerable<string> linesDoc = File.ReadLines(pathInDoc);

                    // Joining with NewLine keeps the whole file as one string. The file is
                    // expected to hold a single line with no trailing newline; otherwise the
                    // embedded line break makes every built path fail to match, and the existence
                    // checks return false. For example, "C:\X" becomes "C:\X\miniCOCKPIT_WASM_V2.0.1".
                    string dorvivan_wasm_v201 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.1";
                    string dorvivan_wasm_v200 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.0";
                    string dorvivan_wasm_v109 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.9";
                    string dorvivan_wasm_v108 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.8";
                    string dorvivan_wasm_v107 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.7";
                    string dorvivan_wasm_v106 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.6";
                    string dorvivan_wasm_v105 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.5";
                    string dorvivan_wasm_v104 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.4";
                    string dorvivan_wasm_v103 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.3";
                    string dorvivan_wasm_v102 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.2";
                    string dorvivan_wasm_v101 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0.1";
                    // The oldest folder uses a two-part version, V1.0, unlike the three-part names
                    // above; Directory.Exists matches exact paths, so V1.0 and V1.0.1 are separate
                    // checks.
                    string dorvivan_wasm_v100 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0";

                    // All twelve existence flags are taken before any deletion. The paths are
                    // distinct siblings, so deleting one never changes another's flag; the flags
                    // only separate checking from deleting.
                    bool Dir201 = System.IO.Directory.Exists(dorvivan_wasm_v201);
                    bool Dir200 = System.IO.Directory.Exists(dorvivan_wasm_v200);
                    bool Dir109 = System.IO.Directory.Exists(dorvivan_wasm_v109);
                    bool Dir108 = System.IO.Directory.Exists(dorvivan_wasm_v108);
                    bool Dir107 = System.IO.Directory.Exists(dorvivan_wasm_v107);
                    bool Dir106 = System.IO.Directory.Exists(dorvivan_wasm_v106);
                    bool Dir105 = System.IO.Directory.Exists(dorvivan_wasm_v105);
                    bool Dir104 = System.IO.Directory.Exists(dorvivan_wasm_v104);
                    bool Dir103 = System.IO.Directory.Exists(dorvivan_wasm_v103);
                    bool Dir102 = System.IO.Directory.Exists(dorvivan_wasm_v102);
                    bool Dir101 = System.IO.Directory.Exists(dorvivan_wasm_v101);
                    bool Dir100 = System.IO.Directory.Exists(dorvivan_wasm_v100);

                    // V2.0.3 and V2.0.2 are built, checked and deleted inline, ahead of the
                    // flagged deletions. The outcome matches the flagged pattern because no two
                    // paths overlap.
                    string dorvivan_wasm_v203 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.3";
                    if (Directory.Exists(dorvivan_wasm_v203))
                    {
                        // The recursive delete removes the folder with all files and subfolders. A
                        // file that is open or read-only makes it throw, which jumps to the catch
                        // and leaves every later folder in place.
                        Directory.Delete(dorvivan_wasm_v203, true);
                    }
                    string dorvivan_wasm_v202 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.2";
                    if (Directory.Exists(dorvivan_wasm_v202))
                    {
                        Directory.Delete(dorvivan_wasm_v202, true);
                    }

                    // Deletions run newest to oldest. Each is guarded by its own flag, so a
                    // version that was never installed is skipped and the rest still run.
                    if (Dir201)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v201, true);
                    }
                    if (Dir200)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v200, true);
                    }
                    if (Dir109)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v109, true);
                    }
                    if (Dir108)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v108, true);
                    }
                    if (Dir107)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v107, true);
                    }
                    if (Dir106)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v106, true);
                    }
                    if (Dir105)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v105, true);
                    }
                    if (Dir104)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v104, true);
                    }
                    if (Dir103)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v103, true);
                    }
                    if (Dir102)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v102, true);
                    }
                    if (Dir101)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v101, true);
                    }
                    if (Dir100)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v100, true);
                    }

                    // The saved directory is joined once more without a suffix, so it can be
                    // tested and rewritten as a whole; for a one-line file this equals the line
                    // itself.
                    string savedDoc = string.Join(Environment.NewLine, linesDoc);

                    // Contains is an ordinal, case-sensitive match. The mirrored cleanup below
                    // runs only when the saved path holds this segment with exactly this casing.
                    if (savedDoc.Contains(@"\LocalCache\Packages\Community"))
                    {
                        // Replace rewrites every occurrence of the segment, not just the last. For
                        // example, ...\Packages\X\LocalCache\Packages\Community becomes
                        // ...\Packages\X\LocalState\packages, and the versioned folders are then
                        // looked up beneath that directory.
                        string storePackagesDoc = savedDoc.Replace(@"\LocalCache\Packages\Community", @"\LocalState\packages");
                        // Folder names here are lower-case. Directory.Exists and Delete follow the
                        // file system's own case rules, so on a case-insensitive volume these
                        // names also match folders with upper-case letters.
                        string dorvivan_wasm_v2011 = storePackagesDoc + @"\minicockpit_wasm_v2.0.1";
                        string dorvivan_wasm_v2001 = storePackagesDoc + @"\minicockpit_wasm_v2.0.0";
                        string dorvivan_wasm_v1091 = storePackagesDoc + @"\minicockpit_wasm_v1.0.9";
                        string dorvivan_wasm_v1081 = storePackagesDoc + @"\minicockpit_wasm_v1.0.8";
                        string dorvivan_wasm_v1071 = storePackagesDoc + @"\minicockpit_wasm_v1.0.7";
                        string dorvivan_wasm_v1061 = storePackagesDoc + @"\minicockpit_wasm_v1.0.6";
                        string dorvivan_wasm_v1051 = storePackagesDoc + @"\minicockpit_wasm_v1.0.5";
                        string dorvivan_wasm_v1041 = storePackagesDoc + @"\minicockpit_wasm_v1.0.4";
                        string dorvivan_wasm_v1031 = storePackagesDoc + @"\minicockpit_wasm_v1.0.3";
                        string dorvivan_wasm_v1021 = storePackagesDoc + @"\minicockpit_wasm_v1.0.2";
                        string dorvivan_wasm_v1011 = storePackagesDoc + @"\minicockpit_wasm_v1.0.1";
                        string dorvivan_wasm_v1001 = storePackagesDoc + @"\minicockpit_wasm_v1.0";

                        // Same capture-then-delete pattern as the first pass, with the same twelve
                        // versions under the rewritten directory.
                        bool Dir2011 = System.IO.Directory.Exists(dorvivan_wasm_v2011);
                        bool Dir2001 = System.IO.Directory.Exists(dorvivan_wasm_v2001);
                        bool Dir1091 = System.IO.Directory.Exists(dorvivan_wasm_v1091);
                        bool Dir1081 = System.IO.Directory.Exists(dorvivan_wasm_v1081);
                        bool Dir1071 = System.IO.Directory.Exists(dorvivan_wasm_v1071);
                        bool Dir1061 = System.IO.Directory.Exists(dorvivan_wasm_v1061);
                        bool Dir1051 = System.IO.Directory.Exists(dorvivan_wasm_v1051);
                        bool Dir1041 = System.IO.Directory.Exists(dorvivan_wasm_v1041);
                        bool Dir1031 = System.IO.Directory.Exists(dorvivan_wasm_v1031);
                        bool Dir1021 = System.IO.Directory.Exists(dorvivan_wasm_v1021);
                        bool Dir1011 = System.IO.Directory.Exists(dorvivan_wasm_v1011);
                        bool Dir1001 = System.IO.Directory.Exists(dorvivan_wasm_v1001);

                        // As in the first pass, the two newest versions are handled inline before
                        // the flagged ones.
                        string dorvivan_wasm_v2031 = storePackagesDoc + @"\minicockpit_wasm_v2.0.3";
                        if (Directory.Exists(dorvivan_wasm_v2031))
                        {
                            Directory.Delete(dorvivan_wasm_v2031, true);
                        }
                        string dorvivan_wasm_v2021 = storePackagesDoc + @"\minicockpit_wasm_v2.0.2";
                        if (Directory.Exists(dorvivan_wasm_v2021))
                        {
                            Directory.Delete(dorvivan_wasm_v2021, true);
                        }

                        // Flagged deletions under the rewritten directory, newest first. An
                        // exception anywhere in this block also ends the method before the second
                        // path file is opened.
                        if (Dir2011)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v2011, true);
                        }
                        if (Dir2001)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v2001, true);
                        }
                        if (Dir1091)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1091, true);
                        }
                        if (Dir1081)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1081, true);
                        }
                        if (Dir1071)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1071, true);
                        }
                        if (Dir1061)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1061, true);
                        }
                        if (Dir1051)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1051, true);
                        }
                        if (Dir1041)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1041, true);
                        }
                        if (Dir1031)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1031, true);
                        }
                        if (Dir1021)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1021, true);
                        }
                        if (Dir1011)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1011, true);
                        }
                        if (Dir1001)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v1001, true);
                        }
                    }

                }

                // Second pass over the path file under the "path" parameter. It runs whether or
                // not the first file existed and mirrors the first block step for step.
                if (fileExistsProg)
                {
                    // Read lazily as in the first block, so each join below reopens this file
                    // again.
                    IEnumerable<string> linesProg = File.ReadLines(pathInProg);

                    // Example: a file holding E:\Sim\Community gives
                    // E:\Sim\Community\miniCOCKPIT_WASM_V2.0.1 here.
                    string dorvivan_wasm_v2012 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V2.0.1";
                    string dorvivan_wasm_v2002 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V2.0.0";
                    string dorvivan_wasm_v1092 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.9";
                    string dorvivan_wasm_v1082 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.8";
                    string dorvivan_wasm_v1072 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.7";
                    string dorvivan_wasm_v1062 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.6";
                    string dorvivan_wasm_v1052 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.5";
                    string dorvivan_wasm_v1042 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.4";
                    string dorvivan_wasm_v1032 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.3";
                    string dorvivan_wasm_v1022 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.2";
                    string dorvivan_wasm_v1012 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0.1";
                    string dorvivan_wasm_v1002 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V1.0";

                    bool Dir2002 = System.IO.Directory.Exists(dorvivan_wasm_v2002);
                    bool Dir1092 = System.IO.Directory.Exists(dorvivan_wasm_v1092);
                    bool Dir1082 = System.IO.Directory.Exists(dorvivan_wasm_v1082);
                    bool Dir1072 = System.IO.Directory.Exists(dorvivan_wasm_v1072);
                    bool Dir1062 = System.IO.Directory.Exists(dorvivan_wasm_v1062);
                    bool Dir1052 = System.IO.Directory.Exists(dorvivan_wasm_v1052);
                    bool Dir1042 = System.IO.Directory.Exists(dorvivan_wasm_v1042);
                    bool Dir1032 = System.IO.Directory.Exists(dorvivan_wasm_v1032);
                    bool Dir1022 = System.IO.Directory.Exists(dorvivan_wasm_v1022);
                    bool Dir1012 = System.IO.Directory.Exists(dorvivan_wasm_v1012);
                    bool Dir1002 = System.IO.Directory.Exists(dorvivan_wasm_v1002);

                    // Here the V2.0.1 flag is taken after the others, unlike the first block. It
                    // is still taken before any deletion, so the outcome is the same.
                    bool Dir2012 = System.IO.Directory.Exists(dorvivan_wasm_v2012);

                    // The two newest versions are again checked and removed inline before the
                    // flagged deletions.
                    string dorvivan_wasm_v2032 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V2.0.3";
                    if (Directory.Exists(dorvivan_wasm_v2032))
                    {
                        Directory.Delete(dorvivan_wasm_v2032, true);
                    }
                    string dorvivan_wasm_v2022 = string.Join(Environment.NewLine, linesProg) + @"\miniCOCKPIT_WASM_V2.0.2";
                    if (Directory.Exists(dorvivan_wasm_v2022))
                    {
                        Directory.Delete(dorvivan_wasm_v2022, true);
                    }

                    // Then the twelve flagged folders are removed, newest first, each only if it
                    // existed when checked.
                    if (Dir2012)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v2012, true);
                    }

                    if (Dir2002)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v2002, true);
                    }
                    if (Dir1092)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1092, true);
                    }
                    if (Dir1082)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1082, true);
                    }
                    if (Dir1072)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1072, true);
                    }
                    if (Dir1062)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1062, true);
                    }
                    if (Dir1052)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1052, true);
                    }
                    if (Dir1042)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1042, true);
                    }
                    if (Dir1032)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1032, true);
                    }
                    if (Dir1022)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1022, true);
                    }
                    if (Dir1012)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1012, true);
                    }
                    if (Dir1002)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1002, true);
                    }

                    // Whole-file text again, used for the same segment test and rewrite as in the
                    // first block.
                    string savedProg = string.Join(Environment.NewLine, linesProg);

                    // Case-sensitive test; without the segment, this block ends after the
                    // versioned folders above.
                    if (savedProg.Contains(@"\LocalCache\Packages\Community"))
                    {
                        // Every occurrence of the segment is replaced, then the lower-case folder
                        // names are appended to the result, e.g.
                        // ...\LocalState\packages\minicockpit_wasm_v2.0.1.
                        string storePackagesProg = savedProg.Replace(@"\LocalCache\Packages\Community", @"\LocalState\packages");
                        string dorvivan_wasm_v20121 = storePackagesProg + @"\minicockpit_wasm_v2.0.1";
                        string dorvivan_wasm_v20021 = storePackagesProg + @"\minicockpit_wasm_v2.0.0";
                        string dorvivan_wasm_v10921 = storePackagesProg + @"\minicockpit_wasm_v1.0.9";
                        string dorvivan_wasm_v10821 = storePackagesProg + @"\minicockpit_wasm_v1.0.8";
                        string dorvivan_wasm_v10721 = storePackagesProg + @"\minicockpit_wasm_v1.0.7";
                        string dorvivan_wasm_v10621 = storePackagesProg + @"\minicockpit_wasm_v1.0.6";
                        string dorvivan_wasm_v10521 = storePackagesProg + @"\minicockpit_wasm_v1.0.5";
                        string dorvivan_wasm_v10421 = storePackagesProg + @"\minicockpit_wasm_v1.0.4";
                        string dorvivan_wasm_v10321 = storePackagesProg + @"\minicockpit_wasm_v1.0.3";
                        string dorvivan_wasm_v10221 = storePackagesProg + @"\minicockpit_wasm_v1.0.2";
                        string dorvivan_wasm_v10121 = storePackagesProg + @"\minicockpit_wasm_v1.0.1";
                        string dorvivan_wasm_v10021 = storePackagesProg + @"\minicockpit_wasm_v1.0";

                        bool Dir20021 = System.IO.Directory.Exists(dorvivan_wasm_v20021);
                        bool Dir10921 = System.IO.Directory.Exists(dorvivan_wasm_v10921);
                        bool Dir10821 = System.IO.Directory.Exists(dorvivan_wasm_v10821);
                        bool Dir10721 = System.IO.Directory.Exists(dorvivan_wasm_v10721);
                        bool Dir10621 = System.IO.Directory.Exists(dorvivan_wasm_v10621);
                        bool Dir10521 = System.IO.Directory.Exists(dorvivan_wasm_v10521);
                        bool Dir10421 = System.IO.Directory.Exists(dorvivan_wasm_v10421);
                        bool Dir10321 = System.IO.Directory.Exists(dorvivan_wasm_v10321);
                        bool Dir10221 = System.IO.Directory.Exists(dorvivan_wasm_v10221);
                        bool Dir10121 = System.IO.Directory.Exists(dorvivan_wasm_v10121);
                        bool Dir10021 = System.IO.Directory.Exists(dorvivan_wasm_v10021);

                        // As in the first block, all flags here are captured before the inline and
                        // flagged deletions run.
                        bool Dir20121 = System.IO.Directory.Exists(dorvivan_wasm_v20121);

                        string dorvivan_wasm_v20321 = storePackagesProg + @"\minicockpit_wasm_v2.0.3";
                        if (Directory.Exists(dorvivan_wasm_v20321))
                        {
                            Directory.Delete(dorvivan_wasm_v20321, true);
                        }
                        string dorvivan_wasm_v20221 = storePackagesProg + @"\minicockpit_wasm_v2.0.2";
                        if (Directory.Exists(dorvivan_wasm_v20221))
                        {
                            Directory.Delete(dorvivan_wasm_v20221, true);
                        }

                        // Flagged deletions under the rewritten directory of the second file,
                        // newest first, each guarded by its own flag.
                        if (Dir20121)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v20121, true);
                        }

                        if (Dir20021)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v20021, true);
                        }
                        if (Dir10921)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10921, true);
                        }
                        if (Dir10821)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10821, true);
                        }
                        if (Dir10721)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10721, true);
                        }
                        if (Dir10621)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10621, true);
                        }
                        if (Dir10521)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10521, true);
                        }
                        if (Dir10421)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10421, true);
                        }
                        if (Dir10321)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10321, true);
                        }
                        if (Dir10221)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10221, true);
                        }
                        if (Dir10121)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10121, true);
                        }
                        // This is the last deletion. After it the method returns normally, and the
                        // catch is reached only when some earlier step threw.
                        if (Dir10021)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10021, true);
                        }
                    }

                }

            }
            catch (Exception) { }
        }
    } // End of 'RemoveFiles' Class
}
