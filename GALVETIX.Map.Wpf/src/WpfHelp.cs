/*
 * Extension and static helpers for WPF code: finding the Window above an element and centering
 * dialogs on it, searching the visual tree downward by type or name, selecting combo box items,
 * converting GDI images to BitmapSource, looking up control templates and parsing grid lengths.
 * Tree searches go through VisualTreeHelper, and string matches try a case-sensitive comparison
 * before a case-insensitive one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Map.Wpf
{
    public static class WpfHelp
    {
        /// <summary> Получить основное окно </summary>
        /// <param name="currentDepObject"> Текущий объект </param>
        public static Window GetParentWindow(this DependencyObject currentDepObject)
        {
            // Returns null when no Window lies above the object.
            return getParentWindow(currentDepObject) as Window;
        }

        /// <summary>
        /// Walks up one parent per recursive call until it reaches a Window or a null parent;
        /// VisualTreeHelper.GetParent throws for objects that are neither Visual nor Visual3D.
        /// </summary>
        private static DependencyObject getParentWindow(DependencyObject parent)
        {
            if (parent == null) return null;

            var walkup = parent as Window;

            if (walkup != null)
            {
                return walkup;
            }

            var tmp = VisualTreeHelper.GetParent(parent);

            return getParentWindow(tmp);
        }

        /// <summary> Показать диалог в центре главного окна (если есть CurrentObject) </summary>
        /// <param name="dlg"> Диалог </param>
        /// <param name="currentObject"> Текущий объект </param>
        public static bool? ShowDialogCenterParent(Window dlg, DependencyObject currentObject)
        {
            var wnd = GetParentWindow(currentObject);

            // Without an owning window the dialog centers on the screen; otherwise it gets that
            // window as Owner and centers on it.
            if (currentObject == null || wnd == null)
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                dlg.Owner = wnd;
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // Blocks until the dialog closes and returns its DialogResult.
            return dlg.ShowDialog();
        }

        /// <summary> Показать немодальное окно в центре главного окна (если есть CurrentObject) </summary>
        /// <param name="dlg"> Немодальное окно </param>
        /// <param name="currentObject"> Текущий объект </param>
        public static void ShowCenterParent(Window dlg, DependencyObject currentObject)
        {
            // Posting to the application dispatcher at Normal priority means this returns before
            // the window is shown; Application.Current must exist.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                         () => { openWindowCenterParent(dlg, currentObject); });
        }

        private static void openWindowCenterParent(Window dlg, DependencyObject currentObject)
        {
            var wnd = GetParentWindow(currentObject);

            if (currentObject == null || wnd == null)
            {
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                dlg.Owner = wnd;
                dlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            dlg.Show();
        }

        /// <summary> Найти визуальный объект заданного типа с текущим объектом во главе (спуск вниз) </summary>
        /// <param name="currentObject"> Текущий объект </param>
        /// <param name="type"> Тип искомого объекта </param>
        public static DependencyObject FindObjectDown(DependencyObject currentObject, Type type)
        {
            if (currentObject == null) return null;

            // Matching is by exact runtime type, so subclasses of type do not match.
            if (currentObject.GetType() == type)
            {
                return currentObject;
            }

            var count = VisualTreeHelper.GetChildrenCount(currentObject);
            if (count < 1) return null;

            // All direct children are checked before descending, so a matching child wins over a
            // deeper match under an earlier sibling: with children A (whose child matches) and B
            // (which matches), B is returned.
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(currentObject, i);
                if (child != null && child.GetType() == type)
                {
                    return child;
                }
            }

            // Then each child's subtree is searched depth-first in index order, and the first hit
            // is returned.
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(currentObject, i);
                if (child != null)
                {
                    var obj = FindObjectDown(child, type);

                    if (obj != null) return obj;

                }
            }

            return null;
        }

        /// <summary> Найти визуальный объект заданного имени с текущим объектом во главе (спуск вниз) </summary>
        /// <param name="currentObject"> Текущий объект </param>
        /// <param name="controlName"> Имя искомого объекта </param>
        public static DependencyObject FindObjectDown(DependencyObject currentObject, string controlName)
        {
            if (currentObject == null) return null;

            var frameworkElement = currentObject as FrameworkElement;
            // Name comparison is case-sensitive and ordinal; elements that are not a
            // FrameworkElement cannot match by name, but their children are still searched.
            if ((frameworkElement != null) && (frameworkElement.Name == controlName))
            {
                return currentObject;
            }

            var count = VisualTreeHelper.GetChildrenCount(currentObject);
            if (count < 1) return null;

            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(currentObject, i);
                if (child != null)
                {
                    var childFrameworkElement = child as FrameworkElement;
                    if ((childFrameworkElement != null) && (childFrameworkElement.Name == controlName))
                    {
                        return child;
                    }
                }
            }

            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(currentObject, i);
                if (child != null)
                {
                    var obj = FindObjectDown(child, controlName);

                    if (obj != null) return obj;

                }
            }

            return null;
        }

        /// <summary> Установить выбранный элемент в комбо бокс </summary>
        /// <param name="comboBox"> Комбо бокс </param>
        /// <param name="enumValue"> Выбранное значение в комбо боксе </param>
        public static void SetComboBoxValue(ComboBox comboBox, Enum enumValue)
        {
            if (comboBox.Items.Count < 0) return;

            // A single item is selected whatever enumValue is.
            if (comboBox.Items.Count == 1)
            {
                comboBox.SelectedIndex = 0;
                return;
            }

            foreach (var item in comboBox.Items)
            {
                // Only IEnumLocalized items are compared, by their integer value against the enum
                // converted with Convert.ToInt32; if none matches, the selection is left
                // unchanged.
                if (item is IEnumLocalized enumLocalized)
                {
                    if (enumLocalized.ToInt() == Convert.ToInt32(enumValue))
                    {
                        comboBox.SelectedValue = item;
                        return;
                    }
                }
            }
        }

        /// <summary> Установить выбранный элемент в комбо бокс </summary>
        /// <param name="comboBox"> Комбо бокс </param>
        /// <param name="value"> Выбранное значение в комбо боксе </param>
        public static void SetComboBoxValue(ComboBox comboBox, string value)
        {
            // A null value leaves the selection unchanged.
            if (comboBox.Items.Count < 0 || value == null) return;

            if (comboBox.Items.Count == 1)
            {
                comboBox.SelectedIndex = 0;
                return;
            }

            var isSelected = false;
            foreach (var item in comboBox.Items)
            {
                // The first pass compares case-sensitively with the current culture, and the
                // second pass below ignores case, so with items "Auto" and "auto" the value "auto"
                // selects the second item.
                if (item != null && string.Compare(item.ToString(), value) == 0)
                {
                    isSelected = true;
                    comboBox.SelectedValue = item;
                    break;
                }
            }

            if (isSelected)
                return;

            foreach (var item in comboBox.Items)
            {
                if (item != null && string.Compare(item.ToString(), value, true) == 0)
                {
                    comboBox.SelectedValue = item;
                    return;
                }
            }
        }


        /// <summary>
        /// Returns the item whose ToInt equals elementValue; if none matches, it returns the last
        /// item visited, and null for a null or empty list. For values 1, 2, 3 and elementValue 5
        /// the result is the item with 3.
        /// </summary>
        public static object FindElement(IEnumerable<IEnumLocalized> list, int elementValue)
        {
            if (list == null) return null;

            object localizedItem = null;
            foreach (var item in list)
            {
                localizedItem = item;
                if (item.ToInt() == elementValue)
                {
                    break;
                }
            }
            return localizedItem;
        }

        /// <summary> Конвертировать Gdi Image в BitmapSource </summary>
        /// <param name="bitmap"> Gdi Image </param>
        public static BitmapSource GetBitmapSourceFromGdiImage(Bitmap bitmap)
        {
            if (bitmap == null) return null;
            BitmapSource img = null;

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // LockBits hands out the pixels as 32-bit ARGB whatever the bitmap's own format, and
            // that layout's byte order in memory matches Bgra32.
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            try
            {
                // Four bytes per pixel, so a 10x5 bitmap gives 200 bytes.
                int size = rect.Width * rect.Height * 4;

                //Convert to BitmapSource
                img = BitmapSource.Create(bitmap.Width, bitmap.Height,
                    bitmap.HorizontalResolution, bitmap.VerticalResolution,
                    System.Windows.Media.PixelFormats.Bgra32, null, bitmapData.Scan0, size, bitmapData.Stride);
            }
            finally
            {
                // Unlocking in finally runs even when BitmapSource.Create throws.
                bitmap.UnlockBits(bitmapData);
            }
            return img;
        }

        /// <summary> Конвертировать Gdi Image в BitmapSource </summary>
        /// <param name="icon"> Gdi Image </param>
        public static BitmapSource GetBitmapSourceFromGdiImage(Icon icon)
        {
            if (icon == null) return null;

            // Int32Rect.Empty takes the whole icon at its own size.
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                         icon.Handle,
                         Int32Rect.Empty,
                         System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary> Найти объект ControlTemplate по ключу </summary>
        /// <param name="key"> Данные ключа </param>
        public static ControlTemplate GetControlTemplateFromRD(string key)
        {
            // Returns null for an empty key or when the application or its resources are absent.
            if (string.IsNullOrEmpty(key) || Application.Current == null || Application.Current.Resources == null || Application.Current.Resources.MergedDictionaries == null)
                return null;

            // Only the top level of the merged dictionaries is scanned, not Application.Resources
            // itself; keys are compared through ToString, and a key whose value is not a
            // ControlTemplate is skipped.
            foreach (var md in Application.Current.Resources.MergedDictionaries)
            {
                foreach (var k in md.Keys)
                {
                    if (string.Compare(k.ToString(), key) == 0)
                    {
                        var obj = md[k] as ControlTemplate;
                        if (obj != null) return obj;
                    }
                }
            }

            // The second pass repeats the scan ignoring case and is reached only when no
            // exact-case key held a ControlTemplate.
            foreach (var md in Application.Current.Resources.MergedDictionaries)
            {
                foreach (var k in md.Keys)
                {
                    if (string.Compare(k.ToString(), key, true) == 0)
                    {
                        var obj = md[k] as ControlTemplate;
                        if (obj != null) return obj;
                    }
                }
            }

            return null;
        }

        /// <summary> Преобразования объекта, который может быть или строкой, либо GridLength </summary>
        /// <param name="gridLength"> GridLength </param>
        /// <returns></returns>
        public static GridLength GridLengthParse(object gridLength)
        {
            if (gridLength == null) return GridLength.Auto;

            // A GridLength passes through unchanged; null, blank text or "auto" in any case give
            // Auto.
            if (gridLength is GridLength) return (GridLength)gridLength;
             string str = gridLength.ToString().Trim();

            if (string.IsNullOrWhiteSpace(str)) return GridLength.Auto;

            if (string.Compare(str, "auto", true) == 0)
                return GridLength.Auto;

            // A star value uses the first piece from splitting on "*" as the factor, falling back
            // to 1 when that piece does not convert.
            if (str.Contains("*"))
            {
                var arr = GALVETIX.Common.Helpers.StringHelper.Split(str, "*");
                return new GridLength(ConvertHelper.ConvertToDouble(arr[0], 1d), GridUnitType.Star);
            }

            // Anything else converts the original object, not the trimmed text, into a pixel
            // length, with 1 as the fallback.
            return new GridLength(ConvertHelper.ConvertToDouble(gridLength, 1d), GridUnitType.Pixel);
        }
    }
}
