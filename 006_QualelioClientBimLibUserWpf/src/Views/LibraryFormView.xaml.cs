using System.Windows;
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
    }
}
