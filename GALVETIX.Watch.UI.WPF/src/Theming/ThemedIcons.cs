/*
 * Builds the list of icon resource-dictionary URIs for a theme, one for each name in s_files and
 * in that order. Each file is tried under Resources/Icons/<theme>/ in this assembly, and if
 * loading it throws, the path under the Gray folder is used instead. For example, theme "Dark"
 * lacking Menu.xaml yields ".../Icons/Gray/Menu.xaml". The Gray path itself is not checked.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Theming {
    public class ThemedIcons {
        static List<string> s_files = new List<string>()
        {
            "AnalyticsTree.xaml",
            "Common.xaml",
            "Console.xaml",
            "Filter.xaml",
            "FloatingToolbar.xaml",
            "FloatingToolbarMap.xaml",
            "Menu.xaml",
            "Toolbar.xaml",
            "ImMenu.xaml",
            "Menu_export.xaml",
            "NotifyClass.xaml",
            "ServerSettings.xaml",
            "Statuses.xaml",
            "Tree.xaml",
            "ContextMenu.xaml",
            "Recording.xaml",
            "PolygonNode.xaml",
            "MessageBox.xaml"
        };

        public static List<string> Get(string themeName) {
            // Список включенных файлов
            var l = new List<string>();
            // Базовый путь к иконкам
            var theme = "/" + typeof(ThemedIcons).Assembly.GetName().Name + ";component/Resources/Icons/";
            // перебираем все
            foreach (var file in s_files) {
                string filename = theme + themeName + "/" + file;
                try {
                    // проверяем что он существует
                    var r = new ResourceDictionary();
                    // Setting Source loads the dictionary, which is how a missing or unparsable
                    // file is detected. The loaded dictionary is then discarded.
                    r.Source = new Uri(filename,UriKind.RelativeOrAbsolute);

                } catch {
                    // подставляем вариант Gray, если файла нет
                    filename = theme + "Gray/" + file;
                }
                // Добавляем в список
                l.Add(filename);
            }

            return l;
        }
    }
}
