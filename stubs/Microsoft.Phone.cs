// Stand-in for Microsoft.Phone and XNA's Game on Windows Phone 7.1, with the phone's screen and touch on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone
{
    public static class Phone
    {
        private static readonly Queue<Action> later = new Queue<Action>();
        internal static bool Running;

        internal static void Later(Action action)
        {
            later.Enqueue(action);
        }

        // Launches the app on its start page, then shows the screen and taps the label read from each line.
        public static void Run(PhoneApplicationFrame frame, Uri start)
        {
            Running = true;
            PhoneApplicationService.Current.OnLaunching();
            frame.Navigate(start);
            string tap = "";
            while (Running && tap != null)
            {
                while (later.Count > 0)
                {
                    Handle(later.Dequeue());
                }
                Show();
                tap = Console.ReadLine();
                Handle(() => Buttons().FirstOrDefault(b => b.Label == tap).Click?.Invoke());
            }
            PhoneApplicationService.Current.OnClosing();
        }

        private static void Handle(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e) when (Application.Current.Handle(e))
            {
            }
        }

        private static IEnumerable<(string Label, Action Click)> Buttons()
        {
            FrameworkElement root = Application.Current.RootVisual;
            ApplicationBar bar = ((PhoneApplicationPage)((ContentControl)root).Content).ApplicationBar;
            return root.Tree().OfType<Button>().Select(b => (b.Content.ToString(), (Action)b.OnClick))
                .Concat((bar?.Buttons ?? new List<ApplicationBarIconButton>()).Select(b => (b.Text, (Action)b.OnClick)));
        }

        private static void Show()
        {
            Console.WriteLine("----");
            foreach (TextBlock text in Application.Current.RootVisual.Tree().OfType<TextBlock>())
            {
                Console.WriteLine(text.Text);
            }
            Console.WriteLine(string.Join(" ", Buttons().Select(b => "[" + b.Label + "]")));
        }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
        public ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool Navigate(Uri source)
        {
            Phone.Later(() => Load(source));
            return true;
        }

        private void Load(Uri source)
        {
            PhoneApplicationPage page;
            try
            {
                XElement xaml = Xaml.Open(Application.Current.GetType().Assembly, source);
                page = (PhoneApplicationPage)Activator.CreateInstance(Xaml.FindType((string)xaml.Attribute(Xaml.X + "Class")));
            }
            catch (Exception e)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Exception = e });
                return;
            }
            page.NavigationService = new NavigationService(this);
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.OnLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        /// <summary>
        /// Setting this has no effect here; on the phone, Disabled lets the app keep running under
        /// the lock screen.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        /// <summary>
        /// Activated and Deactivated are never raised here, whereas on the phone they fire when the
        /// app comes back from or goes to the background.
        /// </summary>
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void OnLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        internal void OnClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }

    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public event EventHandler Click;

        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class SmsComposeTask
    {
        public string Body { get; set; }

        public void Show()
        {
            // Only writes the body to the console; on the phone, Show opens the messaging app's
            // compose screen with the body filled in.
            Console.WriteLine("SMS: " + Body);
        }
    }
}

namespace Microsoft.Xna.Framework
{
    public class Game
    {
        public void Exit()
        {
            Microsoft.Phone.Phone.Running = false;
        }
    }
}
