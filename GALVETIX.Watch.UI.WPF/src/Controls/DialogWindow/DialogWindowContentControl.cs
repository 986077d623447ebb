/*
 * A content control with its own default style that, once its template is applied, moves keyboard
 * focus to a Button found by VisualHelper.FindChild, if one is found.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.Helpers;

namespace GALVETIX.Watch.UI.WPF.Controls.DialogWindow
{
	public class DialogWindowContentControl : ContentControl
	{
		static DialogWindowContentControl()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogWindowContentControl), new FrameworkPropertyMetadata(
				typeof(DialogWindowContentControl)));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			VisualHelper.FindChild<Button>(this)?.Focus();
		}
	}
}
