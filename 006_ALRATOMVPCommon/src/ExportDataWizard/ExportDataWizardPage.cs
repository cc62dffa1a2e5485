/*
 * Declares seven wizard page identifiers in order: export type, one settings page per format, then
 * fields and finish.
 */
namespace ALRATO.MVPCommon.ExportDataWizard
{

  public enum ExportDataWizardPage
  {
    ExportType,
    JsonSettning,
    XmlSettings,
    CsvSettings,
    XlsxSettings,
    Fields,
    Finish
  }
}
