using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Views
{
    /// <summary>
    /// The library window; its view model is LibraryViewModel.
    /// </summary>
    public partial class LibraryFormView
    {
        public LibraryFormView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the filters and the components once the window is shown.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = (LibraryViewModel)DataContext;
            viewModel.InitDataCommand.Execute(viewModel);
        }

        /// <summary>
        /// Takes back the choice of a single-choice filter (the button's DataContext).
        /// </summary>
        private void OnClearSingleSelectFilter(object sender, RoutedEventArgs e)
        {
            ((SingleSelectFilterViewModel)((FrameworkElement)sender).DataContext).SelectedItem = null;
        }

        /// <summary>
        /// Writes the focused text box to its source before the search command runs (Enter doesn't move the focus).
        /// </summary>
        private void OnSearchClick(object sender, RoutedEventArgs e)
        {
            (Keyboard.FocusedElement as TextBox)?.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
