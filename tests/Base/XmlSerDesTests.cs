using System.IO;
using drameNia.Xml;
using Xunit;

namespace Tests.Base
{
    public class Settings
    {
        public string Folder = "";
        public int Count;
    }

    public class XmlSerDesTests
    {
        [Fact]
        public void SavesAndLoadsDocument()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            XMLSerDes<Settings>.Save(new Settings { Folder = "/tmp/a", Count = 7 }, path);
            Assert.Contains("<Folder>/tmp/a</Folder>", File.ReadAllText(path));
            var loaded = XMLSerDes<Settings>.Load(path);
            File.Delete(path);
            Assert.Equal("/tmp/a", loaded.Folder);
            Assert.Equal(7, loaded.Count);
        }
    }
}
