// The half of MsgDetail.xaml that the Silverlight markup compiler generates.
using System;
using System.Windows;
using System.Windows.Controls;

namespace MsgSummary
{
    public partial class MsgDetail
    {
        internal TextBlock PageTitle;
        internal ListBox listbox;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/MsgSummary;component/MsgDetail.xaml", UriKind.Relative));
            PageTitle = (TextBlock)FindName("PageTitle");
            listbox = (ListBox)FindName("listbox");
        }
    }
}
