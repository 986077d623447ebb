/*
 * Defines a picture-view widget type that takes all of its behavior from WatchWidget.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.UI.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using System.Windows.Threading;
using GALVETIX.Watch.Objects;
using Action = System.Action;

namespace GALVETIX.Watch.WidgetFactory.Widgets.PictureView
{
	/// <summary>
	/// Adds no state or behavior of its own to WatchWidget.
	/// </summary>
	public class PictureViewWidget : WatchWidget
	{
		/// <summary>
		/// Unlike the DummyRepeaterWidget and RdacViewWidget constructors, this one does not itself
		/// add the instance to WidgetRepository.Default.Items.
		/// </summary>
		public PictureViewWidget()
		{
		}
	}
}
