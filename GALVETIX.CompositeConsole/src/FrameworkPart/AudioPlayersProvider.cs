/*
 * Offers one lazily created shared instance whose PushBubble accepts a bubble from any thread and
 * runs the private add step on the application's dispatcher thread, calling it directly when
 * already on that thread.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using GALVETIX.Controls.Bubbles;


namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class AudioPlayersProvider : DependencyObject
    {
        object m_managerLockObject = new object();

        static AudioPlayersProvider s_instance;

        public void PushBubble(IBubble bubble)
        {
            if (Thread.CurrentThread != Application.Current.Dispatcher.Thread)
            {
                // Invoke blocks the calling thread until the dispatcher has run the add step.
                Application.Current.Dispatcher.Invoke(() => addBubble(bubble));
                return;
            }

            addBubble(bubble);
        }

        private void addBubble(IBubble bubble) { }

        public static AudioPlayersProvider Instance => s_instance ?? (s_instance = new AudioPlayersProvider());
    }
}
