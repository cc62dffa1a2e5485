/*
 * Handler that shows the view; Start awaits its task before completing.
 */
using System.Threading.Tasks;

namespace ALRATO.MVP.ProcessModel.Model
{
    public delegate Task ProgressModelShowViewDelegate();
}
