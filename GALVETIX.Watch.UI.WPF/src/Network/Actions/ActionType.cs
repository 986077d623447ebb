/*
 * Lists the actions a user can take on a server connection or on a monitoring object; each member
 * carries its display text in a Description attribute.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Network.Actions
{
	public enum ActionType
	{
		/// <summary>
		/// Unset has the value 0, so an ActionType that was never assigned reads as Unset.
		/// </summary>
		[Description("Не зазначено")]
		Unset,
		[Description("Під'єднатись до NS-WATCH сервера")]
		Connect,
		[Description("Скасувати під'єднання до NS-WATCH сервера")]
		ConnectCancel,
		[Description("Повторити не успішну спробу під'єднатись до NS-WATCH сервера")]
		ConnectRetry,
		[Description("Від'єднатись від NS-WATCH сервера")]
		Disconnect,
		[Description("Приховати об'єкт")]
		Hide,
		[Description("Видалити об'єкт")]
		Delete,
		[Description("Показати об'єкт на мапі")]
		FindOnMap,
		[Description("Переглянути канал")]
		ChannelView,
	}
}
