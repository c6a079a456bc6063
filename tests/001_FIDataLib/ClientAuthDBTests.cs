/*
 * Tests the authorisation-database reads against a fake service: the constructor starts a listener
 * on a free loopback port and points the static WebServiceURL at it, and Serve answers every
 * request with _reply and keeps its "query" parameter in ReceivedQuery. Each test sets _reply,
 * calls the helper, then checks the query sent and the parsed result. xUnit builds a new instance
 * for each test, and Dispose restores the URL and closes the listener.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

namespace Tests.FIDataLib
{
    /// <summary>
    /// Reading the client authorisation database through the web service: a listener on this machine
    /// takes the service's place at WebServiceURL and answers with the reply set by each test.
    /// </summary>
    public class ClientAuthDBTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _oldUrl = LoginUserSessionForDataLib.WebServiceURL;
        private string _reply = "[]";
        public string ReceivedQuery;

        public ClientAuthDBTests()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped so that
            // HttpListener can then take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(url);
            _listener.Start();
            LoginUserSessionForDataLib.WebServiceURL = url;
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Once Dispose closes the listener, the pending GetContextAsync throws, and
                // returning here ends the loop.
                try { context = await _listener.GetContextAsync(); }
                catch { return; }
                ReceivedQuery = context.Request.QueryString["query"];
                byte[] body = Encoding.UTF8.GetBytes(_reply);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            LoginUserSessionForDataLib.WebServiceURL = _oldUrl;
            _listener.Close();
        }

        [Fact]
        public async Task GetXMLResultFromClientAuthDB_SendsExecWithQuotedArguments_AndJoinsFirstColumns()
        {
            // Only the first property of each row counts: R gives "<a>" and "</a>", X is ignored,
            // and the joined result is "<a></a>". The quotes in O'Neil and T'1 come back doubled
            // inside the quoted exec arguments.
            _reply = "[{\"R\":\"<a>\",\"X\":\"no\"},{\"R\":\"</a>\"}]";
            var input = new XElement("Data", new XAttribute("Name", "O'Neil"));

            string result = await new DataConnHelper().GetXMLResultFromClientAuthDB("usp_Test", input, "T'1");

            Assert.Equal("exec usp_Test '<Data Name=\"O''Neil\" />', 'T''1'", ReceivedQuery);
            Assert.Equal("<a></a>", result);
        }

        [Fact]
        public async Task GetXMLResultFromClientAuthDB_GivesEmptyForAReplyThatIsNoJsonArray()
        {
            _reply = "not json";

            // A reply that is not a JSON array gives an empty string rather than an exception.
            Assert.Equal(string.Empty, await new DataConnHelper().GetXMLResultFromClientAuthDB("usp_Test", new XElement("Data"), "T"));
        }

        [Fact]
        public async Task GetCloudConnectionString_WindowsLogin_GetsSqlLoginFromAuthDB()
        {
            // With Integrated Security the helper looks up the instance and database names, and
            // the Row's UserId and Password turn the string into a SQL login marked as cloud.
            _reply = "[{\"R\":\"<Cloud><Row UserId='u1' Password='p1' /></Cloud>\"}]";

            ConnStrDetails details = await new DBHelper().GetCloudConnectionString("Data Source=srv1;Initial Catalog=db1;Integrated Security=True");

            Assert.True(details.isCloud);
            Assert.Equal("Password=p1;Persist Security Info=True;User ID=u1;Initial Catalog=db1;Data Source=srv1", details.ConnString);
            Assert.Contains("'<CloudData InstanceName=\"srv1\" DatabaseName=\"db1\" />', 'CloudDBDetailsForSQLAuth'", ReceivedQuery);
        }

        [Fact]
        public async Task GetCloudConnectionString_SqlLoginOrNoCloudRow_KeepsTheGivenString()
        {
            const string sqlLogin = "Data Source=srv1;Initial Catalog=db1;User ID=sa;Password=x";
            ConnStrDetails withLogin = await new DBHelper().GetCloudConnectionString(sqlLogin);
            // A string that already holds a SQL login sends no request at all, so ReceivedQuery is
            // still null.
            Assert.Null(ReceivedQuery);
            Assert.False(withLogin.isCloud);
            Assert.Equal(sqlLogin, withLogin.ConnString);

            // A Cloud reply with no Row leaves the Windows-login string unchanged and not marked
            // as cloud.
            _reply = "[{\"R\":\"<Cloud />\"}]";
            const string windowsLogin = "Data Source=srv1;Initial Catalog=db1;Integrated Security=True";
            ConnStrDetails noRow = await new DBHelper().GetCloudConnectionString(windowsLogin);
            Assert.False(noRow.isCloud);
            Assert.Equal(windowsLogin, noRow.ConnString);
        }
    }
}
