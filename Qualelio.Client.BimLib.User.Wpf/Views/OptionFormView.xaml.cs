using System.Windows;
using Qualelio.Client.BimLib.User.Wpf.ViewModels;

namespace Qualelio.Client.BimLib.User.Wpf.Views
{
    /// <summary>
    /// The settings window; its view model is OptionFormViewModel.
    /// </summary>
    public partial class OptionFormView
    {
        public OptionFormView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the stored settings into the form once it is shown.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = (OptionFormViewModel)DataContext;
            viewModel.OptionInitDataCommand.Execute(viewModel);
        }
    }
}
