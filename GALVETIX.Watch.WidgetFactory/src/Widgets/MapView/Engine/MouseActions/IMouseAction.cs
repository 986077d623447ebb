/*
 * Contract for a map mouse tool: it declares which mouse events it wants and its priority, carries
 * edit-mode and error texts plus apply and cancel commands, receives WPF mouse handlers, and
 * raises Finished when it ends.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
	public interface IMouseAction
	{
		/// <summary>
		/// Flag set from MouseEvents; buttons combine with |, e.g. Left | Move is 0x82.
		/// </summary>
		MouseEvents InterestedIn { get; }
		int Priority { get; }
		bool IsActive { get; }
		string EditModeTitle { get; }
		string EditModeMessage { get; }
		bool IsError { get; }
		string ErrorTitle { get; }
		string ErrorMessage { get; }

		ICommand ApplyCmd { get; }
		ICommand CancelCmd { get; }

		event EventHandler Finished;

		/// <summary>
		/// Receives the element that supplies the mouse input.
		/// </summary>
		void Init(UIElement inputElement);
		void Cancel();

		void MouseLeftButtonDown(object sender, MouseButtonEventArgs e);
		void MouseLeftButtonUp(object sender, MouseButtonEventArgs e);
		void MouseMiddleButtonDown(object sender, MouseButtonEventArgs e);
		void MouseMiddleButtonUp(object sender, MouseButtonEventArgs e);
		void MouseRightButtonDown(object sender, MouseButtonEventArgs e);
		void MouseRightButtonUp(object sender, MouseButtonEventArgs e);
		void MouseXButton1Down(object sender, MouseButtonEventArgs e);
		void MouseXButton1Up(object sender, MouseButtonEventArgs e);
		void MouseXButton2Down(object sender, MouseButtonEventArgs e);
		void MouseXButton2Up(object sender, MouseButtonEventArgs e);
		void MouseDoubleClick(object sender, MouseButtonEventArgs e);
		void MouseWheel(object sender, MouseWheelEventArgs e);
		void MouseMove(object sender, MouseEventArgs e);
	}
}
