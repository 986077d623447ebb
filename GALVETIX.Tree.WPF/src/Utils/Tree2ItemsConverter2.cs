/*
 * A one-way converter that turns a bound ITree<ITreeElement> into the node list of its
 * DirectChildren, for use as an items source. A null tree gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Tree.WPF.Utils
{
    internal class Tree2ItemsConverter2 : DependencyObject, IValueConverter
    {
        public static readonly DependencyProperty FuncProperty = DependencyProperty.Register("Func", typeof(Func<object, System.Collections.Generic.IEnumerable<INode<ITreeElement>>>), typeof(Tree2ItemsConverter2));

        public Func<object, System.Collections.Generic.IEnumerable<INode<ITreeElement>>> Func
        {
            get { return (Func<object, System.Collections.Generic.IEnumerable<INode<ITreeElement>>>)GetValue(FuncProperty); }
            set { SetValue(FuncProperty, value); }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-null value of another type throws InvalidCastException. ConvertBack throws, so
            // bindings using this converter must be one-way.
            var tree = (ITree<ITreeElement>)value;
            return tree?.DirectChildren.Nodes;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
