/*
 * Reads, updates and deletes rows of the authentication_server table through the injected
 * PostgreSqlContext, and saves each write at once with SaveChanges.
 */
using Microsoft.EntityFrameworkCore;
using CloudConnectAgentApp.DataAccess.DBConnection;
using CloudConnectAgentApp.Models;

namespace CloudConnectAgentApp.DataAccess;

public class AuthenticationServerDataAccessProvider : IAuthenticationServerDataAccessProvider
{
	private readonly PostgreSqlContext _context;

	public AuthenticationServerDataAccessProvider(PostgreSqlContext context)
	{
		_context = context;
	}

	public AuthenticationServerModel GetAuthenticationServerByID(Guid id)
	{
		return _context.authentication_server.FirstOrDefault(t => t.id == id);
	}

	/// <summary>
	/// There is no filter or ordering, so this returns whichever row the query yields first, or
	/// null when the table is empty.
	/// </summary>
	public AuthenticationServerModel GetAuthenticationServer()
	{
		return _context.authentication_server.FirstOrDefault();
	}

	public void UpdateAuthenticationServer(AuthenticationServerModel authenticationServer)
	{
		_context.authentication_server.Update(authenticationServer);
		_context.SaveChanges();
	}

	/// <summary>
	/// An unknown id does nothing: nothing is removed and SaveChanges is skipped.
	/// </summary>
	public void DeleteAuthenticationServer(Guid id)
	{
		var authenticationServerExisting = _context.authentication_server.FirstOrDefault(t => t.id == id);

		if (authenticationServerExisting != null)
		{
			_context.authentication_server.Remove(authenticationServerExisting);
			_context.SaveChanges();
		}
	}
}
