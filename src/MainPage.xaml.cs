/*
 * Runs the start page: each category button opens MsgDetail and hands over its Content as the
 * title and its Name as the XML element name through two static properties. The application bar
 * offers exit after an OK/Cancel confirmation, and an about box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework;

namespace MsgSummary
{
    public partial class MainPage : PhoneApplicationPage
    {
        //传递MsgName和titles给msgdetail类
        public static string MsgName { get; set; }
        /// <summary>
        /// Static, so the values outlive this page instance and MsgDetail reads them directly when
        /// it loads.
        /// </summary>
        public static string MsgTitle { get; set; }

        // 构造函数
        public MainPage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Empty hover handlers, present only so the XAML event hookups resolve.
        /// </summary>
        private void btn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }
        private void btn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }
        //解决 跳转导航()传参MsgTitle=按钮的Content值 和 MsgName=按钮的Name值
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // Navigate only queues the navigation, so the two properties set just after it are in
            // place before MsgDetail's Loaded handler reads them.
            NavigationService.Navigate(new Uri("/MsgDetail.xaml", UriKind.Relative));
            MsgTitle = (sender as Button).Content.ToString();
            // A button's Name must match an element name in MsgClass.xml for MsgDetail to find any
            // messages.
            MsgName = (sender as Button).Name;
        }


        //嵌入退出程序
        private void exit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要退出程序吗？", "退出提示", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Exit on a new XNA Game instance ends the application.
                new Game().Exit();
            }
        }
        //嵌入关于
        private void about_Click(object sender, EventArgs e)
        {
            MessageBox.Show("作者：DrariFen：1.0", "关于", MessageBoxButton.OK);
        }
    }
}
