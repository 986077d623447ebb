/*
 * Extension methods over tree nodes that hold IData. They find the first item of a type in a
 * node's branch, pick an item by exact runtime type, run visitors on a node's data, read state
 * through a StateVisitor, and set connection status together with the matching view state. GetKey
 * passes one ChannelKeyVisitor to a node and then to each of its ancestors, so a
 * PartialMototrboKey can be gathered from the whole path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
namespace GALVETIX.Watch.Objects.Rest.Data
{
    public static partial class Extension
    {
        public static T GetAncestor<T>(this INode<T> node) where T : IData
        {
            return node.GetAncestor<T, T>();
        }

        /// <summary>
        /// Takes the first item in the node's branch that is a T, including subclasses of T, or
        /// default(T) when there is none.
        /// </summary>
        public static T GetAncestor<T, TObj>(this INode<TObj> node) 
            where T : IData
            where TObj : IData
        {
            return node.GetBranch().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Matches the exact runtime type only, so an item whose type derives from T is skipped;
        /// with no match the result is a null cast to T.
        /// </summary>
        public static T Get<T>(this IEnumerable<IData> parents) where T : IData
        {
            return (T)parents.FirstOrDefault(x => x.GetType() == typeof(T));
        }

        /// <summary>
        /// The visitor factory is handed on unchanged to the data's own Accept.
        /// </summary>
        public static void Accept<T>(this INode<T> node, Func<IDataVisitor> f) where T : IData
        {
            node.Data.Accept(f);
        }

        public static StateInfo GetState<T>(this INode<T> node) where T: IData
        {
            return node.Data.GetState();
        }

        public static StateInfo GetState<T>(this T dataObj) where T : IData
        {
            // A new StateVisitor is created for each call, so calls share no visitor state.
            var visitor = new StateVisitor();
            return visitor.Run(dataObj);
        }

        public static void TrySetStatus(
            this IData obj,
            ConnectionStatus status,
            string message = null)
        {
            // Objects without state are silently ignored.
            var withState = obj as IDataWithState;
            if (withState == null)
            {
                return;
            }

            withState.State.ClientStatus = status;
            // ViewStates is cleared first, so afterwards it holds exactly one view state for a
            // status handled below and none for any other status.
            withState.ViewStates.Clear();
            ViewState? viewState = null;
            switch (status)
            {
                case ConnectionStatus.Disconnected:
                    viewState = ViewState.Disconnected;
                    break;
                // Disconnecting is shown with the same view state as Connecting.
                case ConnectionStatus.Disconnecting:
                case ConnectionStatus.Connecting:
                    viewState = ViewState.Connecting;
                    break;
                case ConnectionStatus.Connected:
                    viewState = ViewState.Connected;
                    break;
                case ConnectionStatus.NotOnServer:
                    viewState = ViewState.NotOnServer;
                    break;
            }
            if (viewState.HasValue)
            {
                withState.ViewStates.Add(viewState.Value);
            }
            // A null message keeps the message that was already stored.
            if (message != null)
            {
                withState.State.Message = message;
            }
        }

        #region Get key
        public static PartialMototrboKey GetKey(this INode<IData> node)
        {
            // The lambda receives the visitor itself, and every node from this one up to the root
            // accepts that same instance, so each level can add its part of the key.
            var visitor = new ChannelKeyVisitor(x =>
            {
                foreach (var n in node.EnumNodeAndParents())
                {
                    n.Data.Accept(() => x);
                }
            });
            return visitor.Result;
        }

        public static PartialMototrboKey GetKey(this DtoNode<IData> node)
        {
            // Same walk over a DtoNode; EnumNodeAndParents follows Parent links, so those links
            // must already be set, for example by FormParents.
            var visitor = new ChannelKeyVisitor(x =>
            {
                foreach (var n in node.EnumNodeAndParents())
                {
                    n.Data.Accept(() => x);
                }
            });
            return visitor.Result;
        }

        #endregion

    }
}
