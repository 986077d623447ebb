using DevExpress.Mvvm;

// ReSharper disable MemberCanBeInternal
// ReSharper disable UnusedMember.Global

namespace GALVETIX.Watch.WidgetFactory.Sandbox
{
	/// <summary>
	///     Vm для тест драйва контрола его.
	/// </summary>
	public class MonitoringObjectControlTestViewModel : BindableBase
	{
		/// <summary>
		///     Контент контрола.
		/// </summary>
		public string Content
		{
			// Until a value is set, GetValue returns default(T), so text properties start as null.
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Заголовок контрола.
		/// </summary>
		public string Title
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Указывает, следует ли показывать заголовок контрола.
		/// </summary>
		public bool ShowTitle
		{
			get => GetValue<bool>();
			set => SetValue(value);
		}
		/// <summary>
		///     Кисть обложки  контрола.
		/// </summary>
		public BrushSelector Cover
		{
			get => GetValue<BrushSelector>();
			set => SetValue(value);
		}
		/// <summary>
		///     Кисть границы.
		/// </summary>
		public BrushSelector Border
		{
			get => GetValue<BrushSelector>();
			set => SetValue(value);
		}
		/// <summary>
		///     Размер контрола. Предпологается, что контрол квадратный.
		/// </summary>
		public double Size
		{
			// One value serves as both width and height because the tile is treated as square.
			get => GetValue<double>();
			set => SetValue(value);
		}
		/// <summary>
		///     Знак слева вверху.
		/// </summary>
		public string TopLeftSign
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Знак справа вверху.
		/// </summary>
		public string TopRightSign
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Знак справа внизу.
		/// </summary>
		public string BottomRightSign
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Знак слева внизу.
		/// </summary>
		public string BottomLeftSign
		{
			get => GetValue<string>();
			set => SetValue(value);
		}
		/// <summary>
		///     Копирует свойства контрола в новый экземпляр
		/// </summary>
		/// <returns>Новый экземпляр класса <see cref="MonitoringObjectControlTestViewModel"/>.</returns>
		public MonitoringObjectControlTestViewModel Copy()
		{
			// The copy is shallow. The copy shares the same Cover and Border BrushSelector
			// objects with the original.
			// Changing a BrushSelector's Brush therefore shows through both instances.
			return new MonitoringObjectControlTestViewModel
			{
				Content = Content,
				Title = Title,
				ShowTitle = ShowTitle,
				Cover = Cover,
				Border = Border,
				Size = Size,
				TopLeftSign = TopLeftSign,
				TopRightSign = TopRightSign,
				BottomRightSign = BottomRightSign,
				BottomLeftSign = BottomLeftSign
			};
		}
	}
}
