/*
 * Map filter bar with three conditions: subscribers source, date-time range and RSSI level.
 * Subscriber tag choices are loaded from a server's radio tags. Reset rolls back every condition
 * except the time range, and CanReset looks only at the RSSI and subscriber conditions. The width
 * and visibility hooks are empty, so no condition collapses on this bar.
 */
using System.Collections.Generic;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.RssiLevel;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Time;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
	public class FilterMapViewModel : FilterViewModel
	{
		public FilterMapViewModel(FilterModel model) : base(model, null)
		{
		}

		public DateTimeRangeVm DateTimeRangeVm { get; set; }

		public SubscribersParamsVm SubscribersSourceVm { get; set; }
		
		public RssiLevelParamsVm RssiLevelParamsVm { get; set; }

		private string m_privLoadedInfo;

		public string PrivLoadedInfo
		{
			get => m_privLoadedInfo;
			set
			{
				if (m_privLoadedInfo != value)
				{
					m_privLoadedInfo = value;
					OnPropertyChanged(nameof(PrivLoadedInfo));
				}
			}
		}

		private GALVETIX.Common.WPF.Framework.Commands.AsyncCommand.AsyncCommand<object> m_loadRSSICmd;

		public GALVETIX.Common.WPF.Framework.Commands.AsyncCommand.AsyncCommand<object> LoadRssiCmd
		{
			get => m_loadRSSICmd;
			set
			{
				if (m_loadRSSICmd != value)
				{
					m_loadRSSICmd = value;
					OnPropertyChanged(nameof(LoadRssiCmd));
				}
			}
		}
		
		/// <summary>
		/// With no server, an empty list is still passed on to UpdateValues. The load uses
		/// CancellationToken.None, so it cannot be cancelled from here.
		/// </summary>
		public async void SetTagsFilter(DeviceServerWatch server)
		{
			var tagsList = new List<RadioTag>();
			if (server != null)
			{
				tagsList = await server.ServerApi.LoadRadioTags(System.Threading.CancellationToken.None);
			}

			SetTagsFilter(tagsList);
		}

		public void SetTagsFilter(List<RadioTag> tags)
		{
			// SubscribersSourceVm is assigned only in GetConditions, so before that this call does
			// nothing.
			SubscribersSourceVm?.UpdateValues(tags);
		}

		protected override void OnResetCmd(object arg)
		{
			foreach (ExpandableCurvedComboBox.ExpandableItemVm condition in m_conditions)
			{
				// The time range is left as it is when the filter is reset.
				if (condition is DateTimeRangeVm)
				{
					continue;
				}

				condition.RollBackEdit();
			}
			CanReset = false;
		}

		/// <summary>
		/// The tree argument is unused, and the constructor passes null for it.
		/// </summary>
		protected override List<ExpandableCurvedComboBox.ExpandableItemVm> GetConditions(FilterModel model, GALVETIX.Tree.Model.TreeCollection.Interfaces.ITree<Objects.Rest.Data.IData> tree = null)
		{
			DateTimeRangeVm = new DateTimeRangeVm(model.TimeParams);
			SubscribersSourceVm = new SubscribersParamsVm(() => WPF.Properties.Resources.Instance.Filtering_SubscribersSource, model.SubscribersSourceParams);
			RssiLevelParamsVm = new RssiLevelParamsVm(model.RssiLevelModel);

			return new List<ExpandableCurvedComboBox.ExpandableItemVm>
			{
				SubscribersSourceVm,
				DateTimeRangeVm,
				RssiLevelParamsVm
			};
		}

		protected override void RefreshFilterWidth()
		{
		}

		protected override void RefreshVisibility()
		{
		}

		public override void SetCanReset()
		{
			// Both view models must already exist from GetConditions, because they are
			// dereferenced without a null check.
			var canReset = RssiLevelParamsVm.HasChanged() || SubscribersSourceVm.HasChanged();

			CanReset = canReset;
		}
	}
}
