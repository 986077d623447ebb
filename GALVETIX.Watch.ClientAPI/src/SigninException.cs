namespace GALVETIX.Watch.ClientAPI
{
    using System;
    using GALVETIX.Time;

    using GALVETIX.Watch.Objects.Commands;
    using GALVETIX.Watch.Objects.Commands.AuthServer;

    public class SigninException : Exception
    {
        private LoginResponse response;

        /// <summary>
        /// Header alone, or "header. body" when the body has visible text, e.g. an internal error
        /// with ErrorText "db down" gives "&lt;header&gt;. db down".
        /// </summary>
        public override string Message
        {
            get
            {
                var s = ErrorHeader;
                if (!string.IsNullOrWhiteSpace(ErrorBody))
                {
                    s += ". ";
                    s += ErrorBody;
                }

                return s;
            }
        }

        public string ErrorHeader { get; set; }         //  Локализованный текст.
        public string ErrorBody { get; set; }           //  Локализованный текст.

        public LoginStatus LoginStatus { get; set; }    //  Enum - LoginStatus.

        //  If LoginStatus == LoginStatus.Banned 
        public string BanReason { get; set; }
        public string BanSource { get; set; }
        public DateTimeEx? BanIssueDate { get; set; }
        public DateTimeEx? BanExpireDate { get; set; }

        /// <summary>
        /// Keeps the raw response and copies its status, so callers can branch on LoginStatus
        /// instead of parsing the localized text.
        /// </summary>
        public SigninException(LoginResponse response)
        {
            this.response = response;
            LoginStatus = response.Status;

            // A status with no case here leaves ErrorHeader null, making Message null too. Success
            // has no case, so this type is built only for failed logins.
            switch (response.Status)
            {
                case LoginStatus.InternalError:
                    // Заголовок - Ошибка сервера
                    ErrorHeader = Properties.Resources.CEF_InternalError;
                    // Описание - |Response.ErrorText|
                    ErrorBody = response.ErrorText;
                    break;
                case LoginStatus.WrongLoginPassPair:
                    // Заголовок - Неверная пара Логин-Пароль
                    ErrorHeader = Properties.Resources.CEF_WrongLoginPassPair;
                    break;
                case LoginStatus.InvalidLicense:
                    // Заголовок - Лицензия не действительна
                    ErrorHeader = Properties.Resources.CEF_InvalidLicense;
                    // Описание - У вас нет действительной лицензии на использование ПО Retail Lite. Обратитесь к вашему менеджеру за получением лицензии.
                    ErrorBody = Properties.Resources.CEFd_InvalidLicense;
                    break;
                // Ban details are filled only for this status; for every other status they stay
                // null.
                case LoginStatus.Banned:
                    // Заголовок - Пользователь заблокирован
                    ErrorHeader = Properties.Resources.CEF_Banned;

                    BanReason = response.BanReason;
                    BanSource = response.BanSource;
                    BanIssueDate = response.BanIssueDate;
                    BanExpireDate = response.BanExpireDate;
                    break;
                case LoginStatus.LoginAttemptLimitExceeded:
                    // Заголовок - Пользователь заблокирован
                    ErrorHeader = Properties.Resources.CEF_LoginAttemptLimitExceeded;
                    break;
                case LoginStatus.MultiplicityExceeded:
                    // Заголовок - Превышено максимальное количество параллельных сессий
                    ErrorHeader = Properties.Resources.CEF_MultiplicityExceeded;
                    // Описание - Вы не можете войти в Retail Lite c двух устройств одновременно. Обратитесь к вашему менеджеру за дополнительной информацией
                    ErrorBody = Properties.Resources.CEFd_MultiplicityExceeded;
                    break;
                case LoginStatus.NoSuchUser:
                    // Заголовок - Пользователя не существует
                    ErrorHeader = Properties.Resources.CEF_NoSuchUser;
                    break;
                case LoginStatus.AuthTimeout:
                    // Заголовок - Истекло время аутентификации
                    ErrorHeader = Properties.Resources.CEF_AuthTimeout;
                    break;
            }
        }
    }
}
