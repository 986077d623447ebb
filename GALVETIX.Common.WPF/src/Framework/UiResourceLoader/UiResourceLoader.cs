using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Common.WPF.Framework.UiResourceLoader
{
    /// <summary>
    /// Merges the resource dictionaries that assemblies and controls list into the application or
    /// control resources, and loads the application fonts.
    /// </summary>
    public static class UiResourceLoader
    {
        /// <summary>
        /// Key of the application font family in the application resources.
        /// </summary>
        public const string OpenSansKey = "OpenSans";

        private const string c_openSansFamily = "Open Sans";
        private const string c_fontsFolder = "Fonts";

        /// <summary>
        /// The Open Sans family for WinForms drawing (reports); empty when no font file was found.
        /// </summary>
        public static PrivateFontCollection WinFormsOpenSans { get; private set; }

        /// <summary>
        /// Merges the assembly's dictionaries into the application resources, in the listed order.
        /// </summary>
        public static void InitAssembly(IUiResources resources, Application application)
        {
            if (resources == null || application == null)
                return;
            foreach (var dictionary in Load(resources, resources.Enumerate()))
                application.Resources.MergedDictionaries.Add(dictionary);
        }

        /// <summary>
        /// Merges into the control's own resources the control dictionaries of the assembly
        /// (when its resource list has them) and then those of the given list.
        /// </summary>
        public static void InitDxControl(IUiResources resources, FrameworkElement control, IDxResources dxResources)
        {
            if (control == null)
                return;
            var assemblyDx = resources as IDxResources;
            if (assemblyDx != null)
            {
                foreach (var dictionary in Load(resources, assemblyDx.Enumerate()))
                    control.Resources.MergedDictionaries.Add(dictionary);
            }
            if (dxResources != null)
            {
                foreach (var dictionary in Load(dxResources, dxResources.Enumerate()))
                    control.Resources.MergedDictionaries.Add(dictionary);
            }
        }

        /// <summary>
        /// Puts the application font under <see cref="OpenSansKey"/> and loads the font files of the
        /// Fonts folder beside the program for WinForms drawing.
        /// </summary>
        public static void InitFonts(Application application)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, c_fontsFolder);
            var collection = new PrivateFontCollection();
            FontFamily family = null;
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "OpenSans*.ttf"))
                    collection.AddFontFile(file);
                if (collection.Families.Length > 0)
                    family = new FontFamily(new Uri(folder + Path.DirectorySeparatorChar), "./#" + c_openSansFamily);
            }
            WinFormsOpenSans = collection;
            if (application != null)
                application.Resources[OpenSansKey] = family ?? new FontFamily(c_openSansFamily);
        }

        private static IEnumerable<ResourceDictionary> Load(object owner, IEnumerable<string> paths)
        {
            if (paths == null)
                yield break;
            string assemblyName = owner.GetType().Assembly.GetName().Name;
            foreach (var path in paths)
            {
                string uri = "/" + assemblyName + ";component/" + path.TrimStart('/');
                yield return new ResourceDictionary { Source = new Uri(uri, UriKind.RelativeOrAbsolute) };
            }
        }
    }
}
