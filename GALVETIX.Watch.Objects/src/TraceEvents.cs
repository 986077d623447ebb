/*
 * Event argument types that carry either one LogRecord or a list of them to event handlers, plus a
 * TypeConverter that turns any value into its ToString text. The argument properties have public
 * setters, so a handler can replace the item or list it receives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using System.ComponentModel;
using GALVETIX.Tree;
using GALVETIX.Time;
using System.Collections;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects
{
	public class SystemMessageBunchEventArgs : EventArgs
	{
		public IList<LogRecord> Items { get; set; }
		public SystemMessageBunchEventArgs(IList<LogRecord> items)
		{
			Items = items;
		}
	}

	public class SystemMessageEventArgs : EventArgs
	{
		public LogRecord Item { get;  set; }
		public SystemMessageEventArgs(LogRecord item)
			: base()
		{
			Item = item;
		}
	}

	public class NotifySubclassConverter : TypeConverter
	{
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if(value is string)
				throw new NotImplementedException();

			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// casting of any object instance to object is always possible 
			if(destinationType == typeof(object))
				return true;

			// casting of any object instance to string is always possible
			if(destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}

    /// <summary>
    /// Both object and string destinations return value.ToString(), so converting to object yields
    /// a string rather than the original instance. The value must not be null, since ToString is
    /// called on it directly. Any other destination goes to the base TypeConverter.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(object))
			{
				// returns its ToString property 
				return value.ToString();
			}

			if(destinationType == typeof(string))
			{
				// returns its ToString property 
				return value.ToString();
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
