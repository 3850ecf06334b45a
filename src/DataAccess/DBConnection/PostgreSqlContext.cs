/*
 * Maps the app's models onto PostgreSQL tables through Entity Framework Core with Npgsql, exposing
 * one DbSet per table under its snake_case table name. Construction sets two process-wide Npgsql
 * compatibility switches, and SaveChanges forces change detection before every commit.
 */
using Microsoft.EntityFrameworkCore;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess.DBConnection
{
    public class PostgreSqlContext : DbContext
    {
        public PostgreSqlContext(DbContextOptions<PostgreSqlContext> options)
            : base(options)
        {
            // AppContext switches affect the whole process and are set again on every context
            // construction; legacy timestamp behaviour keeps DateTime mapped without UTC-kind
            // enforcement.
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
            // Keeps DateTime.MinValue and MaxValue from being converted to PostgreSQL infinity
            // values.
            AppContext.SetSwitch("Npgsql.DisableDateTimeInfinityConversions", true);
        }
        public DbSet<CloudAccountModel> cloud_accounts { get; set; }
        public DbSet<UserModel> users { get; set; }
        public DbSet<SetupPropertyModel> setup_property { get; set; }
        public DbSet<AuthenticationServerModel> authentication_server {get; set; }
        public DbSet<CloudServiceProviderModel> cloud_service_providers { get; set; }
        public DbSet<GoogleItem> google_items { get; set; }
        public DbSet<SystemInformationModel> system_information { get; set; }
        public DbSet<UploadStatusModel> upload_status { get; set; }

        public DbSet<ProxyServerModel> proxy_server { get; set; }
        public DbSet<EmailConfigurationModel> email_configuration { get; set; }
        public DbSet<ManuallyAddedDeviceModel> devices { get; set; }
        /// <summary>
        /// Detects changes explicitly so edits are saved even if automatic detection is turned off;
        /// SaveChangesAsync is not overridden.
        /// </summary>
        public override int SaveChanges()
        {
            ChangeTracker.DetectChanges();
            return base.SaveChanges();
        }
    }
}
