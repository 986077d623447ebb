/*
 * Turns one AccountOperationInfo into a display row holding its timestamp and a localized
 * description that names who performed it.
 */
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Properties;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    public class AccountOperationDescriptor
    {
        public AccountOperationInfo Op { get; }

        public AccountOp Action => Op.Code;
        public DateTimeEx Timestamp { get; private set; }

        public string Description { get; private set; }

        public AccountOperationDescriptor(AccountOperationInfo op, string sourceName)
        {
            Op = op;
            Timestamp = op.Timestamp;
            if (string.IsNullOrWhiteSpace(sourceName)) 
                sourceName = op.Source.ToString();
            switch (Action)
            {
                case AccountOp.Ban:
                    Description = string.Format(Resources.txtUserBanned, sourceName);
                    break;
                case AccountOp.Block:
                    // Block chooses its format by whether a reason exists. Without one, the format
                    // gets the source and Expire; with one, the reason is added as a third
                    // argument.
                    if (string.IsNullOrWhiteSpace(op.Reason))
                        Description = $"{string.Format(Resources.txtBlockedUser, sourceName, op.Expire)}";
                    else
                        Description = $"{string.Format(Resources.txtBlockedUserBecause, sourceName, op.Expire, op.Reason)}";
                    break;
                default:
                    // Any code other than Ban or Block throws, so every entry passed here must be
                    // one of those two.
                    throw new InvalidOperationException(nameof(op.Code));
            }
        }
    }
}
