/*
 * Shows a message window with the app's device image and one or two buttons. The choice is stored
 * in the public m_result for the caller to read after the window closes. The constructor maps OK
 * to a single visible second button and YesNo to Yes and No buttons. The click handlers pick the
 * result from the stored m_button.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace BTWUIExt
{
    /// <summary>
    /// Interaction logic for UIMessage.xaml
    /// </summary>
    public partial class UIMessage : Window
    {
        MessageBoxButton m_button;
        public MessageBoxResult m_result;
        public UIMessage(MessageBoxButton button, String strMessage, String strTitle)
        {
            InitializeComponent();

            // For any other MessageBoxButton value neither branch runs, so the buttons keep their
            // XAML state, no click closes the window and m_result keeps its default.
            if (button == MessageBoxButton.OK)
            {
                // Hidden rather than Collapsed, so the first button keeps its layout space and OK
                // sits where No sits in YesNo mode.
                btnButton1.Visibility = System.Windows.Visibility.Hidden;
                btnButton2.Visibility = System.Windows.Visibility.Visible;
                btnButton2.Content = App.GetString(App.BTWUIExtResourceIDS.stringOK);
            }
            else if (button == MessageBoxButton.YesNo)
            {
                btnButton1.Visibility = System.Windows.Visibility.Visible;
                btnButton2.Visibility = System.Windows.Visibility.Visible;
                btnButton1.Content = App.GetString(App.BTWUIExtResourceIDS.stringYes);
                btnButton2.Content = App.GetString(App.BTWUIExtResourceIDS.stringNo);
            }
            imageDevice.Source = App.m_imageDevice.Source;
            txtMessage.Text = strMessage;
            this.Title = strTitle;

            m_button = button;
        }


        public void onClickButton1(object sender, RoutedEventArgs e)
        {
            // Only YesNo is handled, because in OK mode this button is hidden.
            switch (m_button)
            {
                case MessageBoxButton.YesNo:
                    m_result = MessageBoxResult.Yes;
                    this.Close();
                    break;
            }
        }

        public void onClickButton2(object sender, RoutedEventArgs e)
        {
            switch (m_button)
            {
                case MessageBoxButton.OK:
                    m_result = MessageBoxResult.OK;
                    this.Close();
                    break;
                case MessageBoxButton.YesNo:
                    m_result = MessageBoxResult.No;
                    this.Close();
                    break;
            }
        }
    }
}
