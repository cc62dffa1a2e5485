/*
 * A sealed exception type with the usual message and inner-error constructors, plus the
 * constructor that runtime deserialization calls.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
internal sealed class OptionValueException : Exception
{
    public OptionValueException () { }
    public OptionValueException ( string message ) : base ( message ) { }
    public OptionValueException ( string message , Exception error ) : base ( message , error ) { }
    /// <summary>
    /// Private suffices because nothing can subclass a sealed type, and deserialization finds this
    /// constructor by reflection.
    /// </summary>
    private OptionValueException ( SerializationInfo info , StreamingContext context ) : base ( info , context ) { }
}
