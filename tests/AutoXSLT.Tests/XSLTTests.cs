/*
 * Runs XSLT conversions in-process over a TempFolder and checks the counts passed to
 * OnTransformFinished, the output files and their contents. One settings object is reused across
 * several runs to cover skipping unchanged files, stylesheet times, non-recursive runs, a forced
 * default stylesheet, a missing stylesheet and Stop. A further test checks that settings survive
 * Save and Load as .axs and as a batch line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace welraRia.AutoXSLT.Tests
{
    public class XSLTTests
    {
        static Dictionary<XSLT.XSLTResult, int> Run(XSLT xslt)
        {
            // Transform must call OnTransformFinished before it returns; otherwise Run returns
            // null and AssertCounts throws.
            Dictionary<XSLT.XSLTResult, int> finished = null;
            xslt.OnTransformFinished = r => finished = r;
            xslt.Transform();
            return finished;
        }

        static void AssertCounts(Dictionary<XSLT.XSLTResult, int> r, int done, int failed, int skipped)
        {
            // Each of the three result keys must be present, even with a zero count, or the
            // indexer throws.
            Assert.Equal(new[] { done, failed, skipped }, new[] { r[XSLT.XSLTResult.Done], r[XSLT.XSLTResult.Failed], r[XSLT.XSLTResult.Skipped] });
        }

        [Fact]
        public void TransformsAFolderByEachFilesStylesheet()
        {
            using (var dir = new TempFolder())
            {
                File.SetLastWriteTime(Path.Combine(dir.In, "a.xml"), new DateTime(2020, 1, 2, 3, 4, 5));
                // The folders are relative, so the working directory of the whole test process is
                // moved to the temp root.
                Environment.CurrentDirectory = dir.Root;
                var xslt = new XSLT { InputFolder = "in", OutputFolder = "out", OutputFileExt = "html", DefaultStylesheet = "", Recursive = true, UseInputTimestamp = true, OnlyUpdated = true };
                var results = new List<string>();
                xslt.OnFileProcessed = (file, result) => results.Add(file.Replace('\\', '/') + " " + result);

                AssertCounts(Run(xslt), 2, 1, 0);
                Assert.Contains("c.xml Failed", results);
                string a = File.ReadAllText(Path.Combine(dir.Out, "a.html"), Encoding.GetEncoding(932));
                // The output begins with the stylesheet's doctype, then a comment holding the
                // source and stylesheet times that later runs use to decide on skipping. It is
                // read as code page 932 because the stylesheet asks for Shift_JIS.
                Assert.Matches("^<!DOCTYPE[^>]*>\n<!-- autoxslt srctime=\"[^\"]+\" styletime=\"[^\"]+\" -->\n", a);
                Assert.Contains("日本語 a", a);
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), File.GetLastWriteTime(Path.Combine(dir.Out, "a.html")));
                Assert.True(File.Exists(Path.Combine(dir.Out, "sub", "b.html")));

                // Unchanged sources and stylesheet are skipped on the next run.
                AssertCounts(Run(xslt), 0, 1, 2);

                // A newer stylesheet makes them stale; without Recursive the subfolder is left alone.
                File.SetLastWriteTime(Path.Combine(dir.In, "page.xsl"), DateTime.Now.AddMinutes(1));
                xslt.Recursive = false;
                // Only a.xml is redone and c.xml still fails; sub/b.xml is not visited.
                AssertCounts(Run(xslt), 1, 1, 0);
            }
        }

        [Fact]
        public void ForcedDefaultStylesheetMissingStylesheetAndStop()
        {
            using (var dir = new TempFolder())
            {
                string forced = dir.Write("forced.xsl", TempFolder.Stylesheet("xml", "<out>forced</out>"));
                File.SetLastWriteTime(forced, new DateTime(2020, 1, 1));
                var xslt = new XSLT { InputFolder = dir.In, OutputFolder = dir.Out, OutputFileExt = ".xml", DefaultStylesheet = forced, ForceDefaultStylesheet = true, UseInputTimestamp = true, OnlyUpdated = true };
                // Recursive is not set, so only a.xml and c.xml are counted, and the forced
                // default stylesheet lets c.xml succeed too.
                AssertCounts(Run(xslt), 2, 0, 0);
                Assert.Equal("forced", XDocument.Load(Path.Combine(dir.Out, "a.xml")).Root.Value);
                // With no doctype there is no comment: the output's own time says it is up to date,
                // unless the stylesheet is newer.
                AssertCounts(Run(xslt), 0, 0, 2);
                File.SetLastWriteTime(forced, DateTime.Now.AddMinutes(1));
                AssertCounts(Run(xslt), 2, 0, 0);

                // A stylesheet that does not exist fails the file.
                File.Delete(forced);
                // OnlyUpdated is turned off so both files are attempted rather than skipped, and
                // both fail.
                xslt.OnlyUpdated = false;
                AssertCounts(Run(xslt), 0, 2, 0);

                // Stop ends the run after the file that is being processed.
                xslt.OnFileProcessed = (file, result) => xslt.Stop();
                // Stop is called from the first file's callback, so only that file is counted.
                AssertCounts(Run(xslt), 0, 1, 0);
            }
        }

        [Fact]
        public void SavesAndLoadsSettings()
        {
            using (var dir = new TempFolder())
            {
                var saved = new XSLT { InputFolder = "in", OutputFolder = "out", OutputFileExt = "xhtml", DefaultStylesheet = "d.xsl", Recursive = true, UseInputTimestamp = false, OnlyUpdated = true, ForceDefaultStylesheet = false };
                string axs = Path.Combine(dir.Root, "s.axs");
                saved.Save(axs);
                var loaded = new XSLT();
                loaded.Load(axs);
                Assert.Equal(new object[] { "in", "out", ".xhtml", "d.xsl", true, false, true, false },
                    new object[] { loaded.InputFolder, loaded.OutputFolder, loaded.OutputFileExt, loaded.DefaultStylesheet, loaded.Recursive, loaded.UseInputTimestamp, loaded.OnlyUpdated, loaded.ForceDefaultStylesheet });

                string bat = Path.Combine(dir.Root, "s.bat");
                saved.Save(bat);
                string[] lines = File.ReadAllLines(bat);
                Assert.Single(lines);
                // A .bat target gets one command line: the quoted program path, the folders, the
                // extension and the default stylesheet, then switches for the boolean settings.
                Assert.EndsWith("\" \"in\" \"out\" .xhtml \"d.xsl\" /R /t /U /f", lines[0]);
            }
        }
    }
}
