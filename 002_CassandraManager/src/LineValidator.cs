/*
 * Starts a load for a Token under a CancellationToken and returns a NamedFlag.
 */
using System.Threading;

internal interface LineValidator
{
	NamedFlag LoadAsync(Token token, CancellationToken cancellationToken);
}
