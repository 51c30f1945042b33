/*
 * Wires up the phone app's startup: the constructor hooks global exception handling, loads the
 * XAML and builds the root frame, and under a debugger also hides the frame rate counter and turns
 * off idle locking. The frame is created at once but only becomes the RootVisual after its first
 * Navigated event, at which point that handler removes itself. Navigation failures and unhandled
 * exceptions show a message box only while a debugger is attached. The lifecycle handlers are
 * empty.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace MsgSummary
{
    public partial class App : Application
    {
        /// <summary>
        /// 可提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 全局处理未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();

            // These settings apply only to debugging sessions; a normal launch keeps the default
            // counter and idle behaviour.
            if (Debugger.IsAttached)
            {
                // Setting this to true would overlay frame rate counters on the screen while
                // debugging.
                Application.Current.Host.Settings.EnableFrameRateCounter = false;
                // 防止用户不活动锁定设备
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }
        // 当应用程序正在启动时(例如，从“开始”菜单启动)执行的代码
        // 在加载此应用程序的下一个实例时不会执行此代码
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 在应用程序正在激活(已切换到前台)时执行的代码
        // 在加载此应用程序的下一个实例时不会执行此代码
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 在应用程序被停用(转入后台)时执行的代码
        // 在加载此应用程序的下一个实例时不会执行此代码
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 在应用程序正在关闭(例如用户点击“后退”)时执行的代码
        // 在加载此应用程序的下一个实例时不会执行此代码
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航到失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Outside a debugger a failed navigation is ignored here; with a debugger attached, a
            // non-null exception shows a short alert.
            if (Debugger.IsAttached && e.Exception != null)
            {
                // 如果导航失败，则发送导航故障信息
                MessageBox.Show("导航失败！");
            }
        }

        // 出现未处理的异常时要执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The alert appears only with a debugger attached; e.Handled is never set in this
            // handler.
            if (Debugger.IsAttached && e.ExceptionObject != null)
            {
                // Only a fixed text is shown; the exception object itself is not displayed or
                // logged.
                MessageBox.Show("程序遇到异常！");
            }
        }

        #region 电话应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // The flag makes a second call a no-op, so the frame and its handlers are created and
            // attached once.
            if (phoneApplicationInitialized)
                return;

            // 创建框架但不将它设置为 RootVisual；这将允许
            // 初始屏将完成渲染。
            RootFrame = new PhoneApplicationFrame();
            // Keeping the frame out of RootVisual until its first navigation completes lets the
            // splash screen stay up until the start page has content.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Set after all handlers are attached, so any later call returns at the guard.
            phoneApplicationInitialized = true;
        }

        // 请勿向此方法中添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 设置要使其准备好接受内容的根视觉效果
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 除去此处理程序，因为它是不再需要
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
