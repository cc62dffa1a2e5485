/*
 * An exception whose message is either passed in directly or built from an object's text and a
 * CqlType's name. The object's text first goes through TextUtil.TruncateText with a limit of 30.
 */
using System;
using System.Runtime.CompilerServices;

#nullable disable

public sealed class InvalidValueException : Exception
{
  internal InvalidValueException(string message)
    : base(message)
  {
  }

  internal InvalidValueException(object thisObj, CqlType type)
    : this(Select(thisObj, type))
  {
  }

  private static string Select(object thisObj, CqlType type)
  {
    return $"æ≈£ŝœyœøæqœ:\r\r - »hɨϨ: {TextUtil.TruncateText(thisObj.ToString(), 30)}\r - ≈Ŝœœhŝ’: {CqlTypeMapper.ToTypeName(type)} (Ŝœs’æø)\r";
  }
}
