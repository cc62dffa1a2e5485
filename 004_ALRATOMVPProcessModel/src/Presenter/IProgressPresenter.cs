/*
 * Presenter contract exposing the progress model it drives.
 */
using ALRATO.MVP.ProcessModel.Model;

namespace ALRATO.MVP.ProcessModel.Presenter;

public interface IProgressPresenter
{
    IProgressModel Model { get; }
}
