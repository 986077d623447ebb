/*
 * Tests the IMAP connection check against a small IMAP server that the test runs on the loopback
 * address. The server task accepts a set number of connections one after another and answers each
 * tagged command by its verb. A session ends on LOGOUT or when the client closes. The test starts
 * the server for two sessions, one with the right password and one with a wrong one, then waits
 * for it to finish.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GALVETIX.Shared.Notifications.Pop3;
using GALVETIX.Shared.Pop3;
using Xunit;

namespace GALVETIX.Tests.Notifications
{
    public class ImapClientWrapperTests
    {
        // A mailbox on 127.0.0.1 that speaks just enough IMAP: LOGIN operator/secret, LIST, EXAMINE with 3 messages, LOGOUT (then it closes).
        private static async Task ServeMailbox(TcpListener listener, int clients)
        {
            for (var i = 0; i < clients; i++)
            {
                using (var tcp = await listener.AcceptTcpClientAsync())
                using (var reader = new StreamReader(tcp.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(tcp.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    writer.WriteLine("* OK [CAPABILITY IMAP4rev1] ready");
                    string line;
                    var loggedOut = false;
                    while (!loggedOut && (line = reader.ReadLine()) != null)
                    {
                        // parts[0] is the client's tag, which each completion line echoes so the
                        // client can match it to its command.
                        var parts = line.Split(' ');
                        var tag = parts[0];
                        switch (parts[1].ToUpperInvariant())
                        {
                            case "LOGIN":
                                // Quotes are trimmed so quoted and bare LOGIN arguments compare
                                // alike; a wrong pair gets a tagged NO, which the second check
                                // expects as a failure.
                                writer.WriteLine(parts[2].Trim('"') == "operator" && parts[3].Trim('"') == "secret" ? tag + " OK logged in" : tag + " NO [AUTHENTICATIONFAILED] invalid credentials");
                                break;
                            case "LIST":
                                // A LIST ending in an empty mailbox name asks for the hierarchy
                                // delimiter, so it gets the root with "/"; any other pattern gets
                                // INBOX.
                                writer.WriteLine(line.EndsWith("\"\"") ? "* LIST (\\Noselect) \"/\" \"\"" : "* LIST (\\HasNoChildren) \"/\" INBOX");
                                writer.WriteLine(tag + " OK LIST completed");
                                break;
                            case "EXAMINE":
                            case "SELECT":
                                writer.WriteLine("* 3 EXISTS\r\n* 0 RECENT\r\n* OK [UIDVALIDITY 1] ok\r\n" + tag + " OK [READ-ONLY] opened");
                                break;
                            case "LOGOUT":
                                writer.WriteLine("* BYE\r\n" + tag + " OK bye");
                                loggedOut = true;
                                break;
                            default:
                                // Any other command, such as CAPABILITY, gets a capability line
                                // and a plain OK.
                                writer.WriteLine("* CAPABILITY IMAP4rev1\r\n" + tag + " OK done");
                                break;
                        }
                    }
                }
            }
        }

        [Fact]
        public void TestConnection_SignsInAndCountsTheInbox_AndReportsARefusedLogin()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // Not awaited here: the server keeps running while the two synchronous checks
                // connect, and it is waited on at the end.
                var server = ServeMailbox(listener, 2);
                var properties = new IncomingEmailProperties { Server = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port, Login = "operator", Password = "secret" };

                var status = new ImapClientWrapper(properties).TestConnection();
                Assert.True(status.Success, status.ErrorMessage);
                Assert.Equal(3, status.MessagesCount);

                properties.Password = "wrong";
                status = new ImapClientWrapper(properties).TestConnection();
                Assert.False(status.Success);
                Assert.False(string.IsNullOrEmpty(status.ErrorMessage));
                // Finishing within 10 s shows that both sessions, including the refused one, were
                // closed.
                Assert.True(server.Wait(10000));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
