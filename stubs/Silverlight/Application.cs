// Stand-in for the Silverlight runtime's application model (Application, its events, the
// deployment's dispatcher, the browser page's script window) and for the browser plug-in, whose
// part is Start, Show and Stop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Start raises Startup, then Loaded through the root visual's tree, then runs queued
    /// dispatcher actions in order until the queue is empty. Each step is guarded: an exception
    /// goes to UnhandledException and is rethrown unless marked Handled. Show prints each element's
    /// type name, Name and TextBlock text.
    /// </summary>
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(parts[0]);
            new XamlReader(assembly).Load(XElement.Load(assembly.GetManifestResourceStream(parts[1])), component);
        }

        public void Start()
        {
            Guard(() => Startup?.Invoke(this, new StartupEventArgs()));
            Guard(() => RootVisual?.RaiseLoaded());
            Queue<Action> queue = Deployment.Current.Dispatcher.Queue;
            while (queue.Count > 0)
            {
                Guard(queue.Dequeue());
            }
        }

        public string Show()
        {
            return RootVisual == null ? "" : Show(RootVisual, "");
        }

        public void Stop()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }

        void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
                UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }

        static string Show(FrameworkElement element, string indent)
        {
            string[] words = { element.GetType().Name, element.Name, (element as TextBlock)?.Text };
            return indent + string.Join(" ", words.Where(w => !string.IsNullOrEmpty(w))) + "\n"
                + string.Concat(element.Children.Select(child => Show(child, indent + "  ")));
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            // Queued actions run only when Start drains the queue; Silverlight's dispatcher runs
            // them on the UI thread by itself.
            Queue.Enqueue(action);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // The page's script engine is not rebuilt: a script is written to standard output, one line.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine(code);
            return null;
        }
    }
}
