/*
 * Contract for creating a fresh progress model to pair with a presenter.
 */
using ALRATO.MVP.ProcessModel.Model;

namespace ALRATO.MVP.ProcessModel;

public interface IProgressModelFactory
{
    IProgressModel CreateProgressModel();
}
