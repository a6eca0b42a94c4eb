using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Xunit;

namespace Test_your_math
{
    // One class: the phone stand-in's statics are not for parallel use.
    public class AppTests
    {
        /// <summary>
        /// Each call makes a fresh App, which becomes Application.Current. Unlike the console host,
        /// it goes straight to MainPage without calling PhoneApplicationService.Launch.
        /// </summary>
        private static App Start()
        {
            App app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return app;
        }

        /// <summary>
        /// The cast fails with InvalidCastException if the tap leaves anything but a Page1 in the
        /// frame.
        /// </summary>
        private static Page1 Open(App app, int level)
        {
            Tap((FrameworkElement)app.RootFrame.Content, "button" + level);
            return (Page1)app.RootFrame.Content;
        }

        /// <summary>
        /// An unknown name gives null from FindName, so the call throws NullReferenceException and
        /// the test fails.
        /// </summary>
        private static void Tap(FrameworkElement page, string name)
        {
            ((Button)page.FindName(name)).OnClick();
        }

        private static string Text(FrameworkElement page, string name)
        {
            return ((TextBlock)page.FindName(name)).Text;
        }

        // Types the answer to the problem shown, plus offset, on the keypad.
        private static string Enter(Page1 page, int offset)
        {
            // The problem reads as "x op y" with single spaces. For "7 * 12" with offset 1, the
            // answer is 85, tapped as button8 and then button5. A 0 digit is button10.
            string[] problem = Text(page, "textBlock1").Split(' ');
            int x = int.Parse(problem[0]), y = int.Parse(problem[2]);
            string answer = ((problem[1] == "+" ? x + y : x * y) + offset).ToString();
            foreach (char digit in answer)
                Tap(page, digit == '0' ? "button10" : "button" + digit);
            return answer;
        }

        [Fact]
        public void StartShowsMainPageWithThreeLevels()
        {
            App app = Start();

            // The frame, not the page, is the root visual that the console host shows.
            Assert.Same(app.RootFrame, app.RootVisual);
            MainPage page = Assert.IsType<MainPage>(app.RootFrame.Content);
            for (int level = 1; level <= 3; level++)
                Assert.Equal("Level " + level, ((Button)page.FindName("button" + level)).Content);
        }

        [Fact]
        public void EachLevelAsksInItsRanges()
        {
            // Index level - 1 holds a level's lower bound and index level its exclusive upper
            // bound. For level 2, the largest sum operand must fall in 50..99 and the largest
            // product operand in 10..14.
            int[] sums = { 0, 50, 100, 500 }, products = { 0, 10, 15, 25 };
            App app = Start();
            for (int level = 1; level <= 3; level++)
            {
                int sum = 0, product = 0;
                // A lower bound holds only if some problem among a hundred fresh pages reaches it.
                // An operation never shown leaves its maximum at 0, which level 1 accepts and
                // levels 2 and 3 reject.
                for (int i = 0; i < 100; i++)
                {
                    Page1 page = Open(app, level);
                    // Each open starts a new quiz with 0 of 15 answered.
                    Assert.Equal("0/15", Text(page, "textBlock3"));
                    string[] problem = Text(page, "textBlock1").Split(' ');
                    int largest = Math.Max(int.Parse(problem[0]), int.Parse(problem[2]));
                    if (problem[1] == "+")
                        sum = Math.Max(sum, largest);
                    else
                        product = Math.Max(product, largest);
                    Assert.Contains(problem[1], new[] { "+", "*" });
                    // Going back returns to MainPage so that the next Open can tap a level button
                    // again.
                    app.RootFrame.GoBack();
                }

                // The largest operands lie under this level's bounds and reach past the level below's.
                Assert.InRange(sum, sums[level - 1], sums[level] - 1);
                Assert.InRange(product, products[level - 1], products[level] - 1);
            }
        }

        [Fact]
        public void KeypadAppendsUpToFiveDigits()
        {
            Page1 page = Open(Start(), 1);
            // Six digits are tapped, button10 giving the 0, and the sixth digit, 9, is dropped.
            foreach (string button in new[] { "button1", "button2", "button3", "button4", "button10", "button9" })
                Tap(page, button);
            Assert.Equal("12340", Text(page, "textBlock2"));
        }

        [Fact]
        public void DelRemovesLastDigit()
        {
            Page1 page = Open(Start(), 1);
            Tap(page, "button1");
            Tap(page, "button2");
            // button11 is Del.
            Tap(page, "button11");
            Assert.Equal("1", Text(page, "textBlock2"));

            // Del on an already empty entry leaves it empty and does not throw.
            Tap(page, "button11");
            Tap(page, "button11");
            Assert.Equal("", Text(page, "textBlock2"));
        }

        [Fact]
        public void OkTakesOnlyTheRightAnswer()
        {
            Page1 page = Open(Start(), 2);
            string problem = Text(page, "textBlock1");
            // OK on an empty entry, and then on a wrong answer, leaves the problem, the score and
            // the entry as they were.
            Tap(page, "button12");
            string wrong = Enter(page, 1);
            Tap(page, "button12");
            Assert.Equal(problem, Text(page, "textBlock1"));
            Assert.Equal("0/15", Text(page, "textBlock3"));
            Assert.Equal(wrong, Text(page, "textBlock2"));

            // Clears the wrong entry before the right answer is typed.
            while (Text(page, "textBlock2") != "")
                Tap(page, "button11");
            Enter(page, 0);
            // A right answer clears the entry, shows a problem of the same form and adds one to
            // the score.
            Tap(page, "button12");
            Assert.Equal("", Text(page, "textBlock2"));
            Assert.Matches(@"^\d+ [+*] \d+$", Text(page, "textBlock1"));
            Assert.Equal("1/15", Text(page, "textBlock3"));
        }

        [Fact]
        public void TimerCountsAndFifteenAnswersEndTheQuiz()
        {
            App app = Start();
            Page1 left = Open(app, 1);
            app.RootFrame.GoBack();
            // The page that was opened first and then left keeps an empty clock, while this open
            // page shows one second.
            Page1 page = Open(app, 3);
            // 1100 ms lets one whole second pass before ticks are raised.
            Thread.Sleep(1100);
            DispatcherTimer.RaiseDueTicks();
            Assert.Equal("Time: 1s", Text(page, "textBlock4"));
            Assert.Equal("", Text(left, "textBlock4"));

            // Fifteen right answers end the quiz. The problem clears, the entry shows the final
            // time at font size 40, and all twelve keypad buttons are disabled.
            for (int i = 0; i < 15; i++)
            {
                Enter(page, 0);
                Tap(page, "button12");
            }
            TextBlock entry = (TextBlock)page.FindName("textBlock2");
            Assert.Equal("", Text(page, "textBlock1"));
            Assert.Equal("Time: 1s", entry.Text);
            Assert.Equal(40, entry.FontSize);
            Assert.Equal("15/15", Text(page, "textBlock3"));
            for (int i = 1; i <= 12; i++)
                Assert.False(((Button)page.FindName("button" + i)).IsEnabled);

            // The clock stops with the quiz.
            Thread.Sleep(1100);
            // RaiseDueTicks ticks only timers that are still started, so unchanged text means the
            // page's timer was stopped.
            DispatcherTimer.RaiseDueTicks();
            Assert.Equal("Time: 1s", Text(page, "textBlock4"));
        }
    }
}
