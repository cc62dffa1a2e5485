/*
 * Converts between ObjectSection values and their names, which here equal the enum member names.
 * SectionToName throws for any value outside its seven cases. TryParseSection accepts only exact,
 * case-sensitive text, and chooses the candidate by length first, then by first letter for the two
 * seven-letter names. GetSectionNames maps every enum value through SectionToName, so adding an
 * enum member without a case here makes it throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class SectionNames
{
    public static string SectionToName(ObjectSection portion)
    {
        switch (portion)
        {
            case ObjectSection.Properties:
                return "Properties";
            case ObjectSection.Columns:
                return "Columns";
            case ObjectSection.Indexes:
                return "Indexes";
            case ObjectSection.Triggers:
                return "Triggers";
            case ObjectSection.Data:
                return "Data";
            case ObjectSection.CQL:
                return "CQL";
            case ObjectSection.UseRecent:
                return "UseRecent";

            default:
                // This also catches undefined values cast to the enum, for example
                // (ObjectSection)99.
                throw new ArgumentOutOfRangeException(nameof(portion), portion, null);
        }
    }

    /// <summary>
    /// Failing input, including null, sets portion to Properties and returns false. Callers must
    /// check the result before trusting portion.
    /// </summary>
    public static bool TryParseSection(string text, out ObjectSection portion)
    {
        if (text != null)
        {
            // The length picks a single candidate before the full comparison. For example, "Data"
            // has length 4 and is compared only with "Data".
            switch (text.Length)
            {
                case 7:
                    switch (text[0])
                    {
                        // Both seven-letter names are split by their first character.
                        case 'C':
                            if (text == "Columns")
                            {
                                portion = ObjectSection.Columns;
                                return true;
                            }
                            break;
                        case 'I':
                            if (text == "Indexes")
                            {
                                portion = ObjectSection.Indexes;
                                return true;
                            }
                            break;
                    }
                    break;
                case 10:
                    if (text == "Properties")
                    {
                        portion = ObjectSection.Properties;
                        return true;
                    }
                    break;
                case 8:
                    if (text == "Triggers")
                    {
                        portion = ObjectSection.Triggers;
                        return true;
                    }
                    break;
                case 4:
                    if (text == "Data")
                    {
                        portion = ObjectSection.Data;
                        return true;
                    }
                    break;
                case 3:
                    if (text == "CQL")
                    {
                        portion = ObjectSection.CQL;
                        return true;
                    }
                    break;
                case 9:
                    if (text == "UseRecent")
                    {
                        portion = ObjectSection.UseRecent;
                        return true;
                    }
                    break;
            }
        }

        // For example, "columns" fails: length 7 matches, but first letter 'c' matches neither
        // case, so control falls through to here.
        portion = ObjectSection.Properties;
        return false;
    }

    public static IReadOnlyList<string> GetSectionNames()
    {
        // A new list is built on each call, ordered as Enum.GetValues returns the values, which is
        // by underlying value.
        return Enum.GetValues(typeof(ObjectSection))
            .Cast<ObjectSection>()
            .Select(section => SectionToName(section))
            .ToList();
    }
}
