/*
 * Code-behind for the new-item dialog. It binds the view model as DataContext and focuses the URL
 * box. Enter runs the add command, Escape closes the window, and dragging the background moves the
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RolanPlugin.EmptyRightContext;

/// <summary>
///     Interaction logic for NewItemWithRolanDownloaderView.xaml
/// </summary>
public partial class NewItemWithRolanDownloaderView : Window
{
    private NewItemWithRolanDownloaderViewModel vm;

    public NewItemWithRolanDownloaderView()
    {
        InitializeComponent();
        vm = new NewItemWithRolanDownloaderViewModel(this);
        this.DataContext = vm;
        tbUrl.Focus();
    }

    private void NewItemWithRolanDownloaderView_OnLoaded(object sender, RoutedEventArgs e)
    {
        // Focus is requested again once the window has loaded, because the constructor's call runs
        // before the window is shown.
        tbUrl.Focus();
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Return)
        {
            vm.AddCommand.Execute(null);
        }
        else if (e.Key == Key.Escape)
        {
            Close();
        }
    }

    private void btnClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void Window_MouseMove(object sender, MouseEventArgs e)
    {
        if (e.LeftButton == MouseButtonState.Pressed)
        {
            // Presses inside text boxes are left alone, so text can be selected instead of moving
            // the window.
            if (e.OriginalSource is TextBox || e.OriginalSource is RichTextBox) return;
            DragMove();
        }
    }
}
