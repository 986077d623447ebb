using System;

namespace GALVETIX.Watch.UI.WPF.Services.Notification
{
    /// <summary>
    /// Both delegates have setters and stay null until assigned, so callers must check before
    /// invoking.
    /// </summary>
    public interface ISupportHide
    {
        /// <summary>
        /// Коман для закриття активного екземпляра повідомлення
        /// </summary>
        Action DoHide { get; set; }

        /// <summary>
        ///     Команда закриття всіх відкритих вікон
        /// </summary>
        Action DoHideAll { get; set; }
    }

}
