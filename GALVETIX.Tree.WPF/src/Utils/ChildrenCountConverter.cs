/*
 * Counts the child nodes of a tree-list row for a multi-binding. values[0] is the cell data, and
 * the row's node is read from it. A node predicate in values[1] or a non-empty string in values[2]
 * means only visible children are counted; otherwise all children are counted. Unset cell data, or
 * cell data without a node, yields 0. ProvideValue returns the instance itself, so the converter
 * can be written inline in XAML.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF.Utils
{
    public class ChildrenCountConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] == DependencyProperty.UnsetValue)
                return 0;

            var node = (((values[0] as EditGridCellData)?.RowData as TreeListRowData)?.Node);
            if (node == null)
                return 0;

            // A filter predicate or search text may be hiding rows, so the count must match what
            // is shown: 5 children with 2 hidden give 3, not 5.
            var needTest = false;
            if (values[1] != DependencyProperty.UnsetValue && values[1] is Predicate<INode<ITreeElement>>)
                needTest = true;

            if (values[2] != DependencyProperty.UnsetValue && !string.IsNullOrEmpty(values[2] as string))
                needTest = true;

            int count = 0;
            if (needTest)
                count = node.Nodes.Count(x => x.IsVisible);
            else
                count = node.Nodes.Count;

            return count;     
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
