using System;
using System.IO;
using Microsoft.Phone;

namespace MsgSummary
{
    static class Program
    {
        // What the phone does when the app's tile is tapped; the manifest's default page is MainPage.
        static void Main()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Phone.Run(new App().RootFrame, new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
