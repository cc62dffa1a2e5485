/// <summary>
/// Open and Close pair, a boolean FillRow into an object list, a row count, and column metadata.
/// </summary>
internal interface IScriptHost {
	void Open();
	void Close();

	bool FillRow(System.Collections.Generic.List<object> p0);

	int CountRows();

	string[] ColumnNames();

	CqlType[] Columns();
	string TableName();

	void TableName(string p0);
}
