using System.IO;
using System.Text;
using welraRia.solleriaUtils;
using Xunit;

namespace welraRia.AutoXSLT.Tests
{
    public class UtilsTests
    {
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
            File.Delete(file);
            Assert.Equal(saved.Settings, loaded.Settings);
        }
    }
}
