using Cassandra;

using System;

/// <summary>
/// Name consisting of two parts.
/// </summary>
internal sealed class QualifiedName
{
	private string first;
	private string second;
	#region Constructors and Destructors

	/// <summary>
	/// Name consisting of two parts.
	/// </summary>
	/// <param name="first"> The first part. </param>
	/// <param name="second"> The second part. </param>
	internal QualifiedName(string first, string second)
	{
		// Both parts must be non-null; empty strings are allowed.
		if (first == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324716133));
		}

		if (second == null)
		{
			throw new ArgumentNullException (EmbeddedStringTable.GetString(1324716142));
		}

		SetSecond (second);
		SetFirst (first);
	}

	#endregion

	#region Internal Methods

	/// <summary>
	/// The first part.
	/// </summary>
	internal string First() => first;


	private void SetFirst(string value) => first = value;

	/// <summary>
	/// The second part.
	/// </summary>
	internal string Second() => second;


	private void SetSecond(string value) => second = value;
	#endregion
}
