/*
 * A login and password pair, with no validation or serialization.
 */
using GALVETIX.Shared.Common;

namespace GALVETIX.Watch.Objects.Auth.Users
{
    public class UserCredentials
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
