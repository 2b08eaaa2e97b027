/*
 * Converts a tree of XML files with XSLT stylesheets and keeps its own settings. Load and Save
 * move the eight settings between the properties and either an XML file in a fixed namespace or,
 * for a .bat target, one command line that reruns this executable. Transform resets counters and
 * the stop flag, then transformFolder walks the tree by paths relative to both roots and hands
 * each .xml file to transformFile. That method picks a stylesheet, may skip unchanged files,
 * transforms, and stamps source and stylesheet times into the output. Progress goes out through
 * the delegate fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;

namespace welraRia.AutoXSLT
{
    public class XSLT
    {
        XNamespace xmlns = "http://tools.example/autoxslt/";
        string inputFolder;
        public string InputFolder { get { return inputFolder; } set { inputFolder = value; } }
        string outputFolder;
        public string OutputFolder { get { return outputFolder; } set { outputFolder = value; } }
        string defaultStylesheet;
        public string DefaultStylesheet { get { return defaultStylesheet; } set { defaultStylesheet = value; } }
        string outputFileExt;
        /// <summary>
        /// An empty value is ignored so the previous extension stays, and a missing dot is added:
        /// "html" becomes ".html" while ".htm" is kept.
        /// </summary>
        public string OutputFileExt { get { return outputFileExt; } set { if (value == "")return; outputFileExt = value; if (outputFileExt != "" && outputFileExt[0] != '.')outputFileExt = "." + outputFileExt; } }
        bool recursive;
        public bool Recursive { get { return recursive; } set { recursive = value; } }
        bool useInputTimestamp;
        public bool UseInputTimestamp { get { return useInputTimestamp; } set { useInputTimestamp = value; } }
        bool onlyUpdated;
        public bool OnlyUpdated { get { return onlyUpdated; } set { onlyUpdated = value; } }
        bool forceDefaultStylesheet;
        public bool ForceDefaultStylesheet { get { return forceDefaultStylesheet; } set { forceDefaultStylesheet = value; } }

        /// <summary>
        /// Only the first element of each name counts; a missing folder or stylesheet becomes "", a
        /// missing extension leaves the current one through the setter, and a flag is true only for
        /// the exact text "yes".
        /// </summary>
        public void Load(string filename)
        {
            XDocument doc = XDocument.Load(filename);

            IEnumerable<XElement> el = doc.Root.Elements(xmlns + "InputFolder");
            InputFolder = (el.Count() == 0) ? "" : el.First().Value;
            el = doc.Root.Elements(xmlns + "OutputFolder");
            OutputFolder = (el.Count() == 0) ? "" : el.First().Value;
            el = doc.Root.Elements(xmlns + "DefaultStylesheet");
            DefaultStylesheet = (el.Count() == 0) ? "" : el.First().Value;
            el = doc.Root.Elements(xmlns + "OutputFileExt");
            OutputFileExt = (el.Count() == 0) ? "" : el.First().Value;
            el = doc.Root.Elements(xmlns + "Recursive");
            Recursive = (el.Count() != 0 && el.First().Value == "yes");
            el = doc.Root.Elements(xmlns + "UseInputTimestamp");
            UseInputTimestamp = (el.Count() != 0 && el.First().Value == "yes");
            el = doc.Root.Elements(xmlns + "OnlyUpdated");
            OnlyUpdated = (el.Count() != 0 && el.First().Value == "yes");
            el = doc.Root.Elements(xmlns + "ForceDefaultStylesheet");
            ForceDefaultStylesheet = (el.Count() != 0 && el.First().Value == "yes");
        }

        public void Save(string filename)
        {
            // The choice is by exact, case-sensitive extension, so "run.BAT" is written as XML.
            if (Path.GetExtension(filename) != ".bat")
            {
                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
                    new XElement(xmlns + "AutoXSLT",
                        new XElement(xmlns + "InputFolder", InputFolder),
                        new XElement(xmlns + "OutputFolder", OutputFolder),
                        new XElement(xmlns + "DefaultStylesheet", DefaultStylesheet),
                        new XElement(xmlns + "OutputFileExt", OutputFileExt),
                        new XElement(xmlns + "Recursive", Recursive ? "yes" : "no"),
                        new XElement(xmlns + "UseInputTimestamp", UseInputTimestamp ? "yes" : "no"),
                        new XElement(xmlns + "OnlyUpdated", OnlyUpdated ? "yes" : "no"),
                        new XElement(xmlns + "ForceDefaultStylesheet", ForceDefaultStylesheet ? "yes" : "no")
                    )
                );
                doc.Save(filename);
            }
            else
            {
                using (TextWriter tw = new StreamWriter(filename))
                {
                    // With only Recursive set this gives "exe" "in" "out" .html /R /t /u /f; each
                    // flag is an uppercase switch when true and lowercase when false, and an empty
                    // stylesheet is left out.
                    string cmd = "\"" + System.Windows.Forms.Application.ExecutablePath + "\" \"" + InputFolder + "\" \"" + OutputFolder + "\" " + OutputFileExt;
                    if (DefaultStylesheet != "")
                        cmd += " \"" + DefaultStylesheet + "\"";
                    cmd += (Recursive ? " /R" : " /r");
                    cmd += (UseInputTimestamp ? " /T" : " /t");
                    cmd += (OnlyUpdated ? " /U" : " /u");
                    cmd += (ForceDefaultStylesheet ? " /F" : " /f");
                    tw.WriteLine(cmd);
                }
            }
        }

        public enum XSLTResult { Skipped, Done, Failed };

        /// <summary>
        /// Each callback starts as a no-op so it can be called without a null check; all run
        /// synchronously on the thread running Transform.
        /// </summary>
        public System.Action<string> OnFolderProcessing = x => { };
        public System.Action<string> OnFolderProcessed = x => { };
        public System.Action<string> OnFileProcessing = x => { };
        public System.Action<string, XSLTResult> OnFileProcessed = (x, y) => { };
        public System.Action<Dictionary<XSLTResult, int>> OnTransformFinished = x => { };
        Dictionary<XSLTResult, int> result;
        public Dictionary<XSLTResult, int> Result { get { return result; } }
        public void Transform()
        {
            // All three keys start at zero because transformFolder increments them with ++, which
            // would throw on a missing key.
            result = new Dictionary<XSLTResult, int>();
            result[XSLTResult.Done] = 0;
            result[XSLTResult.Failed] = 0;
            result[XSLTResult.Skipped] = 0;
            // Cleared here so an earlier Stop does not abort this run; OnTransformFinished still
            // fires after a stop, with partial counts.
            stopstate = false;
            if (!Directory.Exists(inputFolder))
                Directory.CreateDirectory(inputFolder);
            if (!Directory.Exists(outputFolder))
                Directory.CreateDirectory(outputFolder);
            transformFolder("");
            OnTransformFinished(result);
        }

        /// <summary>
        /// Files come first, then, when recursive, each subfolder depth-first after its output
        /// folder is created. A stop returns early and skips OnFolderProcessed for the open
        /// folders.
        /// </summary>
        void transformFolder(string folder)
        {
            if (stopstate)
                return;
            OnFolderProcessing(folder);
            string inroot = solleriaUtils.Utils.Join(inputFolder, folder);
            string outroot = solleriaUtils.Utils.Join(outputFolder, folder);
            string[] ss = Directory.GetFiles(inroot);
            foreach (string s in ss)
            {
                if (stopstate)
                    return;
                // Only the exact extension ".xml" is processed; other files are neither counted
                // nor reported.
                if (Path.GetExtension(s) == ".xml")
                    result[transformFile(solleriaUtils.Utils.Join(folder, Path.GetFileName(s)))]++;
            }
            if (recursive)
            {
                ss = Directory.GetDirectories(inroot);
                foreach (string s in ss)
                {
                    if (stopstate)
                        return;
                    string sx = Path.GetFileName(s);
                    if (!Directory.Exists(solleriaUtils.Utils.Join(outroot, sx)))
                        Directory.CreateDirectory(solleriaUtils.Utils.Join(outroot, sx));
                    transformFolder(solleriaUtils.Utils.Join(folder, sx));
                }
            }
            OnFolderProcessed(folder);
        }

        /// <summary>
        /// Reports one outcome through OnFileProcessed and returns it. For "a\b.xml" and ".html"
        /// the output is outputFolder\a\b.html; with no extension ever set, ChangeExtension gets
        /// null and drops it.
        /// </summary>
        XSLTResult transformFile(string file)
        {
            OnFileProcessing(file);
            string fpath = solleriaUtils.Utils.Join(inputFolder, file);
            string outpath = Path.ChangeExtension(solleriaUtils.Utils.Join(outputFolder, file), outputFileExt);
            if (!File.Exists(fpath))
            {
                OnFileProcessed(file, XSLTResult.Failed);
                return XSLTResult.Failed;
            }
            string xml;
            using (StreamReader sr = new StreamReader(fpath))
                xml = sr.ReadToEnd();
            string stylesheet = defaultStylesheet;
            if (!forceDefaultStylesheet)
            {
                // A processing instruction with type before href overrides the default; href is
                // resolved against the input file's folder and URL-decoded so %20 becomes a space.
                Regex r = new Regex("<\\?xml-stylesheet\\s+type=\"text/xsl\"\\s+href=\"(?<1>.*)\"\\s+\\?>", RegexOptions.Compiled);
                Match m = r.Match(xml);        //ignore default stylesheet
                if (m.Success)
                    stylesheet = HttpUtility.UrlDecode(new Uri(new Uri(Path.GetDirectoryName(Path.GetFullPath(fpath)) + '\\'), m.Groups[1].Value).AbsolutePath);
            }

            // This also fails when there is no instruction and the default stylesheet is empty.
            if (!File.Exists(stylesheet))
            {
                OnFileProcessed(file, XSLTResult.Failed);
                return XSLTResult.Failed;
            }

            // Times pass through ToString and Parse to drop sub-second parts, so they equal the
            // marker times written as text. For a missing output GetLastWriteTime returns a fixed
            // early time instead of throwing.
            if (onlyUpdated)
            {
                DateTime sourceTimestamp = DateTime.Parse(File.GetLastWriteTime(fpath).ToString());
                DateTime stylesheetTimestamp = DateTime.Parse(File.GetLastWriteTime(stylesheet).ToString());
                DateTime outputTimestamp = DateTime.Parse(File.GetLastWriteTime(outpath).ToString());
                DateTime? lastSourceTimestamp = null;
                DateTime? lastStylesheetTimestamp = null;
                string oldout = "";

                if (File.Exists(outpath))
                {
                    using (StreamReader sr = new StreamReader(outpath))
                        oldout = sr.ReadToEnd();
                    Regex r = new Regex("<!--\\s+autoxslt\\s+srctime=\"(?<1>.*)\"\\s+styletime=\"(?<2>.*)\"\\s+-->", RegexOptions.Compiled);
                    Match m = r.Match(oldout);
                    if (m.Success)
                    {
                        lastSourceTimestamp = DateTime.Parse(m.Groups[1].Value);
                        lastStylesheetTimestamp = DateTime.Parse(m.Groups[2].Value);
                        outputTimestamp = (DateTime)lastSourceTimestamp;
                    }
                }

                // Skip when the source time equals the recorded one and the stylesheet time equals
                // its recorded one; without a marker, the output's write time must equal the
                // source's, as UseInputTimestamp arranges, and the stylesheet must not be newer.
                if (sourceTimestamp == outputTimestamp && (lastStylesheetTimestamp == null ? stylesheetTimestamp <= outputTimestamp : lastStylesheetTimestamp == stylesheetTimestamp))
                {
                    OnFileProcessed(file, XSLTResult.Skipped);
                    return XSLTResult.Skipped;
                }
            }

            try
            {
                XslCompiledTransform xs = new XslCompiledTransform();
                // TrustedXslt allows document() and embedded script; the resolver loads includes
                // and imports.
                xs.Load(stylesheet, XsltSettings.TrustedXslt, new XmlUrlResolver());
                xs.Transform(fpath, outpath);

                // The output is read back, decoded and stripped of its byte order mark so the
                // marker can be inserted and rewritten in the same encoding; a null encoding makes
                // GetString throw, which the catch reports as Failed.
                byte[] by = File.ReadAllBytes(outpath);
                Encoding code = solleriaUtils.Utils.GetCode(by);
                string sres = code.GetString(by).TrimStart('\uFEFF');
                // The marker follows each DOCTYPE; output without one gets no marker, and
                // OnlyUpdated then compares file times.
                Regex st = new Regex("<!DOCTYPE(?<1>.*?)>");
                sres = st.Replace(sres, "$&\n<!-- autoxslt srctime=\"" + File.GetLastWriteTime(fpath) + "\" styletime=\"" + File.GetLastWriteTime(stylesheet) + "\" -->\n");
                using (StreamWriter write = new StreamWriter(outpath, false, code))
                {
                    write.Write(sres);
                }
            }
            catch
            {
                OnFileProcessed(file, XSLTResult.Failed);
                return XSLTResult.Failed;
            }

            // Done after the rewrite, since writing the marker sets the output's write time to
            // now.
            if (useInputTimestamp)
            {
                File.SetCreationTime(outpath, File.GetCreationTime(fpath));
                File.SetLastWriteTime(outpath, File.GetLastWriteTime(fpath));
                File.SetLastAccessTime(outpath, File.GetLastAccessTime(fpath));
            }

            OnFileProcessed(file, XSLTResult.Done);
            return XSLTResult.Done;
        }
        /// <summary>
        /// volatile so a Stop from another thread is seen by the loops, which check it before each
        /// file and folder.
        /// </summary>
        volatile bool stopstate = false;
        public void Stop()
        {
            stopstate = true;
        }
    }
}
