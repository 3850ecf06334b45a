/*
 * Wraps the result of linking a cloud account, holding both the success details and an error
 * response, each created non-null by default.
 */
using System;

namespace CloudConnectAgentApp.Models
{
    public class LinkCloudAccountResponseModel
    {
        public LinkAccountSuccessResponseModel CloudAccount { get; set; } = new LinkAccountSuccessResponseModel();
        public CloudHttpResponseModel Error { get; set; } = new CloudHttpResponseModel();
    }

    public class LinkAccountSuccessResponseModel
    {
        public string Name { get; set; } = string.Empty;
        public string EncryptedToken { get; set; } = string.Empty;
        public string VectorValue { get; set; } = string.Empty;
        public string EmailAddress { get; set; } = string.Empty;
        /// <summary>
        /// DateTime.Now is read each time an instance is built, so both dates hold local
        /// construction time until overwritten.
        /// </summary>
        public DateTime DateCreated { get; set; } = DateTime.Now;
        public DateTime DateModified { get; set; } = DateTime.Now;
    }
}
