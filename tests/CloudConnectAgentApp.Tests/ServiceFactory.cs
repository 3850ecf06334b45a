using System.DirectoryServices;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Models;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Npgsql;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// The real Program against a fresh PostgreSQL database (from CCA_PG_ADMIN) made from the
    /// shipped schema, with the Windows folders of Pathfinder pointed at a temporary folder.
    /// </summary>
    public class ServiceFactory : WebApplicationFactory<Program>
    {
        public const string ApiKey = "cca-local-api-key";
        public const string AdminId = "00000000-0000-0000-0000-000000000001";
        public const string AdminPassword = "Admin@12345";

        public string Root { get; } = Directory.CreateTempSubdirectory("cca-tests-").FullName;
        public string ConnectionString { get; }

        public ServiceFactory()
        {
            // PostgreSqlContext sets these before the service first uses Npgsql; here the tests use it first.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            AppContext.SetSwitch("Npgsql.DisableDateTimeInfinityConversions", true);
            string admin = Environment.GetEnvironmentVariable("CCA_PG_ADMIN")
                ?? throw new InvalidOperationException("CCA_PG_ADMIN is not set: start the services first (see README).");
            string database = "cca_test_" + Guid.NewGuid().ToString("N");
            using (var connection = new NpgsqlConnection(admin))
            {
                connection.Open();
                new NpgsqlCommand("CREATE DATABASE " + database, connection).ExecuteNonQuery();
            }
            ConnectionString = new NpgsqlConnectionStringBuilder(admin) { Database = database }.ConnectionString;
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                string schema = File.ReadAllText(Path.Combine(SourceRoot, "src", "Database", "CreateDatabase.sql"));
                new NpgsqlCommand(schema, connection).ExecuteNonQuery();
            }
            foreach (string variable in new[] { "ProgramFiles", "ProgramFiles(x86)", "ProgramData" })
            {
                Environment.SetEnvironmentVariable(variable, Directory.CreateDirectory(Path.Combine(Root, variable)).FullName);
            }
            // The local group of scan accounts that the installer makes.
            new DirectoryEntry(FTPTags.WinNT + Environment.MachineName + FTPTags.Computer).Children.Add(FTPTags.FTPGroup, FTPTags.Group).CommitChanges();
        }

        public static string SourceRoot
        {
            get
            {
                var directory = new DirectoryInfo(AppContext.BaseDirectory);
                while (!File.Exists(Path.Combine(directory.FullName, "CloudConnectAgentApp.sln")))
                {
                    directory = directory.Parent!;
                }
                return directory.FullName;
            }
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            builder.UseSetting("ConnectionStrings:PostgreSqlConnection", ConnectionString);
        }

        /// <summary>Runs SQL against the test database and returns the first column of the first row.</summary>
        public object? Sql(string sql, params (string name, object value)[] parameters)
        {
            using var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            using var command = new NpgsqlCommand(sql, connection);
            foreach (var (name, value) in parameters)
            {
                command.Parameters.AddWithValue(name, value);
            }
            return command.ExecuteScalar();
        }

        public HttpClient ApiClient()
        {
            HttpClient client = CreateClient();
            client.DefaultRequestHeaders.Add("ApiKey", ApiKey);
            return client;
        }

        /// <summary>Signs in through the API and returns a client carrying the bearer token and session cookie.</summary>
        public async Task<HttpClient> SignedInClient(string username = "admin", string password = AdminPassword)
        {
            HttpClient client = ApiClient();
            var response = await client.PostAsJsonAsync("api/v1/Authenticate/Token", new { emailAddressUsername = username, passwordPIN = password, type = 0 });
            response.EnsureSuccessStatusCode();
            JsonElement body = await response.Content.ReadFromJsonAsync<JsonElement>();
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", body.GetProperty("token").GetString());
            return client;
        }

        /// <summary>Writes the installer's setup INI with the given admin mode and returns its path.</summary>
        public static string WriteSetupIni(bool adminMode)
        {
            string ini = new Pathfinder().GetSetupIniPath().programFiles;
            Directory.CreateDirectory(Path.GetDirectoryName(ini)!);
            File.WriteAllText(ini, "[" + SetupIniConstants.InstallSettings + "]\n" + SetupIniConstants.AdminModeKey + "=" + (adminMode ? "true" : "false") + "\n");
            return ini;
        }

        /// <summary>Adds a user through the API (a setup INI must exist for its drop folder) and returns its id.</summary>
        public async Task<Guid> AddAccount(HttpClient admin, string username, string pin, string password = "User@12345")
        {
            string email = username + "@example.com";
            var response = await admin.PostAsJsonAsync("api/v1/Accounts", new { loggedInUserAccountId = AdminId, username, pin, emailAddress = email, fullName = username, password, role = 1,
                                                                              sendEmailRequest = new { message = "PIN " + pin, subject = "PIN", receiver = email } });
            response.EnsureSuccessStatusCode();
            return (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("accountId").GetGuid();
        }

        /// <summary>The name of a user's local scan account and the Key=Value lines the stand-in keeps for it (null if none).</summary>
        public (string name, Dictionary<string, string>? properties) LocalAccount(Guid userId)
        {
            return LocalAccount(UserFTPOperation.GetTransformedAccountId(new UserModel { id = userId }));
        }

        public (string name, Dictionary<string, string>? properties) LocalAccount(string name)
        {
            string file = Path.Combine(Root, "ProgramData", "LocalAccounts", name + ".user");
            return (name, File.Exists(file) ? File.ReadAllLines(file).ToDictionary(line => line.Split('=', 2)[0], line => line.Split('=', 2)[1]) : null);
        }

        /// <summary>The message of a reply.</summary>
        public static async Task<string?> Message(HttpResponseMessage response)
        {
            return (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString();
        }

        /// <summary>The drop folder of a scan account.</summary>
        public static string DropFolder(string name)
        {
            return new Pathfinder().GetFTPRootPath().Item1 + name;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (Directory.Exists(Root))
            {
                Directory.Delete(Root, true);
            }
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFactory>
    {
    }
}
