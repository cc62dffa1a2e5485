/*
 * Describes how one column of an import file maps onto a table column, with its data type and
 * sample values for preview.
 */
namespace SolbeDex.Cassandra.Views
{
    using System;
    using System.Collections.Generic;

    public class ImportFileViewField
    {
        private readonly string fileColumn;
        private readonly string dataType;
        private readonly string tableColumn;
        private readonly List<string> previewValues;

        /// <summary>
        /// Rejects a null argument with ArgumentNullException naming that parameter; empty strings
        /// and an empty list are accepted.
        /// </summary>
        public ImportFileViewField(string fileColumn, string dataType, string tableColumn, List<string> previewValues)
        {
            this.fileColumn = fileColumn ?? throw new ArgumentNullException(nameof(fileColumn));
            this.dataType = dataType ?? throw new ArgumentNullException(nameof(dataType));
            this.tableColumn = tableColumn ?? throw new ArgumentNullException(nameof(tableColumn));
            this.previewValues = previewValues ?? throw new ArgumentNullException(nameof(previewValues));
        }

        public string FileColumn
        {
            get
            {
                return fileColumn;
            }
        }

        public string DataType
        {
            get
            {
                return dataType;
            }
        }

        public string TableColumn
        {
            get
            {
                return tableColumn;
            }
        }

        /// <summary>
        /// Returns the same list the constructor received, so changes made through it are seen by
        /// every holder of that list.
        /// </summary>
        public List<string> PreviewValues
        {
            get
            {
                return previewValues;
            }
        }
    }
}
