/// <summary>
/// Descriptor source whose GetEnumerator returns a typed SequenceEnumerator over T0 values.
/// </summary>
internal interface ISequence<T0> : IDescriptorSource
{
	SequenceEnumerator<T0> GetEnumerator();
}
