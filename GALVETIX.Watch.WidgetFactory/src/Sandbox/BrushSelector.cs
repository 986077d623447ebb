using DevExpress.Mvvm;
using System.Windows.Media;
// ReSharper disable MemberCanBeInternal
// ReSharper disable UnusedMember.Global

namespace GALVETIX.Watch.WidgetFactory.Sandbox
{
	/// <summary>
	///     Моделька хранящая название и цвет выбранного элемента из комбо бокса цветов.
	/// </summary>
	public class BrushSelector : BindableBase
	{
		/// <summary>
		///     Имя Элемента
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		///     Кисть элемента
		/// </summary>
		public Brush Brush { get; set; }
	}
}
