/*
 * Exception with a fixed message naming the test-results file being read.
 */
using System;

internal sealed class FormattedException : ApplicationException
{
	public FormattedException(string fileName)
		: base(string.Format("Unexpected exception while getting the test results from results file {0}", fileName))
	{
	}
}
