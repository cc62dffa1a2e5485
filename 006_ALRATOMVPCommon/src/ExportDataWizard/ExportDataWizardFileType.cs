/*
 * Declares four export formats (JSON, XML, CSV and XLSX), which take values 0 to 3 in declaration
 * order.
 */
namespace ALRATO.MVPCommon.ExportDataWizard
{
  public enum ExportDataWizardFileType
  {
    Json,
    Xml,
    Csv,
    Xlsx
  }
}
