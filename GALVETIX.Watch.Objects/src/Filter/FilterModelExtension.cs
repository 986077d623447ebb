/*
 * Wraps a BeginEndEdit session in an IDisposable. A using block around a structure-model edit then
 * ends the session, and sends its change notification, on disposal.
 */
using System;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;

namespace GALVETIX.Watch.Objects.Filter
{
    public static class FilterModelExtension
    {
        private static IDisposable Edit(this StructureModel filter, bool notifyOnUI, Action<Action> dispatchToUi)
        {
            var editor = new BeginEndEdit(dispatchToUi);
            editor.Begin(filter);
            return new UsingItem(editor, notifyOnUI);
        }

        private class UsingItem : IDisposable
        {
            private readonly BeginEndEdit m_editor;
            private readonly bool m_notifyOnUi;

            public UsingItem(BeginEndEdit editor, bool notifyOnUI)
            {
                m_editor = editor;
                m_notifyOnUi = notifyOnUI;
            }

            /// <summary>
            /// Ends the session with the stored UI flag. After a first Dispose completes, a second
            /// finds the session closed and does nothing.
            /// </summary>
            public void Dispose()
            {
                this.m_editor?.EndInside(this.m_notifyOnUi);
            }
        }
    }
}
