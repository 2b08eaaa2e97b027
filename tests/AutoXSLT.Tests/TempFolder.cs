/*
 * Builds a uniquely named test tree under the temp path in the constructor and deletes it
 * recursively in Dispose, so each test starts from the same files and leaves none behind.
 * Stylesheet and Source build the XSLT and XML text, and Write stores text at a path relative to
 * Root.
 */
using System;
using System.IO;

namespace welraRia.AutoXSLT.Tests
{
    /// <summary>
    /// A fresh folder under the system temp folder holding in/page.xsl, in/a.xml and in/sub/b.xml
    /// (both naming page.xsl by their xml-stylesheet instruction) and in/c.xml (naming none).
    /// </summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// The GUID in N format gives a dash-free folder name that separate tests will not share.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "autoxslt-" + Guid.NewGuid().ToString("N"));
        public string In { get { return Path.Combine(Root, "in"); } }
        public string Out { get { return Path.Combine(Root, "out"); } }

        public TempFolder()
        {
            // Creating in/sub also creates in, so every file written below has an existing parent
            // folder.
            Directory.CreateDirectory(Path.Combine(In, "sub"));
            // The output argument is spliced into method="...". Its quotes close that attribute
            // early, so encoding and doctype-public become further attributes of xsl:output.
            Write("in/page.xsl", Stylesheet("html\" encoding=\"Shift_JIS\" doctype-public=\"-//W3C//DTD HTML 4.01//EN", "<html><body><xsl:value-of select=\"doc\"/></body></html>"));
            Write("in/a.xml", Source("page.xsl", "日本語 a"));
            Write("in/sub/b.xml", Source("../page.xsl", "b"));
            Write("in/c.xml", "<?xml version=\"1.0\"?>\n<doc>c</doc>\n");
        }

        public static string Stylesheet(string output, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">\n"
                + "<xsl:output method=\"" + output + "\"/>\n<xsl:template match=\"/\">" + body + "</xsl:template>\n</xsl:stylesheet>\n";
        }

        static string Source(string href, string text)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<?xml-stylesheet type=\"text/xsl\" href=\"" + href + "\" ?>\n<doc>" + text + "</doc>\n";
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Root, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
