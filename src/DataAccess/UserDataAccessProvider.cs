/*
 * Gives user-table reads and writes over the shared PostgreSqlContext, with each write method
 * committing at once through its own SaveChanges call. Lookups mostly return the first match or
 * null, while list methods materialise results with ToList. Some queries filter to active users
 * and others deliberately include inactive ones.
 */
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess
{
    public class UserDataAccessProvider:IUserDataAccessProvider
    {
        private readonly PostgreSqlContext _context;
        public UserDataAccessProvider(PostgreSqlContext context)
        {
            _context = context;
        }
        /// <summary>
        /// The record is committed immediately, so a failure here surfaces as an exception from
        /// SaveChanges.
        /// </summary>
        public void AddUserRecord(UserModel user)
        {
            
            _context.users.Add(user);
            _context.SaveChanges();
        }
        public void UpdateUserRecord(UserModel user)
        {
            // Update marks every property modified, attaching the entity if the context was not
            // tracking it.
            _context.users.Update(user);
            _context.SaveChanges();
        }
        /// <summary>
        /// A missing id is a silent no-op: nothing is removed and SaveChanges is skipped.
        /// </summary>
        public void DeleteUserRecord(Guid id)
        {
            var user = _context.users.Where(user => user.id == id).FirstOrDefault();
            if (user != null)
            {
                _context.users.Remove(user);
                _context.SaveChanges();
            }
        }
        public UserModel GetUserSingleRecordById(Guid id)
        {
            // A query failure is passed on to the caller; only no match yields null.
            return _context.users.Where(user => user.id == id).FirstOrDefault();
        }
        public UserModel GetUserSingleRecordByEmailAddressUsername(string emailAddressUsername)
        {
            // Only the input is lowercased, so a stored "Bob" never matches input "Bob" (sent as
            // "bob"); inactive users are excluded.
            return _context.users.Where(user => (user.username.Equals(emailAddressUsername.ToLower()) || user.email_address.Equals(emailAddressUsername.ToLower())) && user.is_active).FirstOrDefault();
        }
        public List<UserModel> GetUserRecords()
        {
            // Most recently modified active users come first.
            return _context.users.Where(user => user.is_active).OrderByDescending(user => user.modified_on).ToList();
        }
        public List<UserModel> GetLockedUsersRecords()
        {
            // Any query failure yields null instead of an empty list, so callers must handle both.
            try
            {
                return _context.users.Where(user => user.is_active && user.is_lock).ToList();
            }
            catch
            {
                return null;
            }
        }
        public List<UserModel> GetUserRecordsWithSameUsername(string username)
        {
            // Exact match that includes inactive users, returning all duplicates rather than the
            // first.
            return _context.users.Where(user => user.username == username).ToList();
        }
        public List<UserModel> GetUserRecordsWithSameEmailAddress(string emailAddress)
        {
            return _context.users.Where(user => user.email_address == emailAddress).ToList();
        }
        /// <summary>
        /// Explicit interface implementation, callable only through IUserDataAccessProvider; it
        /// ignores is_active.
        /// </summary>
        UserModel IUserDataAccessProvider.GetUserByUsername(string username)
        {
            return _context.users.Where(user => user.username == username).FirstOrDefault();
        }

        UserModel IUserDataAccessProvider.GetUserByEmailAddress(string emailAddress)
        {
            return _context.users.Where(user => user.email_address == emailAddress).FirstOrDefault();
        }
        public UserModel GetUserSingleRecordByPasswordResetLink(string link)
        {
            // Returns the first user holding this reset link, whether active or not.
            return _context.users.Where(user => user.password_reset_link == link).FirstOrDefault();
        }
    }
}
