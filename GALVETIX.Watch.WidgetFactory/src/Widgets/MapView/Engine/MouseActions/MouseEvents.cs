/*
 * Bit flags for the mouse inputs a map action can request.
 */
using System;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
	[Flags]
	public enum MouseEvents
	{
		/// <summary>
		/// Bit 0x1 is unused; buttons start at 0x2.
		/// </summary>
		None       = 0x0,

		Left       = 0x2,
		Middle     = 0x4,
		Right      = 0x8,
		XButton1   = 0x10,
		XButton2   = 0x20,

		Scroll     = 0x40,
		Move       = 0x80,
		DoubleClick= 0x100
	}
}
