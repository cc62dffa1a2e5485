using System;

// The obfuscator's own helper types that Obfuscation.cs names: an enumerator pattern and the resolver's state flags.
internal interface IReleasable
{
	void Dispose();
}

internal interface IItemCursor
{
	bool MoveNext();

	object Current();

	void Reset();
}

internal interface ITypedItemCursor<T> : IReleasable, IItemCursor
{
	new T Current();
}

internal interface IItemSequenceBase
{
	IItemCursor GetEnumerator2();
}

internal interface IItemSequence<T> : IItemSequenceBase
{
	ITypedItemCursor<T> GetEnumerator();
}

[Flags]
internal enum ResolverFlags
{
	Initialized = 1
}
