/*
 * Runs as a hosted background service that, once a minute, finds linked cloud accounts whose
 * access token is due to expire and refreshes them. Each tick calls HandleExpiringToken, which
 * gets candidates from CheckForExpiringToken and stores each one in the shared
 * _expiringCloudAccount field before calling RefreshExpiringToken. After the credentials pass
 * validation, UpdateCloudToken calls RefreshAccessTokenPerCloud, which leaves its result in the
 * shared _cloudResponse field. UpdateCloudToken then writes either the new token or an inactive
 * flag to the database. Because these steps pass data through fields, they must run in this order,
 * one account at a time.
 */
using CloudConnectAgentApp.Common;
using CloudConnectAgentApp.DataAccess;
using CloudConnectAgentApp.Models;
namespace CloudConnectAgentApp.Middleware.CloudAuthenticator;

public class TokenExpirationTracker : IHostedService
{
    private System.Timers.Timer? _timer;
    private readonly ILogger<TokenExpirationTracker> _logger;
    /// <summary>
    /// This is the number of minutes after an account's modified_on at which a GoogleDrive token
    /// counts as expiring. The timer ticks every minute, so a refresh normally follows within about
    /// a minute of reaching it.
    /// </summary>
    private const int _googleTokenLimit = 58;
    private CloudAccountModel _expiringCloudAccount;
    private LinkCloudAccountResponseModel _cloudResponse;
    private IServiceProvider _serviceProvider;
    private ICloudAccountDataAccessProvider _cloudAccountDataAccessProvider;
    private IDataAccessUtil _dataAccessUtil;
    /// <summary>
    /// Held while a tick runs, so a tick that comes before the previous one has finished is skipped.
    /// </summary>
    private readonly SemaphoreSlim _tickRunning = new SemaphoreSlim(1, 1);

    public TokenExpirationTracker(ILogger<TokenExpirationTracker> log, IServiceProvider serviceProvider)
    {
        _logger = log;
        _serviceProvider = serviceProvider;
        _expiringCloudAccount = new CloudAccountModel();
        _cloudResponse = new LinkCloudAccountResponseModel();
        // The scope is created once and kept, so every tick reuses the same data-access instances
        // for the service's whole lifetime.
        var scope = _serviceProvider.CreateScope();
        _cloudAccountDataAccessProvider = scope.ServiceProvider.GetRequiredService<ICloudAccountDataAccessProvider>();
        _dataAccessUtil = scope.ServiceProvider.GetRequiredService<IDataAccessUtil>();
    }

    public async Task StartAsync(CancellationToken cancellationToken)
    {
        _logger.LogInformation("Token expiration checking started.");

        // TimerStart only creates and starts the timer, so startup returns right away, and the
        // first check runs one minute later.
        await Task.Run(() => TimerStart());
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        _logger.LogInformation("Token expiration checking stopped.");
        // Stopping the timer prevents new ticks, but a tick already in progress is not waited for.
        _timer?.Stop();
        return Task.CompletedTask;
    }

    private Task TimerStart()
    {
        // Interval is 60,000 ms; with AutoReset each tick fires again regardless of whether the
        // previous async handler has finished, so the handler skips a tick while one still runs.
        _timer = new System.Timers.Timer(TimeSpan.FromMinutes(1).TotalMilliseconds);
        _timer.AutoReset = true;
        // The async lambda makes this an async void handler, so exceptions thrown during a refresh
        // are caught and logged here; the timer would not observe them.
        _timer.Elapsed += async (sender, e) =>
        {
            if (!_tickRunning.Wait(0))
            {
                return;
            }
            try
            {
                await HandleExpiringToken();
            }
            catch (Exception ex)
            {
                _logger.LogError("Token refresh failed: " + ex.Message);
            }
            finally
            {
                _tickRunning.Release();
            }
        };
        _timer.Start();
        return Task.CompletedTask;
    }

    private async Task HandleExpiringToken()
    {
        var expiringTokenList = CheckForExpiringToken();
        if (expiringTokenList.Count == 0)
        {
            return;
        }
        foreach (CloudAccountModel account in expiringTokenList)
        {
            _logger.LogInformation("Token with ID (" + account.id.ToString() + ") will expire soon.");
            // RefreshExpiringToken and UpdateCloudToken read the account from this field, so it
            // must be set before each call.
            _expiringCloudAccount = account;
            await RefreshExpiringToken();
        }
    }

    private async Task RefreshExpiringToken()
    {
        SupportedCloudProviderDetailsResponseModel? cloudCredential = _dataAccessUtil.GetCloudProviderDetail(_expiringCloudAccount.cloud_provider_id);
        if (cloudCredential != null)
        {
            // If the provider lacks a client id, secret, redirect URL or provider name, the
            // account is only logged and left unchanged, so the next tick finds it again.
            if (IsCloudCredentialValid(cloudCredential))
            {
                var updateStatus = await UpdateCloudToken(cloudCredential);

                // RanToCompletion means the database write succeeded. This includes the case where
                // the refresh failed and only the token was marked inactive.
                if (updateStatus == TaskStatus.RanToCompletion)
                {
                    _logger.LogInformation("Cloud token successfully updated.");
                }
                else
                {
                    _logger.LogInformation("Unable to update cloud token. Service returns " + updateStatus.ToString());
                }
            }
            else
            {
                _logger.LogInformation("Invalid cloud credentials. Unable to update.");
            }
        }
        else
        {
            _logger.LogInformation("Null cloud credentials. Unable to update.");
        }

    }

