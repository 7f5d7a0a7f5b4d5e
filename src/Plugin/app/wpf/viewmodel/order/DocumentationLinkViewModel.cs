/*
 * Routable page reached from an order. Its back command is the host router's NavigateBack, so
 * executing it returns to the page shown before, such as the order.
 */
using System.Reactive;
using ReactiveUI;

namespace Plugin.App.Wpf.ViewModel.Order
{
    public class DocumentationLinkViewModel : ReactiveObject, IRoutableViewModel
    {
        public DocumentationLinkViewModel(IScreen hostScreen)
        {
            HostScreen = hostScreen;
            NavigateToOrder = hostScreen.Router.NavigateBack;
        }

        public string UrlPathSegment => "documentation-link";

        public IScreen HostScreen { get; }

        public ReactiveCommand<Unit, IRoutableViewModel> NavigateToOrder { get; }
    }
}
