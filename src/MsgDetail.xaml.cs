/*
 * Shows the messages of the category picked on MainPage one at a time, keeping a 1-based position
 * in num. On load it sets the page title from MainPage.MsgTitle and shows position 1; next and
 * previous move num within 1..getCount() and query again, and send opens the SMS composer with the
 * shown text. Each query reloads MsgClass.xml from the app package.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Tasks;

namespace MsgSummary
{
    public partial class MsgDetail : PhoneApplicationPage
    {
        /// <summary>
        /// Starts at 1, matching the first id the XML lookup expects; the previous button keeps it
        /// from going below 1.
        /// </summary>
        private int num = 1;

        public MsgDetail()
        {
            InitializeComponent();

        }


        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            this.PageTitle.Text = MainPage.MsgTitle;

            // Uses the field's current value, so returning to this page instance shows the last
            // viewed message.
            getMsg(num);
        }

        //linq读取xml文本专用方法
        public void getMsg(int num)
        {
            // Matches elements whose name equals MainPage.MsgName and, for each, reads only the
            // first msg child; an element is shown when that child's id attribute equals num, e.g.
            // num 2 selects the element whose first msg has id="2".
            XDocument xmlDoc = XDocument.Load("MsgClass.xml");
            var query = from element in xmlDoc.Descendants(MainPage.MsgName)
                             where (int)element.Element("msg").Attribute("id") == num
                             select
                                new Models.funny()
                                {
                                    Msg = element.Element("msg").Value,
                                };

            // The query is lazy; the list box runs it when it enumerates the source.
            listbox.ItemsSource = query;

        }

        public int getCount()
        {
            XDocument xmlDoc = XDocument.Load("MsgClass.xml");
            // Counts every element named MainPage.MsgName, which is used as the highest id the
            // next button may reach.
            var query = from element in xmlDoc.Descendants(MainPage.MsgName)
                        select
                           new Models.funny()
                           {
                               Msg = element.Element("msg").Value,
                           };
            return query.Count();
        }

        //返回首页
        private void home_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        //下一条
        private void next_Click(object sender, RoutedEventArgs e)
        {

            // With 3 matching elements, num steps 1→2→3 and further clicks do nothing.
            if (num < getCount())
            {

                num = num + 1;
                getMsg(num);
            }
        }
        //上一条
        private void last_Click(object sender, RoutedEventArgs e)
        {
            // Stops at 1, so the first message is the lower bound.
            if (num > 1)
            {
                num = num - 1;
                getMsg(num);
            }
        }

        //用短信发送当前内容
        private void send_Click(object sender, RoutedEventArgs e)
        {
            SmsComposeTask sm = new SmsComposeTask();
            // Sends the Msg of the first item in the list box, which is the message currently
            // shown.
            sm.Body = (listbox.Items[0] as Models.funny).Msg;
            sm.Show();
        }
    }
}
