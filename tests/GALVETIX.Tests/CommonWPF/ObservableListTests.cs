/*
 * Checks that Refresh on an ObservableList raises a Reset collection change after the Add's event
 * and leaves the items and their order unchanged.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using GALVETIX.Common.WPF.ViewModel;
using Xunit;

namespace GALVETIX.Tests.CommonWPF
{
    public class ObservableListTests
    {
        [Fact]
        public void Refresh_TellsTheViewsToReadAllItemsAgain()
        {
            var list = new ObservableList<string> { "a" };
            var actions = new List<NotifyCollectionChangedAction>();
            // "a" is added by the initializer before this handler is attached, so only the Add of
            // "b" and the Reset are recorded.
            list.CollectionChanged += (s, e) => actions.Add(e.Action);

            list.Add("b");
            list.Refresh();

            Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Reset }, actions.ToArray());
            Assert.Equal(new[] { "a", "b" }, list);
        }
    }
}
