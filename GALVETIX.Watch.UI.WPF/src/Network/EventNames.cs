/*
 * Holds the string keys for application events, each set to its own field name with nameof, so
 * every key equals the identifier of the field that holds it.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Properties;
using static GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper;
using Helper = GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper;
using Thread = System.Threading.Thread;

namespace GALVETIX.Watch.UI.WPF.Network
{
	/// <summary>
	/// The fields are static strings rather than const, but each one starts out holding exactly its
	/// own name.
	/// </summary>
	public static class EventNames
	{
		//Клик по дереву слева
		public static String LeftTreeSelectionChanged = nameof(LeftTreeSelectionChanged);

		//Выделение в панели данных
		public static String RightWidgetSelectionChanged = nameof(RightWidgetSelectionChanged);

		//Включение/выключение объекта в дереве
		public static String HierarchyNodeCheckedChanged = nameof(HierarchyNodeCheckedChanged);

		//Подключение к серверу
		public static String ServerConnected = nameof(ServerConnected);

		//Отключение от сервера
		public static String ServerDisconnected = nameof(ServerDisconnected);
		
		//connection to server after success
		public static String UserConnected = nameof(UserConnected);

		//Perform some actions after server connected
		public static String ServerConnectedFirstTime = nameof(ServerConnectedFirstTime);

		//Удалён сервер
		public static String ServerRemoved = nameof(ServerRemoved);


		//Сортировка полей какого-нибудь подключения изменились
		public static String SortingChanged = nameof(SortingChanged);

		//Показывать на топологии новый объект
		public static String TopologyFocusOn = nameof(TopologyFocusOn);

		/// <summary>
		/// These keys cover the map: setting and removing a location, showing an object, setting
		/// circle or polyline regions, removing a region, setting a colour, entering edit mode, and
		/// RSSI range changes.
		/// </summary>
		public static String MapSetLocation = nameof(MapSetLocation);
		public static String MapRemoveLocation = nameof(MapRemoveLocation);

		public static String MapShowOnMap = nameof(MapShowOnMap);
		
		public static String MapSetCircleRegion = nameof(MapSetCircleRegion);
		public static String MapSetPolylineRegion = nameof(MapSetPolylineRegion);
		public static String MapRemoveRegion = nameof(MapRemoveRegion);
		public static String MapSetColor = nameof(MapSetColor);

		public static String MapCanEnterEditMode = nameof(MapCanEnterEditMode);

		public static String MapRssiRangesChanged = nameof(MapRssiRangesChanged);

		/// <summary>
		/// These keys cover incident selection and radio tag changes, built the same way as the
		/// keys above.
		/// </summary>
		public static String IncidentSelected = nameof(IncidentSelected);
		public static String RadioTagsChanged = nameof(RadioTagsChanged);

	}
}
