// What the phone SDK's XAML compiler generates from MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Test_your_math
{
    public partial class MainPage
    {
        internal Button button1;
        internal Button button2;
        internal Button button3;
        private bool contentLoaded;

        public void InitializeComponent()
        {
            if (contentLoaded)
                return;
            contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Test_your_math;component/MainPage.xaml", UriKind.Relative));
            button1 = (Button)FindName("button1");
            button2 = (Button)FindName("button2");
            button3 = (Button)FindName("button3");
        }
    }
}
