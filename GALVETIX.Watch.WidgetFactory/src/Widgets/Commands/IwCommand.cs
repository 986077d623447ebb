/*
 * Contract for a command exposing its task, cancellation and preemption check.
 */
using System.Threading.Tasks;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Commands
{
    public interface IwCommand
    {
        bool IsPreempt(IwCommand cmd);
        void Cancel();
        Task Task { get; }
    }
}
