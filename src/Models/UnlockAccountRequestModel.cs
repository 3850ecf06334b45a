/*
 * Names a locked account by its identifier, which stays empty until set.
 */
namespace CloudConnectAgentApp.Models
{
    public class UnlockAccountRequestModel
    {
        public string LockedAccountId { get; set; } = string.Empty;
    }
}
