// The half of MainPage.xaml that the Silverlight markup compiler generates.
using System;
using System.Windows;

namespace MsgSummary
{
    public partial class MainPage
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MsgSummary;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
