/*
 * Defines two enums with display text in Description attributes. One names the view whose context
 * menu is shown; the other says how an item's icon is given: by data template, by resource key or
 * by icon type.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
	public enum ContextMenuViewType
	{
		/// <summary>
		/// Unset is 0, which is the value of a field that was never assigned.
		/// </summary>
		[Description("Не встановлено")]
		Unset,
		[Description("Мапа")]
		Map,
		[Description("Топологія")]
		Topology,
		[Description("Діагностика: пульт оператора")]
		MCV,
		[Description("Діагностика: Mototrbo IPSP")]
		DiagMototrboPeers,
		/// <summary>
		/// Any other widget: its menu comes from the default provider.
		/// </summary>
		[Description("Інше")]
		Other,
	}

	public enum IconMode
	{
		[Description("Не встановлено")]
		Unset,
		[Description("Встановлено шаблон")]
		DataTemplate,
		[Description("Встановлено ключ секції ресурсів")]
		IconKey,
		[Description("Встановлено іконку по типу")]
		IconType
	}
}
