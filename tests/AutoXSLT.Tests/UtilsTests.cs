/*
 * Checks that Utils.GetCode identifies the same Japanese text encoded as Shift_JIS, EUC-JP,
 * ISO-2022-JP and UTF-8, and returns plain ASCII for ASCII-only input. It also checks that
 * ApplicationSettings round-trips two keys through a file.
 */
using System.IO;
using System.Text;
using welraRia.solleriaUtils;
using Xunit;

namespace welraRia.AutoXSLT.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void GetCodeDetectsJapaneseEncodings()
        {
            string text = "<p>日本語のテキストです。漢字とかなを含みます。</p>";
            foreach (int codepage in new[] { 932, 51932, 50220, 65001 })
                Assert.Equal(codepage, Utils.GetCode(Encoding.GetEncoding(codepage).GetBytes(text)).CodePage);
            Assert.Equal(Encoding.ASCII, Utils.GetCode(Encoding.ASCII.GetBytes("<p>ascii</p>")));
        }

        [Fact]
        public void ApplicationSettingsSaveAndLoadSeveralKeys()
        {
            string file = Path.GetTempFileName();
            var saved = new ApplicationSettings { FileName = file };
            saved.Settings["a"] = "1";
            saved.Settings["b"] = "2";
            saved.Save();
            var loaded = new ApplicationSettings { FileName = file };
            loaded.Load();
            // The temp file is deleted before the assertion, so it is removed even when the
            // comparison fails.
            File.Delete(file);
            Assert.Equal(saved.Settings, loaded.Settings);
        }
    }
}
