/*
 * Exception with messages built around EmbeddedStringTable strings: the two-argument constructor
 * prefixes one table string to the title, a tab and the detail, and CreateFormatted wraps the
 * detail and the argument between two other table strings before calling it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using ExcelDataReader;
using ExcelPackage = OfficeOpenXml.ExcelPackage;
using ExcelWorksheet = OfficeOpenXml.ExcelWorksheet;

public sealed class ConfigurationException2 : Exception
{
    public static ConfigurationException2 CreateFormatted(string title, string detail, FormatArgument argument)
    {
        return new ConfigurationException2(title, $"{EmbeddedStringTable.GetString(1324673351)}{detail} {argument}{EmbeddedStringTable.GetString(1324673714)}");
    }
    public ConfigurationException2(string message) : base(message)
    {
    }
    public ConfigurationException2(string title, string detail) : base(EmbeddedStringTable.GetString(1324719093) + title + "\t" + detail)
    {
    }
}
