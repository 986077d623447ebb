using System.IO;
using System.Linq;
using GALVETIX.Localization;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class LocalizationStorageTests
    {
        [Fact]
        public void LanguageFiles_AreFoundAndRead()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "lang.de.lxml"),
                "<Localization><String Key=\"GALVETIX.Test.Properties.Resources.Hello\">Hallo</String></Localization>");
            File.WriteAllText(Path.Combine(dir, "lang.fr.lxml"), "<Localization/>");

            var cultures = LocalizationStorage.GetInstalledCultures(Path.Combine(dir, "lang.{0}.lxml"));
            Assert.Equal(new[] { "de", "fr" }, cultures.Select(x => x.Name).OrderBy(x => x));

            LocalizationStorage.SetLocalization(Path.Combine(dir, "lang.de.lxml"));
            Assert.Equal("Hallo", LocalizationStorage.GetLocalizedString("GALVETIX.Test.Properties.Resources.Hello"));
            LocalizationStorage.SetLocalization(Path.Combine(dir, "lang.xx.lxml"));
            Assert.Null(LocalizationStorage.GetLocalizedString("GALVETIX.Test.Properties.Resources.Hello"));
        }
    }
}
