/*
 * Helpers shared by the program: splitting the command line into positional arguments and slash
 * options, an error message box, a flat key-value settings file in XML, a heuristic guess of a
 * byte buffer's text encoding, and a path join that treats an empty base as none. CommandLineArgs
 * and Dialogs read process data once, at type initialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace welraRia.solleriaUtils
{
    public static class CommandLineArgs
    {
        static string program;
        public static string Program { get { return program; } }
        static List<string> args;
        public static List<string> Args { get { return args; } }
        static List<string> options;
        public static List<string> Options { get { return options; } }

        /// <summary>
        /// option is a regular expression anchored at both ends, so "R" matches only an option
        /// exactly "R" while "[Rr]" matches either; every option is tested even after a match.
        /// </summary>
        public static bool InOptions(string option)
        {
            Regex r = new Regex("^" + option + "$", RegexOptions.Compiled);
            bool found = false;
            foreach (string s in options)
                found |= r.Match(s).Success;
            return found;
        }

        /// <summary>
        /// Runs once, on first use. An argument starting with a slash is split on slashes, so
        /// "/R/t" adds "R" and "t" and empty pieces are dropped; other arguments go to Args in
        /// order, and element zero is the program path.
        /// </summary>
        static CommandLineArgs()
        {
            program = Environment.GetCommandLineArgs()[0];
            args = new List<string>();
            options = new List<string>();
            for (int i = 1; i < Environment.GetCommandLineArgs().Length; i++)
            {
                string arg = Environment.GetCommandLineArgs()[i];
                if (arg.StartsWith("/"))
                {
                    foreach (string s in arg.Split('/'))
                        if(s!="")
                            options.Add(s);
                }
                else
                    args.Add(arg);
            }
        }
    }

    /// <summary>
    /// The title comes from ProductName at type initialization unless AppName is set later.
    /// </summary>
    public static class Dialogs
    {
        private static string appname = Application.ProductName;
        public static string AppName { get { return appname; } set { appname = value; } }
        public static void Error(string s)
        {
            MessageBox.Show(s, "エラー - " + appname, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public class ApplicationSettings
    {
        private XNamespace ns = "";
        public XNamespace XMLNameSpace { get { return ns; } set { ns = value; } }
        private string filename = "";
        public string FileName { get { return filename; } set { filename = value; } }
        private string appname = "settings";
        public string AppName { get { return appname; } set { appname = value; } }
        private Dictionary<string, string> settings = new Dictionary<string, string>();
        public Dictionary<string, string> Settings { get { return settings; } }
        /// <summary>
        /// Each entry becomes a child named by its key in ns under a root named AppName; a key that
        /// is not a valid XML name makes XElement throw.
        /// </summary>
        public void Save()
        {
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "true"), 
                new XElement(ns + appname, settings.Select(s => new XElement(ns + s.Key, s.Value)))
                );
            doc.Save(filename);
        }
        /// <summary>
        /// Replaces all entries with the root's children keyed by local name, without checking root
        /// name or namespace; a repeated child name makes Add throw after earlier entries are
        /// loaded.
        /// </summary>
        public void Load()
        {
            XDocument doc = XDocument.Load(filename);
            settings.Clear();
            foreach (XElement e in doc.Root.Elements())
                settings.Add(e.Name.LocalName, e.Value);
        }
    }

    public class Utils
    {
        // 文字コードを取得するメソッド    
        // 適当ですけど、一応動いているっぽい。    
        // シフトJISは頭が99%正しければ大丈夫だと思う。    
        public static Encoding GetCode(byte[] bytes)
        {
            // Decides in stages and returns at the first that fits: control bytes, pure ASCII,
            // ISO-2022-JP escapes, then scores for Shift-JIS, EUC and UTF-8. For E3 81 82,
            // Shift-JIS scores 2 (E3 81 is one pair, then the loop ends), EUC 0 and UTF-8 3, so
            // UTF8 is returned.
            int len = bytes.Length;    // バイト列の長さ    
            byte b1, b2, b3, b4;
            bool bBinary = false;        // バイナリ検出フラグ

            // UTF-16での出現率を調べる ビックリする程、ヌル文字が出ないってのはないと思われ    
            // UTF-32については知らん    
            // 制御文字のコードは一部以外は使用されない    
            // 使用されている場合はバイナリと判断。    
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                if ((b1 <= 0x06) || (b1 == 0x7F) || (b1 == 0xFF))
                {
                    // 0x00-0x06,0x7F, 0xFFは制御コードなので使用されない。    
                    // しかし0x00はUnicodeでは比較的出現する    
                    bBinary = true;
                    // Any 0x00 followed by a byte up to 0x7F, as in 41 00 42 00, returns Unicode
                    // at once; other such bytes, like a final lone 0x00 or an 0xFF, lead to null
                    // below.
                    if (b1 == 0x00 && i < len - 1 && bytes[i + 1] <= 0x7F)
                    {
                        // 0x00が01-7Fと組み合わせて使われていればそれはUnicode  
                        // 01-7Fの間の文字コードは制御コードなので使用されないはず  
                        return Encoding.Unicode;
                    }
                }
            }
            if (bBinary)
            {
                return null;
            }
            // ascii  
            bool isAscii = true;
            for (int i = 0; i < len; i++)
            {
                b1 = bytes[i];
                // ESC counts as non-ASCII so 7-bit ISO-2022-JP text reaches the escape check.
                if (b1 == 0x1B || 0x80 <= b1)
                {
                    isAscii = false;
                    break;
                }
            }
            if (isAscii)
            {
                return Encoding.ASCII;
            }
            // iso2022jp  
            for (int i = 0; i < len - 2; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                b3 = bytes[i + 2];
                if (b1 == 0x1B)
                {
                    if (b2 == '$' && b3 == '@')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == '$' && b3 == 'B')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    else if (b2 == '(')
                    {
                        if (b3 == 'B' || b3 == 'J')
                        {
                            return Encoding.GetEncoding(50220);
                        }
                    }
                    if (b2 == '(' && b3 == 'I')
                    {
                        return Encoding.GetEncoding(50220);
                    }
                    if (i < len - 3)
                    {
                        b4 = bytes[i + 3];
                        if (b2 == '$' && b3 == '(' && b4 == 'D')
                        {
                            return Encoding.GetEncoding(50220);
                        }
                        if (i < len - 5 && b2 == '&' && b3 == '@' && b4 == 0x1B && bytes[i + 4] == '$' && bytes[i + 5] == 'B')
                        {
                            return Encoding.GetEncoding(50220);
                        }
                    }
                }
            }

            // shiftJIS  
            int sjis = 0;
            int euc = 0;
            int utf8 = 0;
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0x81 <= b1 && b1 <= 0x9F) || (0xE0 <= b1 && b1 <= 0xFC)) &&
                    ((0x40 <= b2 && b2 <= 0x7E) || (0x80 <= b2 && b2 <= 0xFC)))
                {
                    // ShiftJISでよく使われているビット列のチェック    
                    sjis += 2;
                    i++;
                }
            }
            // euc check  
            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];
                if (((0xA1 <= b1 && b1 <= 0xFE) && (0xA1 <= b2 && b2 <= 0xFE)) ||
                    (b1 == 0x8E && (0xA1 <= b2 && b2 <= 0xDF)))
                {
                    // EUCで使われているビット列の場合 ^^;    
                    euc += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if (b1 == 0x8F && (0xA1 <= b2 && b2 <= 0xFE) &&
                        (0xA1 <= b3 && b3 <= 0xFE))
                    {
                        // おま～けにEUC  
                        euc += 3;
                        i += 2;
                    }
                }
            }

            for (int i = 0; i < len - 1; i++)
            {
                b1 = bytes[i];
                b2 = bytes[i + 1];

                if ((0xC0 <= b1 && b1 <= 0xDF) && (0x80 <= b2 && b2 <= 0xBF))
                {
                    // UTF8のチェック    
                    utf8 += 2;
                    i++;
                }
                else if (i < len - 2)
                {
                    b3 = bytes[i + 2];
                    if ((0xE0 <= b1 && b1 <= 0xEF) && (0x80 <= b2 && b2 <= 0xBF)
                        && (0x80 <= b3 && b3 <= 0xBF))
                    {
                        // おま～けのUTF8。本当はちゃんとチェックしないとだめ。    
                        utf8 += 3;
                        i += 2;
                    }
                }
            }

            // Only a strict winner is chosen; ties or all-zero scores, as for a lone 0x80 byte,
            // return null.
            if (sjis > euc && sjis > utf8)
            {
                // SJISっぽいからSJISだ  
                return Encoding.GetEncoding(932);
            }
            else if (euc > sjis && euc > utf8)
            {
                return Encoding.GetEncoding(51932);
            }
            else if (utf8 > sjis && utf8 > euc)
            {
                // UTF8くさい  
                return Encoding.UTF8;
            }
            return null;
        }

        /// <summary>
        /// An empty base returns b unchanged, letting callers start relative paths from "";
        /// otherwise a separator is added only when missing, so Join(@"C:\out", "a.xml") and
        /// Join(@"C:\out\", "a.xml") both give C:\out\a.xml.
        /// </summary>
        public static string Join(string a, string b)
        {
            if (a == "")
                return b;
            string f = a;
            if (f.Last() != Path.DirectorySeparatorChar)
                f += Path.DirectorySeparatorChar;
            return f + b;
        }
    }
}
