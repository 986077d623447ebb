/*
 * Defines a widget that adds itself to the shared widget repository when constructed and carries a
 * test command, a feed collection, a text value and a view type. It starts at a 10 by 10 size.
 * After each template change, a one-shot Loaded handler fixes Width and Height to the rendered
 * size, and setting ViewType clears both again. SerializeLogic and DeserializeLogic store and
 * restore TestText and ViewType in an XML properties node.
 */
using System;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.TrboSystem;
using GALVETIX.Watch.UI.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using Action = System.Action;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Dummy
{
	public class DummyRepeaterWidget : WatchWidget
	{
		public static readonly DependencyProperty TestCommandProperty =
   			DependencyProperty.Register("TestCommand", typeof(AsyncCommand<object>), typeof(DummyRepeaterWidget));

		public AsyncCommand<object> TestCommand
		{
			get { return (AsyncCommand<object>) GetValue(TestCommandProperty); }
			set { SetValue(TestCommandProperty, value); }
		}

		private async Task<object> OnTest(object o, System.Threading.CancellationToken ct)
		{
			return null;
		}

		/// <summary>
		/// Registered with empty metadata, so the collection is null until something sets or binds
		/// it from outside this class.
		/// </summary>
		public static readonly DependencyProperty FeedsProperty =
			DependencyProperty.Register("Feeds", typeof(ObservableCollection<IMessageFeed<LogRecord>>),
			typeof(DummyRepeaterWidget), new PropertyMetadata());

		public ObservableCollection<IMessageFeed<LogRecord>> Feeds
		{
			get { return (ObservableCollection<IMessageFeed<LogRecord>>)GetValue(FeedsProperty); }
			set { SetValue(FeedsProperty, value); }
		}

		private string m_testText;
		/// <summary>
		/// Starts at NullContext until the setter or DeserializeLogic assigns another value.
		/// </summary>
		private ViewTypes m_viewType = ViewTypes.NullContext;
		private object m_dataObject;

		public string TestText
		{
			get { return m_testText; }
			set
			{
				// An equal value returns early, so no PropertyChanged is raised for it.
				if (value.Equals(m_testText)) return;
				m_testText = value;
				OnPropertyChanged("TestText");
			}
		}

		/// <summary>
		/// Declared with new, so it hides the base class member; code that holds the widget as the
		/// base type reads the base value, not this one.
		/// </summary>
		public new ViewTypes ViewType
		{
			get { return m_viewType; }
			set
			{
				m_viewType = value;
				// Removes the local Width and Height, whether that is the 10 by 10 from the
				// constructor or the size copied by the Loaded handler, so layout and styles size
				// the control again.
				ClearValue(HeightProperty);
				ClearValue(WidthProperty);
				OnPropertyChanged("ViewType");
			}
		}

		public DummyRepeaterWidget()
		{
			Width = 10;
			Height = 10;

			// The command is created once per instance and runs OnTest when executed.
			TestCommand = new AsyncCommand<object>(OnTest);

			WidgetRepository.Default.Items.Add(this);
		}

		#region Overrides of Control

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
		}

		protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate)
		{
			base.OnTemplateChanged(oldTemplate, newTemplate);
			// Declared before assignment so the lambda can refer to itself and detach on the first
			// Loaded, which makes it run once per template change.
			RoutedEventHandler sized = null;
			sized = (sender, args) =>
			{
				Loaded -= sized;
				Width = ActualWidth;
				Height = ActualHeight;
			};
			Loaded += sized;
		}

		#endregion

		#region Overrides of Widget

		public override object DataObject
		{
			get { return m_dataObject; }
			set
			{
				m_dataObject = value;
				OnPropertyChanged("DataObject");
			}
		}

		public override void SerializeLogic(XmlNode propertiesNode)
		{
			Xml_Helper.AddUpdateValue(propertiesNode, "TestText", TestText);
			Xml_Helper.AddUpdateValue(propertiesNode, "ViewType", ViewType);
		}

		public override bool DeserializeLogic(XmlNode propertiesNode)
		{
			TestText = Xml_Helper.GetValueStr(propertiesNode, "TestText");
			// Assigns through the properties, so change notifications are raised and setting
			// ViewType also clears the fixed size; the method reports success in every case.
			ViewType = (ViewTypes) Xml_Helper.GetSimpleValueInt(propertiesNode, "ViewType", 0);
			return true;
		}

		#endregion
	}
}
