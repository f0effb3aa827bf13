// Stand-in for the maker's Windows Forms MVVM library (namespace Vector.WinFormsMvvm): makes a view and, through the
// given factory, its view model.
using System;
using System.Windows.Forms;

namespace Vector.WinFormsMvvm
{
    public class ViewViewModelFactory<TViewModelFactory>
    {
        public ViewViewModelFactory(Func<Control> createView, TViewModelFactory createViewModel)
        {
            CreateView = createView;
            CreateViewModel = createViewModel;
        }

        public Func<Control> CreateView { get; private set; }

        public TViewModelFactory CreateViewModel { get; private set; }
    }
}
