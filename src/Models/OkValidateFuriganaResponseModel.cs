/*
 * Declares plain data shapes with no logic: three local folder requests and many responses
 * covering hostname, tokens, linked and supported cloud providers, folder listings, email and
 * authentication settings, setup properties, device discovery, Google items and proxy settings.
 * Every class whose name begins with Ok or OK carries a type string beside its payload. Nested
 * payload objects all start null, including the two declared without a nullable marker, while most
 * strings start empty.
 */
using System;
using System.Collections.Generic;

namespace CloudConnectAgentApp.Models
{
    /// <summary>
    /// Pairs a custom name with a folder path, and both default to empty strings rather than null
    /// when left unset.
    /// </summary>
    public class LocalFolderRequestInfo
    {
        public string customName { get; set; } = string.Empty;
        public string folderPath { get; set; } = string.Empty;
    }

    public class LocalPathRequestInfo
    {
        public string localPath { get; set; } = string.Empty;
    }

    /// <summary>
    /// Takes a folder name and a local path as two separate strings, both empty until set.
    /// </summary>
    public class CreateLocalFolderRequestInfo
    {
        public string localPath { get; set; } = string.Empty;
        public string folderName { get; set; } = string.Empty;
    }

    public class OkValidateFuriganaResponseModel
    {
        public string type { get; set; } = string.Empty;
        public bool isFuriganaHalfWidth { get; set; }
    }

    public class OkGetHostname
    {
        public string type { get; set; } = string.Empty;
        public string hostname { get; set; } = string.Empty;
    }

    /// <summary>
    /// Holds one byte in a public field rather than a property, so it carries a single value from 0
    /// to 255 and not a byte sequence.
    /// </summary>
    public class GenericBinaryResponse
    {
        public byte data;
    }

