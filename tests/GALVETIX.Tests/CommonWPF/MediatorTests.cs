/*
 * Tests the Mediator's handler registration and its notify and ask calls, keyed by any object. The
 * keys are tuples, which compare by value, so a newly built tuple reaches handlers registered
 * under an equal one. A notification reaches only the handlers of its key whose parameter type
 * accepts the message, in the order they were registered. An ask collects only the answers of
 * handlers that return a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Common.WPF.Framework.Mediator;
using Xunit;

namespace GALVETIX.Tests.CommonWPF
{
    public class MediatorTests
    {
        [Fact]
        public void NotifyColleagues_ReachesTheHandlersOfTheKeyThatTakeTheMessage_UntilUnregistered()
        {
            var mediator = new Mediator();
            var key = Tuple.Create("container", "Selected");
            var received = new List<object>();
            Action<object> any = received.Add;
            Action<string> text = s => received.Add("text:" + s);
            Action<int> number = i => received.Add(i);
            mediator.RegisterHandler(key, any);
            mediator.RegisterHandler(key, text);
            mediator.RegisterHandler(key, number);
            // This handler is under a different key and must never be called.
            mediator.RegisterHandler<string>(Tuple.Create("other", "Selected"), s => received.Add("other"));

            mediator.NotifyColleagues(Tuple.Create("container", "Selected"), "a");
            mediator.UnregisterHandler(key, any);
            mediator.NotifyColleagues(key, "b");

            // "a" goes to the object and string handlers but not the int handler, and "b" comes
            // after any was unregistered.
            Assert.Equal(new object[] { "a", "text:a", "text:b" }, received.ToArray());
        }

        [Fact]
        public void AskColleagues_CollectsTheAnswersOfTheKey()
        {
            var mediator = new Mediator();
            mediator.RegisterHandler<string, bool>("CanEdit", s => s.Length > 1);
            mediator.RegisterHandler<string, bool>("CanEdit", s => true);
            mediator.RegisterHandler<string>("CanEdit", s => { });

            // "x" has length 1, so the first answer is false. The Action handler adds no answer,
            // and an unknown key gives an empty result.
            Assert.Equal(new[] { false, true }, mediator.AskColleagues<string, bool>("CanEdit", "x").ToArray());
            Assert.Empty(mediator.AskColleagues<string, bool>("Nothing", "x"));
        }
    }
}
