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
            Dictionary<XSLT.XSLTResult, int> finished = null;
            xslt.OnTransformFinished = r => finished = r;
            xslt.Transform();
            return finished;
        }

        static void AssertCounts(Dictionary<XSLT.XSLTResult, int> r, int done, int failed, int skipped)
        {
            Assert.Equal(new[] { done, failed, skipped }, new[] { r[XSLT.XSLTResult.Done], r[XSLT.XSLTResult.Failed], r[XSLT.XSLTResult.Skipped] });
        }

        [Fact]
        public void TransformsAFolderByEachFilesStylesheet()
        {
            using (var dir = new TempFolder())
            {
                File.SetLastWriteTime(Path.Combine(dir.In, "a.xml"), new DateTime(2020, 1, 2, 3, 4, 5));
                Environment.CurrentDirectory = dir.Root;
                var xslt = new XSLT { InputFolder = "in", OutputFolder = "out", OutputFileExt = "html", DefaultStylesheet = "", Recursive = true, UseInputTimestamp = true, OnlyUpdated = true };
                var results = new List<string>();
                xslt.OnFileProcessed = (file, result) => results.Add(file.Replace('\\', '/') + " " + result);

                AssertCounts(Run(xslt), 2, 1, 0);
                Assert.Contains("c.xml Failed", results);
                string a = File.ReadAllText(Path.Combine(dir.Out, "a.html"), Encoding.GetEncoding(932));
                Assert.Matches("^<!DOCTYPE[^>]*>\n<!-- autoxslt srctime=\"[^\"]+\" styletime=\"[^\"]+\" -->\n", a);
                Assert.Contains("日本語 a", a);
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), File.GetLastWriteTime(Path.Combine(dir.Out, "a.html")));
                Assert.True(File.Exists(Path.Combine(dir.Out, "sub", "b.html")));

                // Unchanged sources and stylesheet are skipped on the next run.
                AssertCounts(Run(xslt), 0, 1, 2);

                // A newer stylesheet makes them stale; without Recursive the subfolder is left alone.
                File.SetLastWriteTime(Path.Combine(dir.In, "page.xsl"), DateTime.Now.AddMinutes(1));
                xslt.Recursive = false;
                AssertCounts(Run(xslt), 1, 1, 0);
            }
        }
    }
}
