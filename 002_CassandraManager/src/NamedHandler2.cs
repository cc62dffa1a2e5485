using System;

/// <summary>
/// A named wrapper of a handle.
/// </summary>
internal sealed class NamedHandler2
{
	#region Fields

	private string _name;
	private ContextHandle _handler;

	#endregion

	#region Constructors

	/// <summary>
	/// Creates a new instance of the named wrapper.
	/// </summary>
	/// <param name="name">Name of the wrapper.</param>
	/// <param name="handler">Wrapped handle.</param>
	/// <exception cref="ArgumentNullException"/>
	/// <exception cref="ArgumentException"/>
	internal NamedHandler2(string name, ContextHandle handler)
	{
		// A null name throws ArgumentNullException and an empty name throws ArgumentException. The
		// handle itself may be null.
		if (name == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324722364));
		}
		if (name == string.Empty)
		{
			throw new ArgumentException(EmbeddedStringTable.GetString(1324722345), EmbeddedStringTable.GetString(1324722313));
		}

		SetName(name);
		SetHandler(handler);
	}

	#endregion

	#region Methods

	/// <summary>
	/// Returns the name.
	/// </summary>
	internal string GetName()
	{
		return _name;
	}

	/// <summary>
	/// Sets the name.
	/// </summary>
	/// <param name="value">Value of name to setting.</param>
	private void SetName(string value)
	{
		_name = value;
	}

	/// <summary>
	/// Returns the wrapped handle.
	/// </summary>
	internal ContextHandle GetHandler()
	{
		return _handler;
	}

	/// <summary>
	/// Sets the wrapped handle.
	/// </summary>
	/// <param name="value">Handle to setting.</param>
	internal void SetHandler(ContextHandle value)
	{
		_handler = value;
	}

	#endregion
}
