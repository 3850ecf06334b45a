// System.Drawing runs here on libgdiplus (see the project file).
#pragma warning disable CA1416
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.Controllers;

namespace CloudConnectAgentApp.Tests
{
    /// <summary>
    /// Local folders as a destination, used by a user (role 1): the local-folder endpoints refuse
    /// administrators. The installation's setup INI (not in admin mode) is where the service keeps
    /// its ProgramData files.
    /// </summary>
    [Collection("Service")]
    public class LocalFolderTests : IDisposable
    {
        /// <summary>
        /// The role-1 user that UserClient inserts on first use; the row stays in the shared
        /// database, so later tests and instances reuse it.
        /// </summary>
        private const string UserId = "00000000-0000-0000-0000-00000000a008";
        /// <summary>
        /// Stored only as a hash with a fixed salt in UserClient; the sign-in sends this plain
        /// text.
        /// </summary>
        private const string UserPassword = "User@12345";
        /// <summary>
        /// The cloud_provider_id given to the folder rows that RegisteredFolderWithPdf inserts
        /// directly.
        /// </summary>
        private const string LocalProviderId = "10000000-0000-0000-0000-000000000002";
        // A one-page PDF of 200 x 100 points; PDFium finds its objects without a cross-reference table.
        private const string SmallPdf = "%PDF-1.4\n1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n"
            + "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n";

        private readonly ServiceFactory _factory;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test writes its own non-admin setup
        /// INI here, and Dispose deletes it.
        /// </summary>
        private readonly string _ini = ServiceFactory.WriteSetupIni(false);
        private readonly string _folder;

        public LocalFolderTests(ServiceFactory factory)
        {
            _factory = factory;
            // The "N" format gives a GUID without hyphens, so each test gets its own directory
            // under factory.Root and never sees another test's files.
            _folder = Directory.CreateDirectory(Path.Combine(factory.Root, Guid.NewGuid().ToString("N"))).FullName;
        }

        public void Dispose()
        {
            File.Delete(_ini);
        }

        [Fact]
        public async Task RegisteringAFolderIsRefusedHereByTheWindowsAclCheck()
        {
            // A user client is needed because the local-folder endpoints refuse administrators.
            HttpClient client = await UserClient();

            var response = await client.PostAsJsonAsync($"api/v1/Accounts/{UserId}/Local", new { folderPath = _folder, customName = "Scans" });

            // IsDirectoryAccessibleByCurrentUser reads Windows ACLs, which throws here and counts as "no access".
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            // The refusal reason arrives in the body's message field, not only in the status code.
            Assert.Equal(ResponseMessage.FolderPathNotPublic, (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
            // Sql returns count(*) as a long, hence 0L; no account row was stored for the refused
            // path.
            Assert.Equal(0L, _factory.Sql("SELECT count(*) FROM cloud_accounts WHERE email_address = @path", ("path", _folder)));
        }

        [Fact]
        public async Task FolderPathCheckerTellsWhetherTheFolderExists()
        {
            HttpClient client = await UserClient();

            // Both calls return 200; whether the folder exists is carried only in
            // isDirectoryExist.
            JsonElement existing = await PostForJson(client, $"api/v1/Accounts/{UserId}/Local/FolderPathChecker", new { localPath = _folder });
            JsonElement missing = await PostForJson(client, $"api/v1/Accounts/{UserId}/Local/FolderPathChecker", new { localPath = Path.Combine(_folder, "missing") });

            Assert.True(existing.GetProperty("isDirectoryExist").GetBoolean());
            Assert.False(missing.GetProperty("isDirectoryExist").GetBoolean());
        }

        [Fact]
        public async Task CreatingAnExistingFolderNumbersTheNewOneAndAdministratorsAreRefused()
        {
            HttpClient client = await UserClient();
            var folder = new { localPath = _folder, folderName = "Made" };

            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync($"api/v1/Accounts/{UserId}/CreateLocalFolder", folder)).StatusCode);
            // The second identical request also succeeds; instead of failing, the service creates
            // "Made (1)" beside the existing "Made".
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync($"api/v1/Accounts/{UserId}/CreateLocalFolder", folder)).StatusCode);
            var byAdmin = await (await _factory.SignedInClient()).PostAsJsonAsync($"api/v1/Accounts/{ServiceFactory.AdminId}/CreateLocalFolder", folder);

