using GALVETIX.Shared.Pop3;
using GALVETIX.Shared.Smtp;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class EmailIncomingSettingsTests
    {
        /// <summary>
        /// The incoming mail page shows the login and password for each sign-in type that signs in with them (all but
        /// OAuth, as IncomingEmailWrapper.Authenticate does), the stored default among them.
        /// </summary>
        [Fact]
        public void LoginFields_ShowForEachTypeButOAuth()
        {
            var vm = new EmailIncomingSettingsEditVM { ConfigEmailIncoming = new ConfigEmailIncoming() };
            vm.FromModelToUi();
            Assert.True(vm.ShowLoginParams);

            vm.SelectedAuthType = Pop3AuthType.NTLM;
            Assert.True(vm.ShowLoginParams);

            vm.SelectedAuthType = Pop3AuthType.OAuth;
            Assert.False(vm.ShowLoginParams);
            Assert.True(vm.ShowOauthParams);
        }

        /// <summary>
        /// Outgoing mail stored without a port (read back as 0) shows the default port of its
        /// encryption, 25 for none.
        /// </summary>
        [Fact]
        public void OutgoingWithoutAStoredPort_ShowsTheEncryptionsDefaultPort()
        {
            var vm = new EmailSettingsEditVM();
            vm.Init(new ConfigEmail { SmtpEcrypt = SmtpEncrypt.None, SmtpPort = 0 });
            Assert.Equal(25, vm.SmtpPort);
        }
    }
}
