/*
 * Hosts a documentation-link view model in a WPF view. On activation it mirrors ViewModel into
 * DataContext so XAML bindings resolve against it, and wires NavigateToOrder to the back button.
 * Both subscriptions are disposed on deactivation.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;

namespace Plugin.App.Wpf.View.Order
{
    public partial class DocumentationLinkView : IViewFor<ViewModel.Order.DocumentationLinkViewModel>
    {
        public DocumentationLinkView()
        {
            InitializeComponent();

            this.WhenActivated(
                d =>
                {
                    this.WhenAnyValue(vm => vm.ViewModel)
                        .BindTo(
                            this,
                            v => v.DataContext)
                        .DisposeWith(d);

                    this.BindCommand(
                            ViewModel,
                            vm => vm.NavigateToOrder,
                            v => v.ButtonBackNavigate)
                        .DisposeWith(d);
                });
        }

        /// <summary>
        /// Lets ReactiveUI set the view model without knowing its type; any object that is not a
        /// DocumentationLinkViewModel makes the cast throw InvalidCastException.
        /// </summary>
        object IViewFor.ViewModel { get => ViewModel; set => ViewModel = (ViewModel.Order.DocumentationLinkViewModel)value; }

        public ViewModel.Order.DocumentationLinkViewModel ViewModel { get; set; }
    }
}
