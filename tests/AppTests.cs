using System;
using System.IO;
using Xunit;

namespace MsgSummary.Tests
{
    // One class, so that no two runs share the app's statics at once.
    public class AppTests
    {
        private const string Home = "短信大全\n[搞笑] [爱情] [节日] [经典] [生日] [英文] [幽默] [整蛊] [祝福] [退出] [关于]\n";
        private const string AskExit = "退出提示\n确定要退出程序吗？\nok / cancel\n";

        // Starts the app as its Main does, taps one label a line and returns the screens it showed.
        private static string[] Run(string taps)
        {
            StringWriter screen = new StringWriter();
            Console.SetIn(new StringReader(taps));
            Console.SetOut(screen);
            typeof(App).Assembly.EntryPoint.Invoke(null, null);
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
            Assert.Equal(new[] { "", Home + AskExit }, Run("退出\nok\n关于\n"));
        }
    }
}
