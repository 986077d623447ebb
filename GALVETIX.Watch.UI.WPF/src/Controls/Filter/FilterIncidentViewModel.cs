/*
 * Builds the incident filter bar's four conditions (categories, systems and peers, incident
 * statuses, SLA statuses) and collapses both status conditions when the bar cannot fit. The view
 * reports measured widths through the width setters, and each setter calls RefreshFilterWidth,
 * which sums the categories width, both status widths and the button width into m_widthFull. Once
 * all four are positive, the filter counts as measured, and RefreshVisibility compares that sum
 * with FilterWidth. While a status condition is collapsed, its width setter stops storing new
 * values, so the sum keeps its expanded width.
 */
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Categories;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StatusesIM;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StructureV2;
using GALVETIX.Watch.UI.WPF.Properties;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter
{
	public class FilterIncidentViewModel : FilterViewModel
	{
		public FilterIncidentViewModel(FilterModel model, GALVETIX.Tree.Model.TreeCollection.Interfaces.ITree<Objects.Rest.Data.IData> tree = null) : base(model, tree)
		{
		}

		#region data

		private StatusesIMVm m_statusesIncidentVm;
		public StructureViewModel ObjectsVm { get; set; }
		public CategoriesIMParamsVm CategoriesIMParamsVm { get; set; }

		public StatusesIMVm StatusesIncidentVm
		{
			get => m_statusesIncidentVm;
			set
			{
				if (Equals(value, m_statusesIncidentVm))
				{
					return;
				}

				m_statusesIncidentVm = value;
				OnPropertyChanged(nameof(StatusesIncidentVm));
			}
		}

		public StatusesIMVm StatusesSlaIMVm { get; set; }
		#endregion

		#region layout

		#region widths

		private int m_widthFull = 0;
		private bool m_filterMeasured = false;
		private int m_filterCategoriesWidth = 0;

		public int FilterCategoriesWidth
		{
			get => m_filterCategoriesWidth;
			set
			{
				// Values below 2, including 0, are ignored, so the previous width stays in the
				// sum.
				if (value == m_filterCategoriesWidth || value < 2)
				{
					return;
				}

				m_filterCategoriesWidth = value;
				RefreshFilterWidth();
			}
		}

		private int m_filterStatusWidthFull = 0;

		public int FilterStatusWidthFull
		{
			get => m_filterStatusWidthFull;
			set
			{
				if (value == m_filterStatusWidthFull || value < 2)
				{
					return;
				}

				// A width is stored only while this condition is expanded. A narrower width
				// measured while collapsed would shrink m_widthFull, and the next check could then
				// expand the condition again.
				if (StatusesIncidentVm != null && !StatusesIncidentVm.Collapsed)
				{
					m_filterStatusWidthFull = value;
				}

				RefreshFilterWidth();
			}
		}

		private int m_filterStatusSlaWidthFull = 0;

		public int FilterStatusSlaWidthFull
		{
			get => m_filterStatusSlaWidthFull;
			set
			{
				if (value == m_filterStatusSlaWidthFull || value < 2)
				{
					return;
				}

				if (StatusesIncidentVm != null && !StatusesSlaIMVm.Collapsed)
				{
					m_filterStatusSlaWidthFull = value;
				}


				RefreshFilterWidth();
			}
		}

		private int m_filterWidth;

		/// <summary>
		/// This is the available width. Changing it reruns the collapse check against the existing
		/// sum without recomputing that sum.
		/// </summary>
		public int FilterWidth
		{
			get => m_filterWidth;
			set
			{
				if (value != m_filterWidth)
				{
					m_filterWidth = value;
					RefreshVisibility();
				}
			}
		}

		private int m_filterButtonWidth;

		public int FilterButtonWidth
		{
			get => m_filterButtonWidth;
			set
			{
				if (value == m_filterButtonWidth)
				{
					return;
				}

				m_filterButtonWidth = value;
				RefreshFilterWidth();
			}
		}

		#endregion

		/// <summary>
		/// Each condition is kept in a property so the width logic and bindings can reach it. The
		/// list returned is what the base class receives, in this order.
		/// </summary>
		protected override List<ExpandableCurvedComboBox.ExpandableItemVm> GetConditions(FilterModel model, GALVETIX.Tree.Model.TreeCollection.Interfaces.ITree<Objects.Rest.Data.IData> tree)
		{
			CategoriesIMParamsVm =
				new CategoriesIMParamsVm(() => WPF.Properties.Resources.Instance.Filtering_MessagesRcm, m_model.CategoryIMParams, true);
			ObjectsVm = new StructureViewModel(() => WPF.Properties.Resources.Instance.Filtering_SystemsAndPeers, model.SystemAndPeerLevelParams, tree);

			StatusesIncidentVm = new StatusesIMVm(m_model.StatusesParams, false, () => WPF.Properties.Resources.StatusesIMVm);
			StatusesSlaIMVm = new StatusesIMVm(m_model.StatusesSlaParams, false, () => WPF.Properties.Resources.StatusesIMVm);

			return new List<ExpandableCurvedComboBox.ExpandableItemVm>
			{
				CategoriesIMParamsVm,
				ObjectsVm,
				StatusesIncidentVm,
				StatusesSlaIMVm
			};
		}

		protected override void RefreshFilterWidth()
		{
			m_widthFull = FilterCategoriesWidth +
						  FilterStatusWidthFull +
						  FilterStatusSlaWidthFull +
						  FilterButtonWidth;

			// m_filterMeasured becomes true only when all four widths are positive and is never
			// set back to false here. For example, 200 + 150 + 150 + 40 = 540; with FilterWidth
			// 500 both status conditions collapse, and with 600 they stay expanded.
			if (FilterCategoriesWidth > 0 &&
			    FilterStatusWidthFull > 0 &&
			    FilterStatusSlaWidthFull > 0 &&
			    FilterButtonWidth > 0)
			{
				m_filterMeasured = true;
				RefreshVisibility();
			}
		}

		protected override void RefreshVisibility()
		{
			// Nothing collapses until a positive available width and a full measurement both
			// exist.
			if (FilterWidth <= 0 || !m_filterMeasured)
			{
				return;
			}

			StatusesIncidentVm.Collapsed = m_widthFull > FilterWidth;
			StatusesSlaIMVm.Collapsed = m_widthFull > FilterWidth;
		}

		#endregion
	}
}
