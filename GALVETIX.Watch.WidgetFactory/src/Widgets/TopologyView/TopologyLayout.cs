/*
 * Holds a topology view's saved layout settings and converts them to and from XML. The wrapped
 * properties raise PropertyChanged so bound views refresh. SerializeXml writes each setting under
 * a root element named by the caller. DeserializeXml reads them back from that document's first
 * child. Item positions are stored as two parallel lists, a list of serialized keys and a
 * semicolon string of coordinates, that are matched by index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DevExpress.Diagram.Core;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.Objects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.TopologyView
{
	public class TopologyLayout : ISerializeXml, System.ComponentModel.INotifyPropertyChanged
	{
		private double? zoomFactor;
		private bool _allowTitles = true;
		private bool _IsHorizontal = true;
		private double _popupZoom = 1;

		public string Name { get; set; }
		public LayoutKind Kind { get; set; }

		/// <summary>
		/// Custom has no diagram equivalent, so it maps to null; every other kind is cast to
		/// DiagramLayoutKind by numeric value, so the two enums' values must stay aligned.
		/// </summary>
		public DiagramLayoutKind? DxKind => Kind == LayoutKind.Custom ? (DiagramLayoutKind?)null : (DiagramLayoutKind)Kind;

		public bool IsHorizontal
		{
			get => _IsHorizontal;
			set
			{
				_IsHorizontal = value;
				OnPropertyChanged("IsHorizontal");
			}
		}

		public bool AllowTitles
		{
			get => _allowTitles;
			set
			{
				_allowTitles = value;
				OnPropertyChanged("AllowTitles");
			}
		}

		public bool IsCustom => Kind == LayoutKind.Custom;

		public double? ZoomFactor
		{
			get => zoomFactor;
			set
			{
				zoomFactor = value;
				OnPropertyChanged("ZoomFactor");
			}
		}

		public double PopupZoom
		{
			get => _popupZoom;
			set
			{
				_popupZoom = value;
				OnPropertyChanged("PopupZoom");
			}
		}

		public Point? Offset { get; set; }
		public bool AllowMoveItems { get; set; }
		public bool AllowAutoLayout { get; set; } = true;
		public Dictionary<WatchKey, Point> PositionsByItem { get; set; }

		public string SerializeXml(string title)
		{
			var doc = new System.Xml.XmlDocument();
			var root = doc.CreateElement(title);
			doc.AppendChild(root);
			Xml_Helper.AddValue(root, "Name", Name);
			Xml_Helper.AddValue(root, "Layout", Kind.ToString());
			Xml_Helper.AddValue(root, "IsHorizontal", IsHorizontal);
			Xml_Helper.AddValue(root, "AllowTitles", AllowTitles);
			// ZoomFactor and Offset are written only when set. On load, a missing zoom comes back
			// as 1 and a missing offset stays unchanged.
			if (ZoomFactor != null)
			{
				Xml_Helper.AddValue(root, "ZoomFactor", ZoomFactor.Value);
			}
			if (Offset != null)
			{
				// Offset coordinates are truncated to whole numbers, so fractional offsets are not
				// kept.
				Xml_Helper.AddValue(root, "LocationX", (int)Offset.Value.X);
				Xml_Helper.AddValue(root, "LocationY", (int)Offset.Value.Y);
			}
			if (PositionsByItem != null)
			{
				// Keys and coordinates are gathered in the same enumeration pass, so entry i of
				// each list belongs to the same item.
				List<WatchKey> watchKeys = new List<WatchKey>();
				List<string> stringList = new List<string>();
				foreach (KeyValuePair<WatchKey, Point> keyValuePair in PositionsByItem)
				{
					watchKeys.Add(keyValuePair.Key);
					var _x = ((int) keyValuePair.Value.X).ToString(CultureInfo.InvariantCulture);
					var _y = ((int) keyValuePair.Value.Y).ToString(CultureInfo.InvariantCulture);
					// Each point becomes "x*y" in invariant culture after truncation, so (10.7,
					// 20.2) gives "10*20"; entries are then joined as "10*20;35*5".
					stringList.Add(_x + "*" + _y);
				}
				Xml_Helper.AddListOfObjects(root, "PositionsKeys", watchKeys.Select(x=>x.SerializeXml("key")));
				Xml_Helper.AddValue(root, "PositionsValues", string.Join(";", (IEnumerable<string>)stringList));
			}
			return doc.SerializeXml();
		}

		public void DeserializeXml(string source)
		{
			var doc = Xml_Helper.LoadXmlDocum(source);
			var node = doc.FirstChild;
			// A missing Layout value parses as Sugiyama. A value that is present but cannot be
			// parsed leaves Kind unchanged.
			if (Enum.TryParse(node.GetValueStr("Layout", LayoutKind.Sugiyama.ToString()), out LayoutKind temp))
				Kind = temp;
			Name = node.GetValueStr("Name");
			ZoomFactor = node.GetValueDouble("ZoomFactor", 1);
			IsHorizontal = node.GetValueBool("IsHorizontal") ?? true;
			// When the element is missing, IsHorizontal becomes true and AllowTitles becomes
			// false.
			AllowTitles = node.GetValueBool("AllowTitles") ?? false;
			var loationX = node.GetValueInt("LocationX");
			var locationY = node.GetValueInt("LocationY");
			// Offset is set only when both coordinates are present.
			if (loationX != null && locationY != null)
			{
				Offset = new Point(loationX.Value, locationY.Value);
			}

			string positionsString = node.GetValueStr("PositionsValues");
			if (!string.IsNullOrEmpty(positionsString))
			{
				// The i-th "x*y" entry is paired with the i-th key from PositionsKeys, in the
				// order SerializeXml wrote them.
				string[] valueString = positionsString.Split(';');
				var xmlKeysList = node.GetValuesStringList("PositionsKeys");
				List<WatchKey> keysList = xmlKeysList.Select(WatchKey.FromXml).ToList();
				PositionsByItem = new Dictionary<WatchKey, Point>();
				for (int index = 0; index < valueString.Length; ++index)
				{
					int x = int.Parse(valueString[index].Split('*')[0], CultureInfo.InvariantCulture);
					int y = int.Parse(valueString[index].Split('*')[1], CultureInfo.InvariantCulture);
					PositionsByItem.Add(keysList[index], new Point(x, y));
				}
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
}
