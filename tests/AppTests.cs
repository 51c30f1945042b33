using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MsgSummary.Tests
{
    // One class, so that no two runs share the app's statics at once.
    public class AppTests
    {
        private const string Home = "短信大全\n[搞笑] [爱情] [节日] [经典] [生日] [英文] [幽默] [整蛊] [祝福] [退出] [关于]\n";
        private const string AskExit = "退出提示\n确定要退出程序吗？\nok / cancel\n";
        private const string Buttons = "[上一条] [首页] [下一条] [发送]";
        private const string Love1 = "想你的时候，连风都是甜的。";
        private const string Love2 = "世界很大，我的心只装得下你。";
        private const string Love3 = "余生很长，想牵着你的手慢慢走。";

        // Starts the app as its Main does, taps one label a line and returns the screens it showed.
        private static string[] Run(string taps)
        {
            StringWriter screen = new StringWriter();
            Console.SetIn(new StringReader(taps));
            Console.SetOut(screen);
            typeof(App).Assembly.EntryPoint.Invoke(null, null);
            // Output begins with the separator, so element 0 is always "" and element 1 is the
            // first screen; e.g. Run("") gives just those two.
            return screen.ToString().Split("----\n");
        }

        [Fact]
        public void StartShowsTheCategoriesAndTheAppBar()
        {
            Assert.Equal(new[] { "", Home }, Run(""));
        }

        [Fact]
        public void AboutShowsTheAuthorAndStaysOnTheMainPage()
        {
            Assert.Equal(new[] { "", Home + "关于\n作者：DrariFen：1.0\n", Home }, Run("关于\n"));
        }

        [Fact]
        public void ExitAsksAndEndsOnlyOnOk()
        {
            Assert.Equal(new[] { "", Home + AskExit, Home }, Run("退出\ncancel\n"));
            // After "ok", the exit stops the loop before the next line is read, so "关于" is never
            // tapped and no third screen appears.
            Assert.Equal(new[] { "", Home + AskExit }, Run("退出\nok\n关于\n"));
        }

        [Fact]
        public void EachCategoryShowsItsOwnFirstMessage()
        {
            string[] labels = { "搞笑", "爱情", "节日", "经典", "生日", "英文", "幽默", "整蛊", "祝福" };
            string[] screens = Run(string.Concat(labels.Select(label => label + "\n首页\n")));
            // Each category tap and its "首页" tap add two screens after the home screen at index 1,
            // so category i's page is at 2 + 2i; for example, "爱情" (i = 1) is at index 4.
            string[][] pages = labels.Select((label, i) => screens[2 + 2 * i].Split('\n')).ToArray();
            Assert.Equal(labels, pages.Select(page => page[0]));
            Assert.Equal(Love1, pages[1][1]);
            Assert.Equal(9, pages.Select(page => page[1]).Where(line => line != Buttons).Distinct().Count());
        }

        [Fact]
        public void NextAndLastStopAtTheEnds()
        {
            string[] screens = Run("爱情\n下一条\n下一条\n下一条\n上一条\n上一条\n上一条\n");
            // Skip(2) drops the empty element and the home screen. Love3 repeats when "下一条" is
            // tapped on the last message, and Love1 repeats when "上一条" is tapped on the first.
            Assert.Equal(new[] { Love1, Love2, Love3, Love3, Love2, Love1, Love1 }, screens.Skip(2).Select(s => s.Split('\n')[1]));
        }

        [Fact]
        public void HomeShowsTheMainPageAndACategoryStartsAgain()
        {
            string[] screens = Run("爱情\n下一条\n首页\n爱情\n");
            // Screens are "", home, Love1, Love2, home and Love1, so skipping four leaves the
            // return to home and the restarted category.
            Assert.Equal(new[] { Home, "爱情\n" + Love1 + "\n" + Buttons + "\n" }, screens.Skip(4));
        }

        [Fact]
        public void SendComposesTheMessageOnTheScreen()
        {
            // Index 3 is the Love2 page, with the SMS line appended because "发送" was tapped while
            // that page was shown.
            Assert.Equal("爱情\n" + Love2 + "\n" + Buttons + "\nSMS: " + Love2 + "\n", Run("爱情\n下一条\n发送\n")[3]);
        }
    }
}
