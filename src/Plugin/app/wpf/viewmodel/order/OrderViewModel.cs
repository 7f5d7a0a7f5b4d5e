/*
 * Holds one order's display data and its commands. The add and remove commands move Duration in
 * five-minute steps, confirm returns the view model itself, and the cancel command pushes a
 * documentation-link page onto the host router. Only Duration and Height raise change
 * notifications, so changes to the other properties after display do not reach bindings.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using ReactiveUI;

namespace Plugin.App.Wpf.ViewModel.Order
{
    public class OrderViewModel : ReactiveObject, IRoutableViewModel
    {
        private static readonly TimeSpan TimeTransferStep = TimeSpan.FromMinutes(5);

        private TimeSpan _duration;
        private double _height;

        public OrderViewModel(IScreen hostScreen)
        {
            HostScreen = hostScreen;

            AddTimeTransferCommand = ReactiveCommand.Create(() => { Duration += TimeTransferStep; });

            // Removing is allowed only while at least one full step remains, which keeps Duration
            // at or above zero. Starting from 7 minutes, one add and two removals give 12, 7, then
            // 2 minutes, after which removal is disabled.
            RemoveTimeTransferCommand = ReactiveCommand.Create(
                () => { Duration -= TimeTransferStep; },
                this.WhenAnyValue(vm => vm.Duration, duration => duration >= TimeTransferStep));

            // Returns this instance, so subscribers see the Duration as it stands at confirm time.
            ConfirmOrderCommand = ReactiveCommand.Create(() => this);

            NavigateToCauseCancelCommand = ReactiveCommand.CreateFromObservable(
                () => HostScreen.Router.Navigate.Execute(new DocumentationLinkViewModel(HostScreen)));
        }

        public string UrlPathSegment => "order";

        public IScreen HostScreen { get; }

        public string Comment { get; set; }

        public string OrderNumber { get; set; }

        public decimal OrderSum { get; set; }

        public DateTime CreateTimeOrder { get; set; }

        public DateTime ExpectedDeliverTime { get; set; }

        public Uri DeliverySource { get; set; }

        public string DeliveryType { get; set; }

        public string DeliveryZone { get; set; }

        public string PaymentStatus { get; set; }

        public IReadOnlyList<string> Dishes { get; set; }

        public TimeSpan Duration
        {
            get => _duration;
            set => this.RaiseAndSetIfChanged(ref _duration, value);
        }

        public double Height
        {
            get => _height;
            set => this.RaiseAndSetIfChanged(ref _height, value);
        }

        public ReactiveCommand<Unit, Unit> AddTimeTransferCommand { get; }

        public ReactiveCommand<Unit, Unit> RemoveTimeTransferCommand { get; }

        public ReactiveCommand<Unit, OrderViewModel> ConfirmOrderCommand { get; }

        public ReactiveCommand<Unit, IRoutableViewModel> NavigateToCauseCancelCommand { get; }
    }
}
