// Stand-in: the licence store's public key is the maker's and not in this tree; every licence is refused.
using System.Collections.Generic;

/// <summary>
/// Without the public key no signature can be verified: Parse falls back to the stored licence.
/// </summary>
internal sealed class NameSequence : LicenseStore
{
	protected override string PublicKeyXml()
	{
		throw new ValidationException();
	}

	protected override IEnumerable<string> OrganisationsBlackList()
	{
		return new string[0];
	}
}
