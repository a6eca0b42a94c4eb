/*
 * Runs a timed arithmetic drill: each problem is a random sum or product, with operand ranges set
 * by the level taken from the navigation query, and the player types the answer on an on-screen
 * keypad. Digit buttons append to textBlock2, button11 deletes the last character and button12
 * calls check(), which moves to nextProblem() only when the typed number equals the result. A
 * DispatcherTimer created in the constructor updates the elapsed-seconds text on each tick. When
 * the fifteenth correct answer arrives, nextProblem() disables all twelve keypad buttons, stops
 * the timer and shows the final time in place of the answer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Threading;
using Microsoft.Devices;

namespace Test_your_math
{
    public partial class Page1 : PhoneApplicationPage
    {
        /// <summary>
        /// x and y are the operands of the current problem, and znak holds its operator, either "+"
        /// or "*". check() reads all three, so they must stay unchanged until the next call to
        /// nextProblem().
        /// </summary>
        private int x;
        private int y;
        private string znak;
        /// <summary>
        /// This counts how many times nextProblem() has run. The call from Loaded is the first, and each
        /// correct answer adds one.
        /// </summary>
        private int ilosc;
        /// <summary>
        /// A single Random serves every problem, so all operands come from one sequence created
        /// with the page.
        /// </summary>
        private Random rand = new Random();
        private VibrateController vc = VibrateController.Default;
        /// <summary>
        /// TryGetValue in OnNavigatedTo always assigns this field, replacing the initial value with
        /// the query value or null.
        /// </summary>
        private string level = "LLLLLL";
        /// <summary>
        /// Whole seconds elapsed, raised only by timer_Tick and never reset on this page instance.
        /// </summary>
        private int time;
        private DispatcherTimer timer;

        public Page1()
        {
            InitializeComponent();
            setTimer();
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            // An absent or unrecognised level, including null, falls through to the last branch in
            // nextProblem(). That branch uses the widest ranges.
            NavigationContext.QueryString.TryGetValue("lev", out level);   
            } 

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            // Only Back navigation stops the timer; any other navigation away leaves it running,
            // so the time can keep growing.
            if (e.NavigationMode == System.Windows.Navigation.NavigationMode.Back)
                timer.Stop();
        }

        private void nextProblem()
        {
            // Clearing the input first means each problem starts empty, which check() treats as
            // nothing to test.
            textBlock2.Text = "";             
            // A 100 ms vibration marks every new problem, including the first one from Loaded and
            // the final call that ends the quiz.
            vc.Start(TimeSpan.FromMilliseconds(100));

            // Next(n) returns 0 to n-1, so level 1 adds two values in 0–49 or multiplies two in
            // 0–9; zero can appear in both.
            if (level == "1")
            {
                switch (rand.Next(2))
                {
                    case 0:
                        {   znak = "+";
                            x = rand.Next(50);
                            y = rand.Next(50);
                            break;
                        }
                    case 1:
                        {
                            znak = "*";
                            x = rand.Next(10);
                            y = rand.Next(10);
                            break;
                        }
                }
            }            

            else if (level == "2")
            {
                // Level 2 widens the ranges to 0–99 for sums and 0–14 for products.
                switch (rand.Next(2))
                {
                    case 0:
                        {
                            znak = "+";
                            x = rand.Next(100);
                            y = rand.Next(100);
                            break;
                        }
                    case 1:
                        {
                            znak = "*";
                            x = rand.Next(15);
                            y = rand.Next(15);
                            break;
                        }
                }
            }

            else
            {
                // The largest answers here are 499 + 499 = 998 and 24 * 24 = 576, both well inside
                // the five-digit input limit in button6_Click.
                switch (rand.Next(2))
                {
                    case 0:
                        {
                            znak = "+";
                            x = rand.Next(500);
                            y = rand.Next(500);
                            break;
                        }

                    case 1:
                        {
                            znak = "*";
                            x = rand.Next(25);
                            y = rand.Next(25);
                            break;
                        }
                }
            }

            textBlock1.Text = x + " " + znak + " " + y;

            // The count shown is taken before the increment, so the first problem shows 0/15.
            textBlock3.Text = ilosc + "/15";

            ilosc++;

            // Trace: Loaded makes ilosc 1, each correct answer adds one, and the call after the
            // fifteenth correct answer shows 15/15 and makes ilosc 16, so this branch ends the
            // quiz right after that answer.
            if (ilosc == 16)
            {                
                // The problem just generated is hidden, and the answer field takes the elapsed
                // time text instead.
                textBlock1.Text = "";
                textBlock2.FontSize = 40;
                textBlock2.Text = textBlock4.Text;

                // Disabling every keypad button, delete and check included, stops further input;
                // check() would otherwise call int.Parse on the time text.
                button1.IsEnabled = false;
                button2.IsEnabled = false;
                button3.IsEnabled = false;
                button4.IsEnabled = false;
                button5.IsEnabled = false;
                button6.IsEnabled = false;
                button7.IsEnabled = false;
                button8.IsEnabled = false;
                button9.IsEnabled = false;
                button10.IsEnabled = false;
                button11.IsEnabled = false;
                button12.IsEnabled = false;            
                timer.Stop();
            }
        }

        /// <summary>
        /// Shared by the ten digit buttons; the button name picks the digit, with button10 entering
        /// 0.
        /// </summary>
        private void button6_Click(object sender, RoutedEventArgs e)
        {
            string button = (sender as Button).Name;

            // Input already longer than four characters is ignored, so at most five digits are
            // typed and int.Parse in check() stays within int range.
            if (textBlock2.Text.Length > 4)
                return;

            switch (button)
            {
                case "button1":
                    {
                        textBlock2.Text += "1";
                        break;
                    }

                case "button2":
                    {
                        textBlock2.Text += "2";
                        break;
                    }

                case "button3":
                    {
                        textBlock2.Text += "3";
                        break;
                    }

                case "button4":
                    {
                        textBlock2.Text += "4";
                        break;
                    }

                case "button5":
                    {
                        textBlock2.Text += "5";
                        break;
                    }

                case "button6":
                    {
                        textBlock2.Text += "6";
                        break;
                    }

                case "button7":
                    {
                        textBlock2.Text += "7";
                        break;
                    }

                case "button8":
                    {
                        textBlock2.Text += "8";
                        break;
                    }

                case "button9":
                    {
                        textBlock2.Text += "9";
                        break;
                    }

                case "button10":
                    {
                        textBlock2.Text += "0";
                        break;
                    }
            }
        }

        private void check()
        {
            // Empty input returns at once, since int.Parse would throw on an empty string.
            if (textBlock2.Text == "")
                return;

            // A wrong answer does nothing: the input stays for editing and no new problem appears.
            // Any operator other than "+" is treated as multiplication.
            if (znak == "+")
            {
                if (x + y == int.Parse(textBlock2.Text))
                    nextProblem();
            }

            else if (x * y == int.Parse(textBlock2.Text))
                nextProblem();
        }

        /// <summary>
        /// Shared by button11, which removes the last typed character when there is one, and
        /// button12, which submits the answer for checking.
        /// </summary>
        private void button12_Click(object sender, RoutedEventArgs e)
        {
            string button = (sender as Button).Name;

            switch(button)
            {
                case "button11":
                    {
                        if (textBlock2.Text.Length>0)
                            textBlock2.Text = textBlock2.Text.Remove(textBlock2.Text.Length - 1);
                        break;
                    }
                case "button12":
                    {
                        check();
                        break;
                    }               
            }            
        }

        /// <summary>
        /// The timer is started from the constructor, so the elapsed time counts from page
        /// creation, not from the first problem. Ticks are whole seconds. It stops when the quiz
        /// ends, or when Back leaves the page for good.
        /// </summary>
        private void setTimer()
        {
            timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(1000);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();     
        }

        /// <summary>
        /// textBlock4 is also the source of the final result copied in nextProblem(). Its "Time: Ns"
        /// format is therefore what the player sees at the end.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            time++;
            textBlock4.Text = "Time: " + time + "s";
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The first problem comes from this Loaded handler, which also makes ilosc 1 before
            // any answer is given.
            nextProblem();
        }
    }
}