    private async Task<TaskStatus> UpdateCloudToken(SupportedCloudProviderDetailsResponseModel cloudCredential)
    {
        CloudAccountModel accountToUpdate = new CloudAccountModel();
        await RefreshAccessTokenPerCloud(cloudCredential);
        accountToUpdate = _expiringCloudAccount;
        // A non-empty encrypted token counts as a successful refresh. modified_on then takes the
        // response's DateModified, which is the time CheckForExpiringToken measures the 58 minutes
        // from.
        if (_cloudResponse != null && _cloudResponse.CloudAccount != null && !string.IsNullOrEmpty(_cloudResponse.CloudAccount.EncryptedToken))
        {
            accountToUpdate.token = _cloudResponse.CloudAccount.EncryptedToken;
            accountToUpdate.vector = _cloudResponse.CloudAccount.VectorValue;
            accountToUpdate.modified_on = _cloudResponse.CloudAccount.DateModified;
            _logger.LogInformation("Token refreshed. Updating with new token.");
        }
        else
        {
            // Clearing is_token_active removes the account from later expiry checks, so a failed
            // refresh is not retried every minute.
            accountToUpdate.is_token_active = false;
            accountToUpdate.modified_by = accountToUpdate.user_id;
            accountToUpdate.modified_on = DateTime.Now;
            _logger.LogInformation("Unable to refresh token. Reason: " + _cloudResponse?.Error.Message + ". Updating status only.");
        }

        // The update is awaited, so the status is its outcome; a failed update is logged and
        // reported as Faulted.
        var updateTask = Task.Run(() => _cloudAccountDataAccessProvider.UpdateCloudAccountRecord(accountToUpdate));
        try
        {
            await updateTask;
        }
        catch (Exception ex)
        {
            _logger.LogError("Updating the cloud account failed: " + ex.Message);
        }
        return updateTask.Status;
    }

    private List<CloudAccountModel> CheckForExpiringToken()
    {
        var expiringAccounts = new List<CloudAccountModel>();
        // The data layer already limits the list to active accounts; this keeps only those whose
        // token is still marked active.
        var cloudAccounts = _cloudAccountDataAccessProvider.GetCloudAccountRecords().ToList().FindAll(linkedAccount => linkedAccount.is_token_active);
        if (cloudAccounts.Count > 0)
        {
            foreach (CloudAccountModel account in cloudAccounts)
            {
                if (!string.IsNullOrEmpty(account.cloud_provider_id.ToString()))
                {
                    SupportedCloudProviderDetailsResponseModel? cloudCredential = _dataAccessUtil.GetCloudProviderDetail(account.cloud_provider_id);
                    if (cloudCredential != null)
                    {
                        switch (cloudCredential.Provider)
                        {
                            // Example: modified_on at 10:00 and now at 10:58 gives 58 minutes,
                            // which reaches the limit, so the account is included; at 10:57:30 the
                            // 57.5 minutes fall short.
                            case "GoogleDrive":
                                // Only the current GoogleDrive account is checked against the
                                // limit and added to the list.
                                if (DateTime.Now.Subtract(account.modified_on).TotalMinutes >= _googleTokenLimit)
                                {
                                    expiringAccounts.Add(account);
                                }
                                break;
                        }
                    }
                }
            }
        }
        return expiringAccounts;
    }

    private async Task RefreshAccessTokenPerCloud(SupportedCloudProviderDetailsResponseModel cloudCredential)
    {
        switch (cloudCredential.Provider)
        {
            case "GoogleDrive":
                // The stored token is decrypted with its vector, and only its refresh token is
                // sent, along with the account's email. An exception here ends the whole tick
                // through the timer handler, so the remaining accounts wait for the next tick.
                _cloudResponse = await new GoogleAuthenticator(cloudCredential, _serviceProvider, _logger).RefreshAccessToken(new Cryptography().DecryptToken(_expiringCloudAccount.token, _expiringCloudAccount.vector).RefreshToken, _expiringCloudAccount.email_address);
                break;
            default:
                // Other providers get a newly constructed response, and UpdateCloudToken takes its
                // no-token path unless that response already carries an encrypted token.
                _cloudResponse = new LinkCloudAccountResponseModel();
                break;
        }

    }

    private bool IsCloudCredentialValid(SupportedCloudProviderDetailsResponseModel cloudCredential)
    {
        // Returns true only when the client id, client secret, redirect URL and provider are all
        // non-empty.
        return !(string.IsNullOrEmpty(cloudCredential.ClientId) || string.IsNullOrEmpty(cloudCredential.ClientSecret) || string.IsNullOrEmpty(cloudCredential.RedirectUrl) || string.IsNullOrEmpty(cloudCredential.Provider));
    }

}
