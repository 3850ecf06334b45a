/*
 * Exercises the cloud-account folder and file endpoints, with GoogleStandIn and
 * ServiceFactory.Drive giving direct access to the Drive API the service talks to. Each test links
 * a fresh cloud account through LinkedAccount, so its picked items and default scan folder stay
 * apart from other tests. The tests cover storing, listing, browsing and removing picked items,
 * thumbnails, and downloading for print. They also cover scan-to-Drive: ScanJobStart enables a
 * local account with a drop folder, the scanned file is written there, and SendJobComplete starts
 * an upload whose progress is polled through UploadStatus. Scan tests write the setup ini first
 * and delete it in finally.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using CloudConnectAgentApp.Common;

namespace CloudConnectAgentApp.Tests
{
    [Collection("Service")]
    public class DriveFolderTests
    {
        private readonly ServiceFactory _factory;

        public DriveFolderTests(ServiceFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Builds one picked item in the shape the endpoints accept. lastModified is a millisecond
        /// timestamp and size a number, both sent as strings; lastModified defaults to a fixed
        /// value and is varied only where ordering matters.
        /// </summary>
        private static object Item(string itemId, string name, string mimeType, string lastModified = "1700000000000")
        {
            return new { isShared = false, itemId, lastModified, mimeType, name, size = "3" };
        }

        [Fact]
        public async Task PickedItemsAreStoredListedAndRemoved()
        {
            HttpClient client = await _factory.SignedInClient();
            string folders = GoogleStandIn.Accounts + "/" + await _factory.LinkedAccount(client, "picker@example.com") + "/Folders/";

            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync(folders + "print", new[] { Item("file-1", "a.pdf", MimeType.Pdf) })).StatusCode);
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsJsonAsync(folders + "scan", new[] { Item("folder-1", "Invoices", MimeType.Folder) })).StatusCode);

            JsonElement file = (await client.GetFromJsonAsync<JsonElement>(folders + "print")).GetProperty("files").EnumerateArray().Single();
            Assert.Equal("file-1", file.GetProperty("fileId").GetString());
            var scanFolders = (await client.GetFromJsonAsync<JsonElement>(folders + "scan")).GetProperty("folders").EnumerateArray()
                .ToDictionary(f => f.GetProperty("name").GetString()!, f => f.GetProperty("isDefault").GetBoolean());
            // Besides the picked folder, the scan list holds "Scans", which linking the account
            // created, and only that default folder is flagged isDefault.
            Assert.Equal(new Dictionary<string, bool> { ["Scans"] = true, ["Invoices"] = false }, scanFolders);

            // Items are removed by the stored record's id rather than the Drive itemId. The ids go
            // as a JSON array in the body of a DELETE, which is why the request is built by hand.
            var remove = new HttpRequestMessage(HttpMethod.Delete, folders + "print") { Content = JsonContent.Create(new[] { file.GetProperty("id").GetString() }) };
            Assert.Equal(HttpStatusCode.OK, (await client.SendAsync(remove)).StatusCode);
            Assert.Empty((await client.GetFromJsonAsync<JsonElement>(folders + "print")).GetProperty("files").EnumerateArray());
        }

        [Fact]
        public async Task BrowsingListsThePickedItemsOfTheRootWithSearchAndPaging()
        {
            HttpClient client = await _factory.SignedInClient();
            string folders = GoogleStandIn.Accounts + "/" + await _factory.LinkedAccount(client, "browser@example.com") + "/Folders";
            (await client.PostAsJsonAsync(folders + "/print", new[]
            {
                Item("f1", "Tax report 2023.pdf", MimeType.Pdf, "1700000001000"),
                Item("f2", "Tax report 2024.pdf", MimeType.Pdf, "1700000002000"),
                Item("f3", "Photo.jpg", MimeType.Jpeg, "1700000003000"),
            })).EnsureSuccessStatusCode();
            // requestInfo is serialized to JSON and escaped into the query string.
            async Task<JsonElement> Browse(object requestInfo) =>
                await client.GetFromJsonAsync<JsonElement>(folders + "?requestInfo=" + Uri.EscapeDataString(JsonSerializer.Serialize(requestInfo)));

            // The expected page implies four entries, with one ahead of the files and the files
            // ordered newest lastModified first. Skipping one and taking two leaves Photo.jpg
            // (…3000), then Tax report 2024.pdf (…2000).
            JsonElement page = await Browse(new { Kind = 4, Limit = 2, Offset = 1 });
            Assert.Equal(4, page.GetProperty("totalAvailableFiles").GetInt32());
            Assert.Equal(new[] { "Photo.jpg", "Tax report 2024.pdf" }, page.GetProperty("files").EnumerateArray().Select(f => f.GetProperty("name").GetString()));

            // The search key matches part of a name. The single hit's thumbnailLink is expected to
            // carry its item id, f1.
            JsonElement found = await Browse(new { Kind = 4, SearchKey = "report 2023" });
            Assert.Equal("f1", found.GetProperty("files").EnumerateArray().Single().GetProperty("thumbnailLink").GetString());
            Assert.Equal("Scans", (await Browse(new { Kind = 2 })).GetProperty("files").EnumerateArray().Single().GetProperty("name").GetString());
            // Only root's picked items are listed, so browsing an Id below root counts zero.
            Assert.Equal(0, (await Browse(new { Kind = 4, Id = "folder-below-root" })).GetProperty("count").GetInt32());

            // Kind 3 is not accepted for browsing and yields 400.
            var wrongKind = await client.GetAsync(folders + "?requestInfo=" + Uri.EscapeDataString("{\"Kind\":3}"));
            Assert.Equal(HttpStatusCode.BadRequest, wrongKind.StatusCode);
        }

        [Fact]
        public async Task ThumbnailOfADriveFileComesFromItsThumbnailLink()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "thumbnail@example.com");
            // Uses a real PNG from the source tree so that content type and bytes can be compared
            // exactly.
            byte[] image = File.ReadAllBytes(Path.Combine(ServiceFactory.SourceRoot, "src", "Content", "Icons", "ico_goodle_drive_128.png"));
            string fileId = await GoogleStandIn.Upload(_factory.Drive(cloudAccountId), "photo.png", "image/png", image);

            // thumbnailLink is set to the file id. The answer must carry image/png and exactly the
            // uploaded bytes.
            string requestInfo = Uri.EscapeDataString(JsonSerializer.Serialize(new { fileId, thumbnailLink = fileId }));
            var thumbnail = await client.GetAsync(GoogleStandIn.Accounts + "/" + cloudAccountId + "/Folders/Thumbnail?requestInfo=" + requestInfo);
            Assert.Equal("image/png", thumbnail.Content.Headers.ContentType!.MediaType);
            Assert.Equal(image, await thumbnail.Content.ReadAsByteArrayAsync());
        }

        [Fact]
        public async Task PrintFromDriveDownloadsTheFileAndServesExactlyItsBytes()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "printer@example.com");
            byte[] pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 a report to print");
            string fileId = await GoogleStandIn.Upload(_factory.Drive(cloudAccountId), "report.pdf", MimeType.Pdf, pdf);
            string files = GoogleStandIn.Accounts + "/" + cloudAccountId + "/Files";
            (await client.PostAsJsonAsync(GoogleStandIn.Accounts + "/" + cloudAccountId + "/Folders/print", new[] { Item(fileId, "report.pdf", MimeType.Pdf) })).EnsureSuccessStatusCode();
            // The download is expected under the program-data folder, in Downloads, then the admin
            // id, then the file name.
            string downloaded = Path.Combine(new Pathfinder().GetProgramDataPath().Item1, "Downloads", ServiceFactory.AdminId, "report.pdf");

            var served = await _factory.InAdminMode(async () =>
            {
                // Posting the id downloads the file to disk first, so its bytes are checked there
                // before the GET serves it.
                JsonElement answer = await (await client.PostAsJsonAsync(files, new { id = fileId })).Content.ReadFromJsonAsync<JsonElement>();
                Assert.Equal(fileId, answer.GetProperty("id").GetString());
                Assert.Equal(MimeType.Pdf, answer.GetProperty("mimeType").GetString());
                Assert.Equal(pdf, File.ReadAllBytes(downloaded));
                return await client.GetAsync(files + "/" + fileId);
            });

            Assert.Equal(MimeType.Pdf, served.Content.Headers.ContentType!.MediaType);
            Assert.Equal(pdf, await served.Content.ReadAsByteArrayAsync());
            // After the file has been served, the downloaded copy no longer exists on disk.
            Assert.False(File.Exists(downloaded));
        }

        [Fact]
        public async Task ScanToDriveUploadsTheDroppedFileIntoTheDriveFolder()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "scanner@example.com");
            // Reads the Drive id of the account's default folder so the upload can later be found
            // by its parent.
            string folderId = (string)_factory.Sql("SELECT item_id FROM google_items WHERE cloud_account_id = @id AND is_default", ("id", Guid.Parse(cloudAccountId)))!;
            string folders = GoogleStandIn.Accounts + "/" + cloudAccountId + "/Folders/";
            // Random content makes the final byte-for-byte comparison meaningful.
            byte[] scan = System.Security.Cryptography.RandomNumberGenerator.GetBytes(1_200_000);
            string ini = ServiceFactory.WriteSetupIni(false);
            try
            {
                Assert.Equal(HttpStatusCode.OK, (await client.PostAsync(folders + "ScanJobStart", null)).StatusCode);
                // ScanJobStart is expected to enable a local account tied to the admin; that
                // account's name locates the drop folder.
                var (name, account) = _factory.LocalAccount(Guid.Parse(ServiceFactory.AdminId));
                Assert.Equal("True", account!["Enabled"]);
                File.WriteAllBytes(Path.Combine(ServiceFactory.DropFolder(name), "scan_001.pdf"), scan);

                // fileName has no extension, yet the Drive query below looks for Report.pdf, so
                // the upload is named with the dropped file's .pdf extension.
                var complete = await client.PostAsJsonAsync(folders + "SendJobComplete", new { fileName = "Report", jobResult = "Success", folderId });
                JsonElement started = await complete.Content.ReadFromJsonAsync<JsonElement>();
                Assert.Equal(ResponseMessage.UploadingStarted, started.GetProperty("response_message").GetString());
                JsonElement status = default;
                // Polls until response_type is no longer Waiting, keeping the last answer in
                // status for the checks that follow.
                await GoogleStandIn.Until(async () => (status = await client.GetFromJsonAsync<JsonElement>(folders + "UploadStatus?uploadJobId=" + started.GetProperty("upload_job_id").GetString()))
                    .GetProperty("response_type").GetString() != ResponseType.Waiting);
                Assert.Equal(ResponseMessage.FileUploadSuccess, status.GetProperty("response_message").GetString());
                // Once the upload finishes, the local account is disabled again and its drop
                // folder emptied.
                Assert.Equal("False", _factory.LocalAccount(name).properties!["Enabled"]);
                Assert.Empty(Directory.GetFiles(ServiceFactory.DropFolder(name)));
            }
            finally
            {
                File.Delete(ini);
            }

            HttpClient drive = _factory.Drive(cloudAccountId);
            // Confirms the upload in Drive by parent folder and name, then downloads it with
            // alt=media to compare bytes.
            JsonElement found = await drive.GetFromJsonAsync<JsonElement>("drive/v3/files?q=" + Uri.EscapeDataString("'" + folderId + "' in parents and name = 'Report.pdf'"));
            Assert.Equal(scan, await drive.GetByteArrayAsync("drive/v3/files/" + found.GetProperty("files")[0].GetProperty("id").GetString() + "?alt=media"));
        }

        [Fact]
        public async Task ScanToDriveWithoutItsDropFolderEndsAsNotFound()
        {
            HttpClient client = await _factory.SignedInClient();
            string folders = GoogleStandIn.Accounts + "/" + await _factory.LinkedAccount(client, "no.drop.folder@example.com") + "/Folders/";
            string ini = ServiceFactory.WriteSetupIni(false);
            try
            {
                (await client.PostAsync(folders + "ScanJobStart", null)).EnsureSuccessStatusCode();
                // Deleting the drop folder after ScanJobStart leaves the upload with nothing to
                // read.
                Directory.Delete(ServiceFactory.DropFolder(_factory.LocalAccount(Guid.Parse(ServiceFactory.AdminId)).name), true);

                var complete = await client.PostAsJsonAsync(folders + "SendJobComplete", new { fileName = "Report", jobResult = "Success", folderId = "root" });
                string uploadJobId = (await complete.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("upload_job_id").GetString()!;
                HttpResponseMessage status = null!;
                // Polls until the status call stops returning 200. The expected final answer is
                // 404.
                await GoogleStandIn.Until(async () => (status = await client.GetAsync(folders + "UploadStatus?uploadJobId=" + uploadJobId)).StatusCode != HttpStatusCode.OK);
                Assert.Equal(HttpStatusCode.NotFound, status.StatusCode);
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public async Task FailedScanDeletesTheDroppedFile()
        {
            HttpClient client = await _factory.SignedInClient();
            string folders = GoogleStandIn.Accounts + "/" + await _factory.LinkedAccount(client, "failed.scan@example.com") + "/Folders/";
            string ini = ServiceFactory.WriteSetupIni(false);
            try
            {
                (await client.PostAsync(folders + "ScanJobStart", null)).EnsureSuccessStatusCode();
                string dropped = Path.Combine(ServiceFactory.DropFolder(_factory.LocalAccount(Guid.Parse(ServiceFactory.AdminId)).name), "scan_001.pdf");
                File.WriteAllBytes(dropped, new byte[] { 1, 2, 3 });

                // With jobResult "Fail", the answer is SendToFTPFailed, and the dropped file is
                // deleted without any upload.
                var complete = await client.PostAsJsonAsync(folders + "SendJobComplete", new { fileName = "Report", jobResult = "Fail", folderId = "root" });
                Assert.Equal(ResponseMessage.SendToFTPFailed, (await complete.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("response_message").GetString());
                Assert.False(File.Exists(dropped));
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public async Task FoldersOfAnotherUsersCloudAccountAreRefused()
        {
            HttpClient client = await _factory.SignedInClient();
            string cloudAccountId = await _factory.LinkedAccount(client, "owner@example.com");
            // Moving the account to a random user makes it belong to someone else, which yields
            // 401. An id that matches no account yields 404 instead.
            _factory.Sql("UPDATE cloud_accounts SET user_id = @other WHERE id = @id", ("other", Guid.NewGuid()), ("id", Guid.Parse(cloudAccountId)));

            Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(GoogleStandIn.Accounts + "/" + cloudAccountId + "/Folders/scan")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(GoogleStandIn.Accounts + "/" + Guid.NewGuid() + "/Folders/scan")).StatusCode);
        }
    }
}
