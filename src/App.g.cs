// The half of App.xaml that the Silverlight markup compiler generates.
using System;
using System.Windows;

namespace MsgSummary
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MsgSummary;component/App.xaml", UriKind.Relative));
        }
    }
}
