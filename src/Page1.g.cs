// What the phone SDK's XAML compiler generates from Page1.xaml.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Test_your_math
{
    public partial class Page1
    {
        internal TextBlock textBlock4;
        internal TextBlock textBlock3;
        internal TextBlock textBlock1;
        internal TextBlock textBlock2;
        internal Button button1;
        internal Button button2;
        internal Button button3;
        internal Button button4;
        internal Button button5;
        internal Button button6;
        internal Button button7;
        internal Button button8;
        internal Button button9;
        internal Button button10;
        internal Button button11;
        internal Button button12;
        private bool contentLoaded;

        public void InitializeComponent()
        {
            if (contentLoaded)
                return;
            contentLoaded = true;
            Application.LoadComponent(this, new Uri("/Test_your_math;component/Page1.xaml", UriKind.Relative));
            textBlock4 = (TextBlock)FindName("textBlock4");
            textBlock3 = (TextBlock)FindName("textBlock3");
            textBlock1 = (TextBlock)FindName("textBlock1");
            textBlock2 = (TextBlock)FindName("textBlock2");
            button1 = (Button)FindName("button1");
            button2 = (Button)FindName("button2");
            button3 = (Button)FindName("button3");
            button4 = (Button)FindName("button4");
            button5 = (Button)FindName("button5");
            button6 = (Button)FindName("button6");
            button7 = (Button)FindName("button7");
            button8 = (Button)FindName("button8");
            button9 = (Button)FindName("button9");
            button10 = (Button)FindName("button10");
            button11 = (Button)FindName("button11");
            button12 = (Button)FindName("button12");
        }
    }
}
