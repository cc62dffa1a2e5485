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
    // 27 and 2 are sizing hints: literal characters and inserted values.
    DefaultInterpolatedStringHandler interpolatedStringHandler = new DefaultInterpolatedStringHandler(27, 2);
    interpolatedStringHandler.AppendLiteral("æ≈£ŝœyœøæqœ:\r\r - »hɨϨ: ");
    // The value is cut to 30 characters so a long value can't swamp the message.
    interpolatedStringHandler.AppendFormatted(TextUtil.TruncateText(thisObj.ToString(), 30));
    interpolatedStringHandler.AppendLiteral("\r - ≈Ŝœœhŝ’: ");
    interpolatedStringHandler.AppendFormatted(CqlTypeMapper.ToTypeName(type));
    interpolatedStringHandler.AppendLiteral(" (Ŝœs’æø)\r");
    return interpolatedStringHandler.ToStringAndClear();
  }
}
