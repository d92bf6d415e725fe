/*
 * Generic picker window. It fills a combo box with the given strings and preselects one. Each
 * selection change is reported to the caller's callback as a string. Escape or the close button
 * closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RolanPlugin.EmptyRightContext.Views;

/// <summary>
///     Interaction logic for ChangeTypeView.xaml
/// </summary>
public partial class ChangeTypeView : Window
{
    private readonly Action<string> onItemChangedAction;

    /// <summary>
    /// Hides Window.Title so the custom title text block shows the title too; this takes effect
    /// only through a ChangeTypeView-typed reference.
    /// </summary>
    public new string Title
    {
        get
        {
            return base.Title;
        }
        set
        {
            base.Title = value;
            tbTitle.Text = value;
        }
    }

    public ChangeTypeView(List<string> items, string selectItem, Action<string> onItemChangedAction)
    {
        InitializeComponent();
        // The callback is stored before SelectedItem is set, so a selection event raised by that
        // assignment reaches it. A selectItem that is not in items leaves nothing selected.
        this.onItemChangedAction = onItemChangedAction;
        cbItems.ItemsSource = items;
        cbItems.SelectedItem = selectItem;
    }

    private void ChangeTypeView_OnLoaded(object sender, RoutedEventArgs e)
    {
    }

    private void Window_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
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
            if (e.OriginalSource is TextBox || e.OriginalSource is RichTextBox) return;
            DragMove();
        }
    }

    private void cbItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        onItemChangedAction?.Invoke(cbItems.SelectedItem.ToString());
    }
}
