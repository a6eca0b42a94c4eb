using System;
using System.Windows.Controls;
using Xunit;

namespace Test_your_math
{
    // One class: the phone stand-in's statics are not for parallel use.
    public class AppTests
    {
        private static App Start()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return app;
        }

        [Fact]
        public void StartShowsMainPageWithThreeLevels()
        {
            App app = Start();

            Assert.Same(app.RootFrame, app.RootVisual);
            MainPage page = Assert.IsType<MainPage>(app.RootFrame.Content);
            for (int level = 1; level <= 3; level++)
                Assert.Equal("Level " + level, ((Button)page.FindName("button" + level)).Content);
        }
    }
}
