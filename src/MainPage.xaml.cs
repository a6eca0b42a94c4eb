using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Test_your_math
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Konstruktor
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler is shared by the three level buttons. The "lev" query value is read by
        /// Page1.OnNavigatedTo, and the values "1" and "2" must match the comparisons in
        /// Page1.nextProblem().
        /// </summary>
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            string button = (sender as Button).Name;

            if (button == "button1")
            {
                NavigationService.Navigate(new Uri("/Page1.xaml?lev=1", UriKind.Relative));
            }

            if (button == "button2")
            {
                NavigationService.Navigate(new Uri("/Page1.xaml?lev=2", UriKind.Relative));
            }

            if (button == "button3")
            {
                NavigationService.Navigate(new Uri("/Page1.xaml?lev=3", UriKind.Relative));
            }
        }
    }
}
