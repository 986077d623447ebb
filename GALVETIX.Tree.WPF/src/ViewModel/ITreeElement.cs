/*
 * Contract for the elements held in tree nodes: XML serializable, with a display name, a search
 * match test and a list of actions.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.WPF.ViewModel
{
    public interface ITreeElement : ISerializeXml
    {
        string Name { get; }

        bool SearchTest(string searh);
        ObservableList<ActionInfo> Actions { get; }
    }
}
