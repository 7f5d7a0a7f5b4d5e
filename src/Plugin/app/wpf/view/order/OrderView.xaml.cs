/*
 * Shows one order card in WPF and keeps it in step with an order view model while the view is
 * active. On activation it mirrors the view model into DataContext and binds its fields one way
 * into text and image controls. It formats times, money and preparation duration on the way, wires
 * four commands to buttons, and sends the card's rendered height back into the view model. Every
 * subscription is tied to the activation disposable, so all of them end together on deactivation.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using SharpVectors.Converters;

namespace Plugin.App.Wpf.View.Order
{
    public partial class OrderView : IViewFor<ViewModel.Order.OrderViewModel>
    {
        /// <summary>
        /// Backs ViewModel with a WPF dependency property so it can be set through WPF binding or
        /// XAML as well as from code.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            nameof(ViewModel),
            typeof(ViewModel.Order.OrderViewModel),
            typeof(OrderView));

        public OrderView()
        {
            InitializeComponent();

            this.WhenActivated(
                d =>
                {
                    // Copying the view model into DataContext lets plain XAML bindings in the card
                    // resolve against the same object the code bindings use.
                    this.WhenAnyValue(v => v.ViewModel)
                        .BindTo(
                            this,
                            v => v.DataContext)
                        .DisposeWith(d);

                    this.OneWayBind(
                            ViewModel,
                            vm => vm.Comment,
                            v => v.Comment.Text)
                        .DisposeWith(d);

                    this.OneWayBind(
                            ViewModel,
                            vm => vm.OrderNumber,
                            v => v.OrderNumber.Text)
                        .DisposeWith(d);

                    // Only the clock part reaches the screen, so a delivery time on another day
                    // looks the same as one today.
                    this.OneWayBind(
                            ViewModel,
                            vm => vm.ExpectedDeliverTime,
                            v => v.ExpectedDeliverTime.Text,
                            DateTimeToString)
                        .DisposeWith(d);

                    // C0 uses the current culture's currency format with no decimals, so 1234.4
                    // shows as 1,234 with that culture's currency symbol.
                    this.OneWayBind(
                            ViewModel,
                            vm => vm.OrderSum,
                            v => v.OrderSum.Text,
                            value => $"{value:C0}")
                        .DisposeWith(d);

                    this.OneWayBind(
                        this.ViewModel,
                        vm => vm.CreateTimeOrder,
                        v => v.CreateTimeOrder.Text,
                        DateTimeToString)
                        .DisposeWith(d);

                    this.OneWayBind(
                        this.ViewModel,
                        vm => vm.Duration,
                        v => v.Duration.Text,
                        DurationValueConvert)
                        .DisposeWith(d);

                    this.OneWayBind(
                            this.ViewModel,
                            vm => vm.DeliverySource,
                            v => v.DeliverySource.Source)
                        .DisposeWith(d);

                    this.OneWayBind(
                            this.ViewModel,
                            vm => vm.DeliveryType,
                            v => v.DeliveryType.Text)
                        .DisposeWith(d);

                    this.OneWayBind(
                            this.ViewModel,
                            vm => vm.DeliveryZone,
                            v => v.DeliveryZone.Text)
                        .DisposeWith(d);

                    this.OneWayBind(
                            this.ViewModel,
                            vm => vm.PaymentStatus,
                            v => v.PaymentStatus.Text)
                        .DisposeWith(d);

                    this.BindCommand(
                            ViewModel,
                            vm => vm.NavigateToCauseCancelCommand,
                            v => v.CancelButton)
                        .DisposeWith(d);

                    this.BindCommand(
                        ViewModel,
                        vm => vm.ConfirmOrderCommand,
                        v => v.ConfirmButton).DisposeWith(d);

                    this.BindCommand(
                            ViewModel,
                            vm => vm.RemoveTimeTransferCommand,
                            v => v.RemoveTimeTransfer)
                        .DisposeWith(d);

                    this.BindCommand(
                            ViewModel,
                            vm => vm.AddTimeTransferCommand,
                            v => v.AddTimeTransfer)
                        .DisposeWith(d);

                    // This binding runs the other way: each change of the card's ActualHeight
                    // after layout is pushed into the view model's Height.
                    this.WhenAnyValue(v => v.OrderCardInfo.ActualHeight).BindTo(this.ViewModel, vm => vm.Height).DisposeWith(d);
                });
        }

        /// <summary>
        /// Describes a preparation duration by the calendar day it ends on, counted from the
        /// current local time. At 22:00, 03:00 ends at 01:00 the next day and gives the upper-cased
        /// Tomorrow text; at 10:00, 01:30 ends the same day and gives "01:30".
        /// </summary>
        private string DurationValueConvert(TimeSpan duration)
        {
            var now = DateTime.Now;
            var preparationTime = now.Add(duration);
            if (preparationTime.Date == now.Date)
                return duration.ToString("hh\\:mm");
            if (preparationTime.Date == now.Add(TimeSpan.FromDays(1)).Date)
                return App.Wpf.Resources.Localization.Widget.Tomorrow.ToUpper();
            if (preparationTime.Date == now.Add(TimeSpan.FromDays(2)).Date)
                return App.Wpf.Resources.Localization.Widget.DayAfterTomorrow.ToUpper();
            // Dates three or more days ahead show day and month name in the current culture,
            // upper-cased.
            if (preparationTime.Date > now.Add(TimeSpan.FromDays(2)).Date)
                return preparationTime.Date.ToString("dd MMMM").ToUpper();
            // Reached only when the end falls on a day before today, such as a negative duration.
            return duration.ToString("hh\\:mm");
        }

        /// <summary>
        /// HH gives the 24-hour clock, so 14:05 stays "14:05" rather than a 12-hour form.
        /// </summary>
        private string DateTimeToString(DateTime dateTime)
            => dateTime.ToString("HH:mm");


        object IViewFor.ViewModel { get => ViewModel; set => ViewModel = (ViewModel.Order.OrderViewModel)value; }
        public ViewModel.Order.OrderViewModel ViewModel { get => (ViewModel.Order.OrderViewModel)GetValue(ViewModelProperty); set => SetValue(ViewModelProperty, value); }
    }
}
