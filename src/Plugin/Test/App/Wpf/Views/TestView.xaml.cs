/*
 * WPF window shown through the plugin view session; its buttons either close the session or show a
 * new TestView in it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Plugin.Test.App.Wpf.Views
{
    /// <summary>
    /// Interaction logic for TestView.xaml
    /// </summary>
    public partial class TestView : Window
    {
        public TestView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches the window-factory shape that ShowView accepts, so callers can pass the method
        /// group directly.
        /// </summary>
        public static Window Generator()
        {
            return new TestView();
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Closes the whole view session, not just this window.
            PluginContext.ViewSession.Close();
        }

        private void NextView(object sender, RoutedEventArgs e)
        {
            PluginContext.ViewSession.ShowView(Generator);
        }
    }
}
