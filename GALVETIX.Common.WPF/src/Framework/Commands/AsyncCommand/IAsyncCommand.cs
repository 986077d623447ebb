using System.Threading.Tasks;
using System.Windows.Input;

namespace GALVETIX.Common.WPF.Framework.Commands.AsyncCommand
{
    /// <summary>
    /// Command whose execution can be awaited.
    /// </summary>
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);
    }
}
