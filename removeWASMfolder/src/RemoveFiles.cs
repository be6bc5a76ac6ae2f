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
        /// Removes every known module folder version from the saved add-on location, and from the
        /// Store edition's packages location when that location is detected. Each folder is deleted
        /// only if it exists, so a missing version is skipped rather than treated as an error.
        /// </summary>
        protected override void OnAfterUninstall(IDictionary savedState)
        {
            // The empty catch at the end means any failure, such as a missing parameter, a locked
            // file or denied access, stops all remaining deletions silently. Uninstall still
            // completes, so leftover folders give no error to the user.
            try
            {
                // Context.Parameters["doc"] must be passed to the custom action. If it is absent
                // the value is null, Path.Combine throws, and nothing below runs, including the
                // program-folder pass.
                string pathInDoc = Path.Combine(Context.Parameters["doc"], "dorviVan MSFS 2024" + @"\", "path.txt");
                // Same rule for Context.Parameters["path"]. Both values are read before either
                // file is checked, so a missing "path" also blocks the documents pass.
                string pathInProg = Path.Combine(Context.Parameters["path"], "dorviVan MSFS 2024" + @"\", "path.txt");

                // Both files are checked independently. When both exist, both saved locations are
                // cleaned, and a folder already removed by the first pass just fails its existence
                // check in the second.
                bool fileExistsDoc = System.IO.File.Exists(pathInDoc);
                bool fileExistsProg = System.IO.File.Exists(pathInProg);

                if (fileExistsDoc)
                {
                    // ReadLines is lazy. Each string.Join below enumerates the file again, so
                    // path.txt is reopened for every path built from it.
                    IEnumerable<string> linesDoc = File.ReadLines(pathInDoc);

                    // Joining with NewLine keeps the whole file as one string. The file is
                    // expected to hold a single line with no trailing newline; otherwise the
                    // embedded line break makes every built path fail to match, and the existence
                    // checks return false. For example, "C:\X" becomes "C:\X\dorviVan_WASM_V2.0.1".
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
                    // The oldest version has a two-part name, V1.0 rather than V1.0.0, so it has
                    // to match the folder name exactly.
                    string dorvivan_wasm_v100 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V1.0";

                    // These existence checks are taken before any deletion. The results stay valid
                    // because each check and its delete target a different, non-nested folder.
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

                    // Versions 2.0.3 and 2.0.2 are checked and deleted inline. They are removed
                    // before the older versions whose flags were captured above.
                    string dorvivan_wasm_v203 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.3";
                    if (Directory.Exists(dorvivan_wasm_v203))
                    {
                        // The recursive flag is required, because Directory.Delete without it
                        // throws on a non-empty folder. Any throw here skips every later deletion,
                        // through the outer catch.
                        Directory.Delete(dorvivan_wasm_v203, true);
                    }
                    string dorvivan_wasm_v202 = string.Join(Environment.NewLine, linesDoc) + @"\miniCOCKPIT_WASM_V2.0.2";
                    if (Directory.Exists(dorvivan_wasm_v202))
                    {
                        Directory.Delete(dorvivan_wasm_v202, true);
                    }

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

                    // This is the raw saved location, without a version suffix, used to detect the
                    // Store edition layout.
                    string dorvivan_clone1 = string.Join(Environment.NewLine, linesDoc);

                    // The match is case-sensitive and looks for the Community folder under
                    // LocalCache\Packages. Only a location containing that exact segment gets the
                    // second, Store packages pass.
                    if (dorvivan_clone1.Contains(@"\LocalCache\Packages\Community"))
                    {
                        // This rewrites the saved path to the sibling LocalState\packages folder.
                        // For example, "...\LocalCache\Packages\Community" becomes
                        // "...\LocalState\packages". Every occurrence of the segment is replaced.
                        string dorvivan_clone2 = dorvivan_clone1.Replace(@"\LocalCache\Packages\Community", @"\LocalState\packages");
                        // Folder names here are lower-case, unlike the pass above. Windows paths
                        // are not case-sensitive by default, so this lettering does not affect
                        // matching there.
                        string dorvivan_wasm_v2011 = dorvivan_clone2 + @"\minicockpit_wasm_v2.0.1";
                        string dorvivan_wasm_v2001 = dorvivan_clone2 + @"\minicockpit_wasm_v2.0.0";
                        string dorvivan_wasm_v1091 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.9";
                        string dorvivan_wasm_v1081 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.8";
                        string dorvivan_wasm_v1071 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.7";
                        string dorvivan_wasm_v1061 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.6";
                        string dorvivan_wasm_v1051 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.5";
                        string dorvivan_wasm_v1041 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.4";
                        string dorvivan_wasm_v1031 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.3";
                        string dorvivan_wasm_v1021 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.2";
                        string dorvivan_wasm_v1011 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0.1";
                        // As above, the oldest version uses the two-part name v1.0.
                        string dorvivan_wasm_v1001 = dorvivan_clone2 + @"\minicockpit_wasm_v1.0";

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

                        // As in the first pass, 2.0.3 and 2.0.2 are handled inline, before the
                        // pre-captured versions.
                        string dorvivan_wasm_v2031 = dorvivan_clone2 + @"\minicockpit_wasm_v2.0.3";
                        if (Directory.Exists(dorvivan_wasm_v2031))
                        {
                            Directory.Delete(dorvivan_wasm_v2031, true);
                        }
                        string dorvivan_wasm_v2021 = dorvivan_clone2 + @"\minicockpit_wasm_v2.0.2";
                        if (Directory.Exists(dorvivan_wasm_v2021))
                        {
                            Directory.Delete(dorvivan_wasm_v2021, true);
                        }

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

                // This second pass repeats the same deletions against the location saved under the
                // program folder. It runs after the documents pass, and only if the outer try has
                // not already been left by an exception.
                if (fileExistsProg)
                {
                    // Like the documents pass, this is read lazily and re-enumerated by each Join
                    // below. The file should hold one line with no trailing newline.
                    IEnumerable<string> lines = File.ReadLines(pathInProg);

                    string dorvivan_wasm_v2012 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V2.0.1";
                    string dorvivan_wasm_v2002 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V2.0.0";
                    string dorvivan_wasm_v1092 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.9";
                    string dorvivan_wasm_v1082 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.8";
                    string dorvivan_wasm_v1072 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.7";
                    string dorvivan_wasm_v1062 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.6";
                    string dorvivan_wasm_v1052 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.5";
                    string dorvivan_wasm_v1042 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.4";
                    string dorvivan_wasm_v1032 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.3";
                    string dorvivan_wasm_v1022 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.2";
                    string dorvivan_wasm_v1012 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0.1";
                    // The oldest version uses the two-part name V1.0.
                    string dorvivan_wasm_v1002 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V1.0";

                    // These existence flags are captured before any deletion in this pass. The
                    // 2.0.1 flag is taken separately just below, but its timing is equivalent
                    // because it is also checked before any delete.
                    bool Program2002 = System.IO.Directory.Exists(dorvivan_wasm_v2002);
                    bool Program1092 = System.IO.Directory.Exists(dorvivan_wasm_v1092);
                    bool Program1082 = System.IO.Directory.Exists(dorvivan_wasm_v1082);
                    bool Program1072 = System.IO.Directory.Exists(dorvivan_wasm_v1072);
                    bool Program1062 = System.IO.Directory.Exists(dorvivan_wasm_v1062);
                    bool Program1052 = System.IO.Directory.Exists(dorvivan_wasm_v1052);
                    bool Program1042 = System.IO.Directory.Exists(dorvivan_wasm_v1042);
                    bool Program1032 = System.IO.Directory.Exists(dorvivan_wasm_v1032);
                    bool Program1022 = System.IO.Directory.Exists(dorvivan_wasm_v1022);
                    bool Program1012 = System.IO.Directory.Exists(dorvivan_wasm_v1012);
                    bool Program1002 = System.IO.Directory.Exists(dorvivan_wasm_v1002);

                    bool Program2012Direct = System.IO.Directory.Exists(dorvivan_wasm_v2012);

                    // Versions 2.0.3 and 2.0.2 are checked and deleted inline, ahead of the
                    // flagged versions.
                    string dorvivan_wasm_v2032 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V2.0.3";
                    if (Directory.Exists(dorvivan_wasm_v2032))
                    {
                        Directory.Delete(dorvivan_wasm_v2032, true);
                    }
                    string dorvivan_wasm_v2022 = string.Join(Environment.NewLine, lines) + @"\miniCOCKPIT_WASM_V2.0.2";
                    if (Directory.Exists(dorvivan_wasm_v2022))
                    {
                        Directory.Delete(dorvivan_wasm_v2022, true);
                    }

                    if (Program2012Direct)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v2012, true);
                    }

                    if (Program2002)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v2002, true);
                    }
                    if (Program1092)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1092, true);
                    }
                    if (Program1082)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1082, true);
                    }
                    if (Program1072)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1072, true);
                    }
                    if (Program1062)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1062, true);
                    }
                    if (Program1052)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1052, true);
                    }
                    if (Program1042)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1042, true);
                    }
                    if (Program1032)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1032, true);
                    }
                    if (Program1022)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1022, true);
                    }
                    if (Program1012)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1012, true);
                    }
                    if (Program1002)
                    {
                        System.IO.Directory.Delete(dorvivan_wasm_v1002, true);
                    }

                    // This is the raw program-folder location, used for the same Store edition
                    // detection as the documents pass.
                    string dorvivan_clone4 = string.Join(Environment.NewLine, lines);

                    // The same case-sensitive segment test applies. Only a matching location gets
                    // the LocalState\packages pass.
                    if (dorvivan_clone4.Contains(@"\LocalCache\Packages\Community"))
                    {
                        // The same rewrite is made here, from LocalCache\Packages\Community to
                        // LocalState\packages.
                        string dorvivan_clone5 = dorvivan_clone4.Replace(@"\LocalCache\Packages\Community", @"\LocalState\packages");
                        string dorvivan_wasm_v20121 = dorvivan_clone5 + @"\minicockpit_wasm_v2.0.1";
                        string dorvivan_wasm_v20021 = dorvivan_clone5 + @"\minicockpit_wasm_v2.0.0";
                        string dorvivan_wasm_v10921 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.9";
                        string dorvivan_wasm_v10821 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.8";
                        string dorvivan_wasm_v10721 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.7";
                        string dorvivan_wasm_v10621 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.6";
                        string dorvivan_wasm_v10521 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.5";
                        string dorvivan_wasm_v10421 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.4";
                        string dorvivan_wasm_v10321 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.3";
                        string dorvivan_wasm_v10221 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.2";
                        string dorvivan_wasm_v10121 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0.1";
                        // The oldest version is again the two-part name v1.0.
                        string dorvivan_wasm_v10021 = dorvivan_clone5 + @"\minicockpit_wasm_v1.0";

                        bool Directory_Exist20021 = System.IO.Directory.Exists(dorvivan_wasm_v20021);
                        bool Directory_Exist10921 = System.IO.Directory.Exists(dorvivan_wasm_v10921);
                        bool Directory_Exist10821 = System.IO.Directory.Exists(dorvivan_wasm_v10821);
                        bool Directory_Exist10721 = System.IO.Directory.Exists(dorvivan_wasm_v10721);
                        bool Directory_Exist10621 = System.IO.Directory.Exists(dorvivan_wasm_v10621);
                        bool Directory_Exist10521 = System.IO.Directory.Exists(dorvivan_wasm_v10521);
                        bool Directory_Exist10421 = System.IO.Directory.Exists(dorvivan_wasm_v10421);
                        bool Directory_Exist10321 = System.IO.Directory.Exists(dorvivan_wasm_v10321);
                        bool Directory_Exist10221 = System.IO.Directory.Exists(dorvivan_wasm_v10221);
                        bool Directory_Exist10121 = System.IO.Directory.Exists(dorvivan_wasm_v10121);
                        bool Directory_Exist10021 = System.IO.Directory.Exists(dorvivan_wasm_v10021);

                        // The 2.0.1 flag is captured apart from the others, but still before any
                        // deletion in this block.
                        bool Directory_Direct2012 = System.IO.Directory.Exists(dorvivan_wasm_v20121);

                        // Versions 2.0.3 and 2.0.2 are again removed inline, before the flagged
                        // older versions.
                        string dorvivan_wasm_v20321 = dorvivan_clone5 + @"\minicockpit_wasm_v2.0.3";
                        if (Directory.Exists(dorvivan_wasm_v20321))
                        {
                            Directory.Delete(dorvivan_wasm_v20321, true);
                        }
                        string dorvivan_wasm_v20221 = dorvivan_clone5 + @"\minicockpit_wasm_v2.0.2";
                        if (Directory.Exists(dorvivan_wasm_v20221))
                        {
                            Directory.Delete(dorvivan_wasm_v20221, true);
                        }

                        if (Directory_Direct2012)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v20121, true);
                        }

                        if (Directory_Exist20021)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v20021, true);
                        }
                        if (Directory_Exist10921)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10921, true);
                        }
                        if (Directory_Exist10821)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10821, true);
                        }
                        if (Directory_Exist10721)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10721, true);
                        }
                        if (Directory_Exist10621)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10621, true);
                        }
                        if (Directory_Exist10521)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10521, true);
                        }
                        if (Directory_Exist10421)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10421, true);
                        }
                        if (Directory_Exist10321)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10321, true);
                        }
                        if (Directory_Exist10221)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10221, true);
                        }
                        if (Directory_Exist10121)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10121, true);
                        }
                        if (Directory_Exist10021)
                        {
                            System.IO.Directory.Delete(dorvivan_wasm_v10021, true);
                        }
                    }

                }

            }
            catch (Exception e) { }
        }
    } // End of 'RemoveFiles' Class
}
