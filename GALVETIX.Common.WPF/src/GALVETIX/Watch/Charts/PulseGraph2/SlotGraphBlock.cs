using System.Windows.Controls;

namespace GALVETIX.Watch.Charts.PulseGraph2
{
    /// <summary>
    /// The pulse graph of one slot of a repeater.
    /// </summary>
    public class SlotGraphBlock : Border
    {
        public SlotGraphBlock()
        {
            Graph = new PulseGraph();
            Child = Graph;
        }

        public PulseGraph Graph { get; }
    }
}
