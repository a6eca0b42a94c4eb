// Stand-in for the phone itself: it starts the app, shows its screen on the console and
// takes each typed line as a tap, "back" as the Back key and "quit" to close the app.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Phone.Shell;
using Test_your_math;

namespace Microsoft.Phone
{
    internal static class Program
    {
        private static int Main()
        {
            App app = new App();
            PhoneApplicationService.Current.Launch();
            string page = (string)Application.View(typeof(App).Assembly, "WMAppManifest.xml")
                .Descendants("DefaultTask").First().Attribute("NavigationPage");
            app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
            Show();

            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                try
                {
                    // Ticks arrive only here, before the tap, with all of those due since the last
                    // typed line at once. On the phone each tick comes as its interval passes.
                    DispatcherTimer.RaiseDueTicks();
                    if (line == "back" && !app.RootFrame.CanGoBack)
                        break;
                    if (line == "back")
                        app.RootFrame.GoBack();
                    else
                        Tap((FrameworkElement)app.RootFrame.Content, line);
                }
                catch (Exception exception)
                {
                    if (!app.Handle(exception))
                    {
                        Console.WriteLine(exception);
                        return 1;
                    }
                }
                Show();
            }

            PhoneApplicationService.Current.Close();
            return 0;
        }

        private static void Tap(FrameworkElement page, string line)
        {
            Button button = page.Tree().OfType<Button>()
                .FirstOrDefault(b => b.IsEnabled && (b.Name == line || line.Equals(b.Content)));
            if (button == null)
                Console.WriteLine("No enabled button \"" + line + "\" here.");
            else
                button.OnClick();
        }

        // Each TextBlock's Text on a line; buttons side by side, a disabled one without brackets.
        private static void Show()
        {
            Console.WriteLine("--");
            FrameworkElement root = Application.Current.RootVisual as FrameworkElement;
            if (root == null)
                return;

            string buttons = "";
            foreach (FrameworkElement element in root.Tree())
            {
                Button button = element as Button;
                if (button != null)
                {
                    buttons += button.IsEnabled ? "[" + button.Content + "] " : button.Content + " ";
                    continue;
                }
                if (buttons != "")
                    Console.WriteLine(buttons.TrimEnd());
                buttons = "";
                if (element is TextBlock)
                    Console.WriteLine((element as TextBlock).Text);
            }
            if (buttons != "")
                Console.WriteLine(buttons.TrimEnd());
        }
    }
}
