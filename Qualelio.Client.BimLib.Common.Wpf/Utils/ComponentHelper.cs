namespace Qualelio.Client.BimLib.Common.Wpf.Utils
{
    using System;
    using System.Windows;
    using System.Windows.Interop;
    using global::Autofac;

    /// <summary>
    /// Creates windows whose view model comes from the container given to Init.
    /// </summary>
    public static class ComponentHelper
    {
        private static IContainer _container;

        public static void Init(IContainer container)
        {
            _container = container;
        }

        /// <summary>
        /// Shows the window modally: returns when it is closed.
        /// </summary>
        public static TView ShowWindow<TView, TViewModel>()
            where TView : Window, new()
        {
            return ShowWindow<TView, TViewModel>(true, IntPtr.Zero);
        }

        public static TView ShowWindow<TView, TViewModel>(bool isModal, IntPtr owner)
            where TView : Window, new()
        {
            var view = new TView { DataContext = _container.Resolve<TViewModel>() };
            if (owner != IntPtr.Zero)
            {
                new WindowInteropHelper(view).Owner = owner;
            }

            if (isModal)
            {
                view.ShowDialog();
            }
            else
            {
                view.Show();
            }

            return view;
        }
    }
}
