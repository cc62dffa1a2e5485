/*
 * Handler signature receiving the exception thrown by the progress action.
 */
using System;

namespace ALRATO.MVP.ProcessModel.Model
{
    public delegate void ProgressModelErrorDelegate(Exception e);
}
