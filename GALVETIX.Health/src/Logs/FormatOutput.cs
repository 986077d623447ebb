using System.Text;

namespace GALVETIX.Health.Logs
{
    /// <summary>
    /// Reworks the text of an exception report before it is logged.
    /// </summary>
    public delegate StringBuilder FormatOutput(StringBuilder output);
}
