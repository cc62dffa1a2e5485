using System;

namespace ALRATO.Utils {
/// <summary>
/// Represents an error in the conversion of data.
/// typical example: convert hex values
/// </summary>
public class DataConversionException : Exception {

/// <summary>
/// BytesUtil throws this for odd-length hex text and for invalid hex chars.
/// </summary>
public DataConversionException(string msg) : base(msg) { }
} //class DataConversionException
} // namespace
