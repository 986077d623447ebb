/*
 * Covers LocalizationStorage, which is static state shared by all tests: language files are found
 * by a path pattern, and the selected file serves the strings. The first test writes two files to
 * a temporary folder and switches between them. Both tests leave the shipped English file
 * selected, because later tests read texts through it.
 */
using System.IO;
using System.Linq;
using GALVETIX.Localization;
using GALVETIX.Watch.Objects.Config;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class LocalizationStorageTests
    {
        [Fact]
        public void LanguageFiles_AreFoundAndRead()
        {
            // A random folder name keeps parallel or repeated runs from sharing files.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "lang.de.lxml"),
                "<Localization><String Key=\"GALVETIX.Test.Properties.Resources.Hello\">Hallo</String></Localization>");
            File.WriteAllText(Path.Combine(dir, "lang.fr.lxml"), "<Localization/>");

            // The {0} slot stands for the culture name, so both files written above are found.
            var cultures = LocalizationStorage.GetInstalledCultures(Path.Combine(dir, "lang.{0}.lxml"));
            Assert.Equal(new[] { "de", "fr" }, cultures.Select(x => x.Name).OrderBy(x => x));

            LocalizationStorage.SetLocalization(Path.Combine(dir, "lang.de.lxml"));
            Assert.Equal("Hallo", LocalizationStorage.GetLocalizedString("GALVETIX.Test.Properties.Resources.Hello"));
            // Selecting a file that does not exist leaves no strings at all, so the lookup returns
            // null instead of falling back.
            LocalizationStorage.SetLocalization(Path.Combine(dir, "lang.xx.lxml"));
            Assert.Null(LocalizationStorage.GetLocalizedString("GALVETIX.Test.Properties.Resources.Hello"));
            // back to the language the assemblies load by default, for the tests after this one
            LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
        }

        [Fact]
        public void ShippedEnglishFile_GivesTheAssembliesTheirTexts()
        {
            // the file and path that each assembly's Properties.Resources loads, beside the program
            LocalizationStorage.SetLocalization("Settings\\lang.en.lxml");
            // The key is the resource class's full name plus the entry name.
            Assert.Equal("Cancel", LocalizationStorage.GetLocalizedString("GALVETIX.Map.Wpf.Properties.Resources.txtCancel"));
            // Generated resource properties read through the same storage, so the format string
            // comes from the English file.
            Assert.Equal("Peer: 7", string.Format(GALVETIX.Watch.Objects.Properties.Resources.Info_Peer, 7));
            // With "Repeater #2" already taken, the next default name uses number 3.
            Assert.Equal("Repeater #3", NextHelper.NextDefaultSystemName(GALVETIX.Watch.Objects.Properties.Resources.Cfg_Default_RepeaterName, new[] { "Repeater #2" }));
        }
    }
}
