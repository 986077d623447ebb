using GALVETIX.AppFramework.Helpers;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.Common.WPF.Helpers;
using System;
using System.Windows.Controls;
using System.Windows.Media;
// ReSharper disable ClassCanBeSealed.Global
// ReSharper disable MemberCanBeInternal

namespace GALVETIX.Watch.WidgetFactory.UI
{
	/// <summary>
	/// Реализует логику создания нового элемента, позволяет провести дополнительные действия в случае успеха создания.
	/// </summary>
	/// <remarks>
	/// Немного хак. Потому что <see cref="Valve"/> и <see cref="Engine"/> не позволяют указать свой конструктор,
	/// и мы вынуждены создавать его не в правиле а в его дополнительном действии <see cref="m_onAdd"/>.
	/// </remarks>
	public class AddingRuleWithAction : CommonAddWidgetRule
	{
		/// <summary>
		///     Действие, через которое пользователь может установить дополнительные свойства.
		/// </summary>
		private readonly Action<Widget> m_onAdd;
		/// <summary>
		///     Инициализирует новый экземпляр класса <see cref="AddingRuleWithAction" />,
		/// </summary>
		/// <param name="widgetType">Создаваемый тип виджета.</param>
		/// <remarks>
		///  В параметр m_onAdd устанавливаеся значение null. Если не будет после вызова установлен (см другой конструктор), то будет класс посоздается с помощью дефолтного конструктора.
		/// </remarks>
		public AddingRuleWithAction(Type widgetType) : this(widgetType, null, null)
		{
		}
		/// <summary>
		///     Инициализирует новый экземпляр класса <see cref="AddingRuleWithAction" />.
		/// </summary>
		/// <param name="widgetType">Создаваемый тип виджета.</param>
		/// <param name="path">Иконка.</param>
		/// <param name="onAdd">Действие, через которое пользователь может установить дополнительные свойства.</param>
		public AddingRuleWithAction(Type widgetType, Geometry path, Action<Widget> onAdd) : base(widgetType, path)
		{
			// A null action is allowed.
			m_onAdd = onAdd;
		}

		/// <summary>
		///     Пытается добавить объект в рабочую область (<see cref="WidgetContainer"/>).
		/// </summary>
		/// <param name="container">Рабочая область.</param>
		public override void AddToContainer(WidgetContainer container)
		{
			// Without a Panel inside the container, nothing is created.
			var panel = container.FindChild<Panel>();
			if (panel == null)
			{
				return;
			}
			// Activator uses the parameterless constructor. Widgets that need more setup get it
			// through m_onAdd.
			Widget widget = Activator.CreateInstance(widgetType) as Widget;
			widget.IsInEditMode = true;
			// If the container refuses the widget, it gets no location, is not shown, and m_onAdd
			// is not called.
			if (!container.AddWidget(widget, true))
			{
				return;
			}
			// Location is taken after AddWidget because the cursor position is relative to the
			// widget's visual parent. That parent exists only once the widget is added.
			widget.Location = DroppingHelper.GetCursorPosRelativeToVisualParent(widget, false);
			widget.IsShown = true;
			// This runs last, only after a successful add, and may be null.
			m_onAdd?.Invoke(widget);
		}
		/// <summary>
		///     Производит проверку, действует ли правило для данного контейнера (<see cref="WidgetContainer"/>).
		/// </summary>
		/// <param name="container">Контейнер, для которого проверяется, подходит ли данное правило.</param>
		/// <returns>Подходит ли правило для контейнера.</returns>
		public override bool CanAddToContainer(WidgetContainer container)
		{
			return base.CanAddToContainer(container);
		}
		/// <summary>
		///     Получает копию данного экземпляра.
		/// </summary>
		/// <returns>Копия данного экземпляра.</returns>
		public override CommonAddWidgetRule GetCopy()
		{
			// The copy shares the same icon and delegate. RuleName is copied explicitly because
			// the constructor does not set it.
			return new AddingRuleWithAction(widgetType, icon, m_onAdd){ RuleName = RuleName};
		}
	}
}
