using System;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.Common;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Properties;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Resources.Icons;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Materials.Models.Object.PeerMototrbo;
using GALVETIX.Watch.Objects.LineInterface;
using GALVETIX.Watch.Objects.LineInterface.MototrboLine;
using GALVETIX.Watch.Objects.Rest.Message;
using GALVETIX.Watch.UI.WPF.Helpers;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using System.Windows.Threading;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Backup.Settings.Widget;
using GALVETIX.Watch.Property.DataTemplates;
using Action = System.Action;

namespace GALVETIX.Watch.WidgetFactory.Widgets.PictureView
{
	/// <summary>
	/// Adds no state or behavior of its own to WatchWidget.
	/// </summary>
	public class PictureViewWidget : WatchWidget
	{
		public PictureViewWidget()
		{
		}
	}
}
