/*
 * Menu item and view model for adding an AppLoader item. OnClicked opens the view, and the view
 * creates the view model with itself. The view model starts Path at RolanConsts.AppLoaderFilePath
 * and takes Url from bindings. On AddCommand it hands both values to the host's RolanConsts.AddApp
 * delegate, then closes the view. MyCommand adapts a plain delegate to ICommand.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace RolanPlugin.EmptyRightContext;

public class NewItemWithRolanDownloader : IEmptyRightContext
{
    public string ItemName => "新建项目(AppLoader)";

    public object OnClicked()
    {
        NewItemWithRolanDownloaderView view = new();
        // The window is owned by the host's main window and shown modeless, so OnClicked returns
        // immediately.
        view.Owner = Application.Current.MainWindow;
        view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        view.Show();

        return null;
    }
}

internal class NewItemWithRolanDownloaderViewModel : INotifyPropertyChanged
{
    #region WPF

    public event PropertyChangedEventHandler PropertyChanged;

    private void RaisePropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

    private string _Path;

    private string _Url;

    public string Path
    {
        get
        {
            return _Path;
        }
        set
        {
            _Path = value;
            RaisePropertyChanged(nameof(Path));
        }
    }

    public string Url
    {
        get
        {
            return _Url;
        }
        set
        {
            _Url = value;
            RaisePropertyChanged(nameof(Url));
        }
    }
    /// <summary>
    /// A new MyCommand is built on each read; every instance only wraps OnAddCommand, so they
    /// behave the same.
    /// </summary>
    public ICommand AddCommand => new MyCommand(OnAddCommand);

    public NewItemWithRolanDownloaderView View { get; }

    public NewItemWithRolanDownloaderViewModel(NewItemWithRolanDownloaderView view)
    {
        View = view;

        Path = RolanConsts.AppLoaderFilePath;
    }

    private void OnAddCommand(object parameter)
    {
        // An empty or whitespace Url shows a message and leaves the window open for correction.
        if (string.IsNullOrWhiteSpace(Url))
        {
            MessageBox.Show("Url不能为空");
        }
        else
        {
            // AddApp is optional; when it is unset the window still closes without adding
            // anything.
            if (RolanConsts.AddApp != null)
            {
                RolanConsts.AddApp(Path, Url);
            }

            View.Close();
        }
    }
}

public class MyCommand : ICommand
{
    public MyCommand(Action<object> actionExecute)
    {
        this.ActionExecute = actionExecute;
    }

    public Action<object> ActionExecute { get; }

    public event EventHandler CanExecuteChanged;

    /// <summary>
    /// Always executable, and CanExecuteChanged is never raised, so bound controls stay enabled.
    /// </summary>
    public bool CanExecute(object parameter)
    {
        return true;
    }

    public void Execute(object parameter)
    {
        if (ActionExecute != null)
        {
            ActionExecute(parameter);
        }
    }
}
