/*
 * Attribute that holds one byte, set once by its constructor; it may appear once on a class,
 * struct, method, interface or delegate and is not inherited.
 */
using Cassandra;

using System;

[AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct
	 | AttributeTargets.Method | AttributeTargets.Interface
	 | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
[Tag]
internal sealed class ByteValueAttribute : Attribute
{
	#region Other Members
	public readonly byte Value;
	public ByteValueAttribute(byte value)
	{
		Value = value;
	}

	#endregion
}
