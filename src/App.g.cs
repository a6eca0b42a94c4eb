// What the phone SDK's XAML compiler generates from App.xaml.
using System;
using System.Windows;

namespace Test_your_math
{
    public partial class App
    {
        private bool contentLoaded;

        public void InitializeComponent()
        {
            if (contentLoaded)
                return;
            contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Test_your_math;component/App.xaml", UriKind.Relative));
        }
    }
}
