/*
 * XAML markup extension that builds a closed generic type: BaseType List<> with InnerTypes {int}
 * gives List<int>. Element content fills InnerTypes.
 */
using System;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Auxillary
{
    [ContentProperty(nameof(InnerTypes))]
    public class GenericType : MarkupExtension
    {
        public GenericType() { }
        public GenericType(Type baseType, params Type[] innerTypes)
        {
            BaseType = baseType;
            InnerTypes = innerTypes;
        }

        public Type BaseType { get; set; }
        public Type[] InnerTypes { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return BaseType.MakeGenericType(InnerTypes);
        }
    }
}
