// Stand-in for Silverlight's System.Windows.Deployment and System.Windows.Threading.Dispatcher (Silverlight runtime's
// System.Windows.dll): Deployment.Current.Dispatcher runs the actions queued with BeginInvoke one after another, in
// order, on a thread of its own, as Silverlight's UI thread does.
namespace System.Windows
{
    using System.Windows.Threading;

    public sealed class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Threading;

    public sealed class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        internal Dispatcher()
        {
            new Thread(Run) { IsBackground = true, Name = "UI" }.Start();
        }

        public void BeginInvoke(Action action) => queue.Add(action);

        private void Run()
        {
            foreach (var action in queue.GetConsumingEnumerable())
            {
                // An exception on Silverlight's UI thread goes to Application.UnhandledException, which the
                // client's App marks handled (it only reports it to the page); the thread goes on.
                try { action(); }
                catch (Exception ex) { Trace.WriteLine(ex); }
            }
        }
    }
}