    public class OkTokenResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string accessToken { get; set; } = string.Empty;
        public string tokenType { get; set; } = string.Empty;
        /// <summary>
        /// Token lifetime is kept as a string, so any numeric use needs parsing first, and
        /// accountInfo stays null unless assigned.
        /// </summary>
        public string expiresIn { get; set; } = string.Empty;
        public LoginResponseModel? accountInfo { get; set; }
    }

    public class OkGetLinkedCloudAccountsResponseModel
    {
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// total is an int, yet linkedAccounts is one model object rather than a list, and it
        /// starts null.
        /// </summary>
        public int total { get; set; }
        public LinkedCloudAccountModel? linkedAccounts { get; set; }
    }

    public class OkGetSupportedCloudProviderResponseModel
    {
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// clouds is a single object, not a collection, and with no initializer it starts null
        /// despite its non-nullable type.
        /// </summary>
        public int total { get; set; }
        public SupportedCloudProviderResponseModel clouds { get; set; }
    }

    public class OkGetSupportedCloudProviderDetailsResponseModel
    {
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// cloud likewise has no initializer and starts null.
        /// </summary>
        public SupportedCloudProviderDetailsResponseModel cloud { get; set; }
    }

    public class OkRequestTokenResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string email { get; set; } = string.Empty;
        public string? id { get; set; }
    }

    public class DestinationInfoResponseModel
    {
        /// <summary>
        /// Holds an encrypted string with its companion vector string, and both start empty.
        /// </summary>
        public string EncryptedValue { get; set; } = string.Empty;
        public string VectorValue { get; set; } = string.Empty;
    }

    public class SupportedCloudProviderResponseModel
    {
        public string Id { get; set; } = string.Empty;
        public string CloudProvider { get; set; } = string.Empty;
        public string ServiceType { get; set; } = string.Empty;
        /// <summary>
        /// Nullable but initialized to false, so it reads null only when explicitly assigned null.
        /// </summary>
        public bool? ScanToRoot { get; set; } = false;
    }

    public class GetFolderDataResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string parentId { get; set; } = string.Empty;
        public List<FolderDataModel>? items { get; set; }
        /// <summary>
        /// items starts null rather than empty, so an unset response has no list, and the two
        /// counts are independent and both start at zero.
        /// </summary>
        public int totalCount { get; set; } = 0;
        public int totalAvailableItems { get; set; } = 0;
    }

    public class OkUpdateUserInfoResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string accountId { get; set; } = string.Empty;
        public bool isEmailSent { get; set; }
    }

    public class OkUpdateEmailConfigurationResponseModel
    {
        public string type { get; set; } = string.Empty;
        public EmailConfigurationResponseModel? EmailConfiguration { get; set; }
    }

    public class OkTestEmailConfiguration
    {
        public string type { get; set; } = string.Empty;
        /// <summary>
        /// Starts false, so a response built without setting it reports no connection.
        /// </summary>
        public bool connection { get; set; } = false;
    }

    public class OkUpdateAuthenticationServerResponseModel
    {
        public string type { get; set; } = string.Empty;
        public AuthenticationServerResponseModel? AuthenticationServer { get; set; }
    }

    public class SetupPropertyResponseModel
    {
        /// <summary>
        /// ID starts as Guid.Empty, and SetupAccess is an int here, whereas
        /// SetupPropertyRequestModel carries setupAccess as a string.
        /// </summary>
        public Guid ID { get; set; }
        public int SetupAccess { get; set; } = 0;
        public bool AdminMode { get; set; }

        public bool IsInProxyEnvironment { get; set; } = false;
        public GooglePickerModel? googlePicker { get; set; } = null;
    }

    public class OkSetupPropertyResponseModel
    {
        public string type { get; set; } = string.Empty;
        public SetupPropertyResponseModel? setupProperty { get; set; }
    }

    public class OkCloudInterfaceSetupIniResponseModel
    {
        public string type { get; set; } = string.Empty;
        public bool AdminMode { get; set; }
    }

    public class OkDeviceDiscoveryResponseModel
    {
        public string type { get; set; } = string.Empty;
        public string count { get; set; } = string.Empty;
        /// <summary>
        /// count is a string and Devices is a single NetworkDeviceInfo from Columbus.Models, named
        /// in full because this file has no using directive for that namespace.
        /// </summary>
        public Columbus.Models.NetworkDeviceInfo? Devices { get; set; }
    }

    /// <summary>
    /// Shares isShared, lastModified, mimeType, name and size with GoogleItemRequestModel and adds
    /// id, fileId and isDefault, and lastModified is non-nullable with no initializer, so it starts
    /// null.
    /// </summary>
    public class GoogleFileResponseModel
    {
        public string? id { get; set; }
        public bool isShared { get; set; }
        public string? fileId { get; set; }
        public string lastModified { get; set; }
        public string? mimeType { get; set; }
        public string? name { get; set; }
        public string? size { get; set; }
        public bool isDefault { get; set; }
    }
    
    /// <summary>
    /// Same shape as GoogleFileResponseModel but without size and with folderId in place of fileId.
    /// </summary>
    public class GoogleFolderResponseModel
    {
        public string? id { get; set; }
        public bool isShared { get; set; }
        public string? folderId { get; set; }
        public string lastModified { get; set; }
        public string? mimeType { get; set; }
        public string? name { get; set; }
        public bool isDefault { get; set; }
    }

    public class OKGetCloudAccountInformationResponseModel
    {
        public string? type { get; set; }
        public GetCloudAccountInformationResponseModel? cloudAccount { get; set; }
    }

    /// <summary>
    /// Every string here is nullable and starts null, unlike the empty-string defaults elsewhere in
    /// this file, and isActive starts false.
    /// </summary>
    public class GetCloudAccountInformationResponseModel
    {
        public string? cloudAccountId { get; set; }
        public string? cloudProvider { get; set; }
        public string? emailAddress { get; set; }
        public bool isActive { get; set; }
        public string? name { get; set; }
        public string? token { get; set; }
        public string? vector { get; set; }
    }

    public class OkGetProxyServerModel
    {
        public string? type { get; set; }
        public ProxyServerModel? proxyServer { get; set; }
    }

    /// <summary>
    /// Type of SetupPropertyResponseModel.googlePicker, and both identifiers start null.
    /// </summary>
    public class GooglePickerModel
    {
        public string? clientId { get; set; }
        public string? appId { get; set; }
    }
}
