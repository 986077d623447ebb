/*
 * Lists the kinds of entries and settings in the object tree configuration, each with its display
 * text in a Description attribute.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Network.Controls.ObjectTreeConfig
{
	public enum ItemType
	{
		[Description("Не зазначено")]
		Unset,
		[Description("Під'єднатись до NS-WATCH")]
		Connect,
		/// <summary>
		/// Disconnect is pinned to 4, which leaves 2 and 3 unused. The members after it count on
		/// from there, so LocationSign is 5 and RdacCommands is 11, and changing this value shifts
		/// all of them.
		/// </summary>
		[Description("Від'єднатись від NS-WATCH")]
		Disconnect = 4,
		[Description("Показати місцезнаходження на мапі")]
		LocationSign,
		[Description("Успадкувати колір від батьківського об'єкта")]
		InheritsParentColor,
		[Description("Встановити колір маркера")]
		SetColor,
		[Description("Показати/приховати маркер об'єкту")]
		VisibilitySign,
		[Description("Користувач онлайн")]
		OtherSign,
		[Description("Використати колір під час встановлення під'єднання з даним сервером.")]
		ConnectAndAlarmSign,
		[Description("RDAC команди")]
		RdacCommands
	}
}