            Assert.True(Directory.Exists(Path.Combine(_folder, "Made")));
            Assert.True(Directory.Exists(Path.Combine(_folder, "Made (1)")));
            // The same request under the administrator's id is refused with MethodNotAllowed.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, byAdmin.StatusCode);
        }

        [Fact]
        public async Task BrowsingThisPcListsDrivesSuggestionsAndVisibleSubFolders()
        {
            HttpClient client = await UserClient();
            Directory.CreateDirectory(Path.Combine(_folder, "Visible"));
            // The dot-prefixed folder is created to check that the listing of _folder leaves it
            // out.
            Directory.CreateDirectory(Path.Combine(_folder, ".hidden"));
            string suggestions = ProgramDataFilesLocation.KMSuggestedLocalFolderPaths;
            // WriteAllLines does not create directories, so the parent of the suggestions file
            // under the ProgramData location is made first.
            Directory.CreateDirectory(Path.GetDirectoryName(suggestions)!);
            // One suggested path exists and one does not; the top-level listing is expected to
            // keep only the existing one.
            File.WriteAllLines(suggestions, new[] { _folder, Path.Combine(_folder, "missing") });

            // An empty localPath asks for the top level, which on this machine lists "/" among the
            // drives.
            JsonElement top = await PostForJson(client, $"api/v1/Accounts/Local/{UserId}", new { localPath = "" });
            JsonElement inside = await PostForJson(client, $"api/v1/Accounts/Local/{UserId}", new { localPath = _folder });
            var missing = await client.PostAsJsonAsync($"api/v1/Accounts/Local/{UserId}", new { localPath = Path.Combine(_folder, "missing") });

            Assert.Contains(top.GetProperty("dirs").EnumerateArray(), drive => drive.GetProperty("name").GetString() == "/");
            Assert.Equal(new[] { _folder }, top.GetProperty("suggestions").EnumerateArray().Select(folder => folder.GetProperty("path").GetString()));
            // Only "Visible" is listed inside _folder, so the ".hidden" folder is skipped.
            Assert.Equal(new[] { "Visible" }, inside.GetProperty("dirs").EnumerateArray().Select(folder => folder.GetProperty("name").GetString()));
            // A path that does not exist gives NotFound rather than an empty listing.
            Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        }

        [Fact]
        public async Task ARegisteredFolderListsItsFilesWithCodesThatLastWhileTheFileIsThere()
        {
            var (client, account) = await RegisteredFolderWithPdf();

            // Right after registration the folder holds only doc.pdf, so Single takes its entry.
            JsonElement first = (await ListFiles(client, account)).Single();
            File.WriteAllText(Path.Combine(_folder, "notes.txt"), "notes");
            JsonElement[] second = await ListFiles(client, account);

            // SmallPdf is plain ASCII, so its string length equals its file size in bytes.
            Assert.Equal(("doc.pdf", "application/pdf", (long)SmallPdf.Length), (first.GetProperty("name").GetString(), first.GetProperty("mimeType").GetString(), first.GetProperty("size").GetInt64()));
            // Files come back ordered by name, so doc.pdf stays first after notes.txt is added.
            Assert.Equal(new[] { "doc.pdf", "notes.txt" }, second.Select(file => file.GetProperty("name").GetString()));
            // doc.pdf keeps the same code across listings while it is in the folder, and the new
            // file gets a code of its own.
            Assert.Equal(first.GetProperty("id").GetString(), second[0].GetProperty("id").GetString());
            Assert.NotEqual(second[0].GetProperty("id").GetString(), second[1].GetProperty("id").GetString());
        }

        [Fact]
        public async Task ThumbnailsArePngOfThePdfFirstPageAndOfTheImage()
        {
            var (client, account) = await RegisteredFolderWithPdf();
            using (var image = new Bitmap(40, 30))
            {
                // The JPEG is 40 by 30 pixels; its thumbnail is expected to keep that size.
                image.Save(Path.Combine(_folder, "pic.jpg"), ImageFormat.Jpeg);
            }
            // Sorted by name, doc.pdf comes before pic.jpg, which files[0] and files[1] rely on.
            JsonElement[] files = await ListFiles(client, account);

            Size pdf = await Thumbnail(client, account, files[0].GetProperty("id").GetString()!);
            Size jpeg = await Thumbnail(client, account, files[1].GetProperty("id").GetString()!);
            var unknown = await client.GetAsync(account + "Folders/Thumbnail?requestInfo=" + Uri.EscapeDataString("{\"fileId\":\"x\",\"thumbnailLink\":\"x\"}"));

            // The PDF's MediaBox is 200 by 100 points, and the thumbnail comes out 200 by 100
            // pixels, one pixel per point.
            Assert.Equal(new Size(200, 100), pdf);
            Assert.Equal(new Size(40, 30), jpeg);
            // A code that names no file gives NotFound.
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        [Fact]
        public async Task ThumbnailOfAnImageWithAnUppercaseExtensionIsMade()
        {
            var (client, account) = await RegisteredFolderWithPdf();
            using (var image = new Bitmap(40, 30))
            {
                image.Save(Path.Combine(_folder, "PIC.JPG"), ImageFormat.Jpeg);
            }
            // The file is picked by name rather than by position, so the test does not depend on
            // how "PIC.JPG" sorts against "doc.pdf".
            JsonElement picture = (await ListFiles(client, account)).Single(file => file.GetProperty("name").GetString() == "PIC.JPG");

            Assert.Equal(new Size(40, 30), await Thumbnail(client, account, picture.GetProperty("id").GetString()!));
        }

        [Fact]
        public async Task PrintingFromAFolderGivesTheCodeAndMimeTypeThenTheFileBytes()
        {
            var (client, account) = await RegisteredFolderWithPdf();
            string code = (await ListFiles(client, account)).Single().GetProperty("id").GetString()!;

            // Posting the code returns it with the file's MIME type; the bytes are fetched with a
            // separate GET.
            JsonElement print = await PostForJson(client, account + "Files", new { ID = code });
            var file = await client.GetAsync(account + "Files/" + code);
            var unknown = await client.GetAsync(account + "Files/000000");

            Assert.Equal((code, "application/pdf"), (print.GetProperty("id").GetString(), print.GetProperty("mimeType").GetString()));
            Assert.Equal("application/pdf", file.Content.Headers.ContentType?.MediaType);
            // The whole file comes back byte for byte, compared here as text because SmallPdf is
            // ASCII.
            Assert.Equal(SmallPdf, await file.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        [Fact]
        public async Task ScanningToAFolderMovesTheDropFolderFileInBesideAFileOfTheSameName()
        {
            var (client, account) = await RegisteredFolderWithPdf();
            // A file named Report.pdf already exists, so the scan saved under the name Report has
            // to take a different name.
            File.WriteAllText(Path.Combine(_folder, "Report.pdf"), "kept");

            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync(account + "Folders/ScanJobStart", new { })).StatusCode);
            // The drop folder is the FTP path joined with the user's transformed id; ScanJobStart
            // runs first, and the test writes into this folder without creating it.
            string dropFolder = FTPManager.GetFTPPath() + UserFTPOperation.GetTransformedAccountId(new Models.UserModel { id = Guid.Parse(UserId) });
            File.WriteAllText(Path.Combine(dropFolder, "scan_0001.pdf"), SmallPdf);
            // SendJobComplete names the file "Report" without an extension and answers with an
            // upload job id, whose status is read next.
            JsonElement complete = await PostForJson(client, account + "Folders/SendJobComplete", new { FileName = "Report", JobResult = "Success" });
            JsonElement status = await client.GetFromJsonAsync<JsonElement>(account + "Folders/UploadStatus?uploadJobId=" + complete.GetProperty("upload_job_id").GetString());

            Assert.Equal(ResponseMessage.FileUploadSuccessLocal, status.GetProperty("response_message").GetString());
            Assert.Equal("kept", File.ReadAllText(Path.Combine(_folder, "Report.pdf")));
            // The existing file keeps "kept", and the scanned PDF lands beside it as "Report
            // (1).pdf".
            Assert.Equal(SmallPdf, File.ReadAllText(Path.Combine(_folder, "Report (1).pdf")));
            // The scanned file is moved, not copied, so the drop folder ends up empty.
            Assert.Empty(Directory.GetFiles(dropFolder));
        }

        [Fact]
        public async Task ScanningToAFolderWithNothingInTheDropFolderIsNotFound()
        {
            var (client, account) = await RegisteredFolderWithPdf();

            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync(account + "Folders/ScanJobStart", new { })).StatusCode);
            var complete = await client.PostAsJsonAsync(account + "Folders/SendJobComplete", new { FileName = "Report", JobResult = "Success" });

            // With nothing in the drop folder, completing the job gives NotFound.
            Assert.Equal(HttpStatusCode.NotFound, complete.StatusCode);
        }

        /// <summary>Signs in as a user (role 1), made once per database with parameterized SQL.</summary>
        private async Task<HttpClient> UserClient()
        {
            // Sql returns null when the query finds no row, so the insert runs only once per
            // database.
            if (_factory.Sql("SELECT 1 FROM users WHERE id = @id", ("id", Guid.Parse(UserId))) == null)
            {
                // A fixed salt gives the same hash on every run; the plain password never reaches
                // the table.
                byte[] salt = Encoding.UTF8.GetBytes("local-folder-user-salt");
                _factory.Sql("INSERT INTO users (id, email_address, full_name, password, role, username, salt, is_first_time_login, created_by, modified_by, created_on, modified_on, ftp_modified_on) "
                    + "VALUES (@id, 'localuser@localhost', 'Local User', @password, 1, 'localuser', @salt, false, @id, @id, now(), now(), now())",
                    ("id", Guid.Parse(UserId)), ("password", HashGenerator.HashText(UserPassword, salt)), ("salt", salt));
            }
            // Sign-in goes through the service, so the client carries the user's own identity.
            return await _factory.SignedInClient("localuser", UserPassword);
        }

        /// <summary>
        /// Puts doc.pdf in the test folder and stores the folder for the user as AddLocalDirectory
        /// would (SetupLocalDirectoryToAdd), since its ACL check refuses every folder here; gives the
        /// user's client and the start of the registered folder's routes.
        /// </summary>
        private async Task<(HttpClient client, string account)> RegisteredFolderWithPdf()
        {
            HttpClient client = await UserClient();
            // SmallPdf is written before the row exists, so the first listing already finds
            // doc.pdf.
            File.WriteAllText(Path.Combine(_folder, "doc.pdf"), SmallPdf);
            Guid id = Guid.NewGuid();
            // The account row stores the folder's path in email_address.
            _factory.Sql("INSERT INTO cloud_accounts (id, user_id, cloud_provider_id, email_address, full_name, is_active, is_token_active, created_by, created_on, modified_by, modified_on) "
                + "VALUES (@id, @user, @provider, @path, @name, true, true, @user, now(), @user, now())",
                ("id", id), ("user", Guid.Parse(UserId)), ("provider", Guid.Parse(LocalProviderId)),
                ("path", CloudAccountController.NormalizeToBackslashes(_folder)), ("name", "Folder " + id));
            // The prefix ends in "/" so callers can append "Folders", "Files" and the rest of a
            // route.
            return (client, $"api/v1/Accounts/{UserId}/CloudAccounts/{id}/");
        }

        private static async Task<JsonElement[]> ListFiles(HttpClient client, string account)
        {
            // requestInfo is JSON passed in the query string, so it is URL-escaped; the listing is
            // read from the body's files array.
            JsonElement body = await client.GetFromJsonAsync<JsonElement>(account + "Folders?requestInfo=" + Uri.EscapeDataString("{\"Kind\":0}"));
            return body.GetProperty("files").EnumerateArray().ToArray();
        }

        private static async Task<Size> Thumbnail(HttpClient client, string account, string code)
        {
            // fileId and thumbnailLink both carry the file's code.
            var response = await client.GetAsync(account + "Folders/Thumbnail?requestInfo=" + Uri.EscapeDataString($"{{\"fileId\":\"{code}\",\"thumbnailLink\":\"{code}\"}}"));
            Assert.Equal("image/png", response.Content.Headers.ContentType?.MediaType);
            using Image image = Image.FromStream(await response.Content.ReadAsStreamAsync());
            // Checking RawFormat confirms that the bytes decode as a PNG, beyond the header's MIME
            // type.
            Assert.Equal(ImageFormat.Png, image.RawFormat);
            return image.Size;
        }

        private static async Task<JsonElement> PostForJson(HttpClient client, string url, object body)
        {
            var response = await client.PostAsJsonAsync(url, body);
            // Checking for 200 before parsing makes a failed call show up as a status mismatch
            // rather than a JSON error.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadFromJsonAsync<JsonElement>();
        }
    }
}
