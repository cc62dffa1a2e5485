/*
 * Supplies named value descriptors as a plain enumerable sequence.
 */
using System.Collections.Generic;

internal interface IBlockProvider {
	IEnumerable<NamedValueDescriptor> GetDescriptors();
}
