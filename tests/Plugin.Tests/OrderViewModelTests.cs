/*
 * Unit tests that act as their own screen, so commands using the host router can run. They check
 * the stepping of Duration, that confirm returns the same instance, that the cancel page's back
 * command restores the order, and that the localized strings load.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Input;
using Plugin.App.Wpf.Resources.Localization;
using Plugin.App.Wpf.ViewModel.Order;
using ReactiveUI;
using Xunit;

namespace Plugin.Tests
{
    public class OrderViewModelTests : IScreen
    {
        public RoutingState Router { get; } = new RoutingState();

        [Fact]
        public void TimeTransferShiftsDurationByStepsAndNeverBelowZero()
        {
            var order = new OrderViewModel(this) { Duration = TimeSpan.FromMinutes(7) };

            order.AddTimeTransferCommand.Execute().Subscribe();
            Assert.Equal(TimeSpan.FromMinutes(12), order.Duration);

            order.RemoveTimeTransferCommand.Execute().Subscribe();
            order.RemoveTimeTransferCommand.Execute().Subscribe();
            Assert.Equal(TimeSpan.FromMinutes(2), order.Duration);

            // Duration is now 2 minutes, below the 5-minute step, so removal is disabled.
            // CanExecute is read through ICommand.
            Assert.False(((ICommand)order.RemoveTimeTransferCommand).CanExecute(null));
        }

        [Fact]
        public void ConfirmYieldsTheOrderWithItsShiftedDuration()
        {
            var order = new OrderViewModel(this) { OrderNumber = "42", Duration = TimeSpan.FromMinutes(10) };
            order.AddTimeTransferCommand.Execute().Subscribe();

            var confirmed = order.ConfirmOrderCommand.Execute().Wait();

            Assert.Same(order, confirmed);
            Assert.Equal(TimeSpan.FromMinutes(15), confirmed.Duration);
        }

        [Fact]
        public void CancelOpensDocumentationLinkAndBackReturnsToTheOrder()
        {
            var order = new OrderViewModel(this);
            // The order must be on the stack first, otherwise going back from the documentation
            // page would have nothing to return to.
            Router.Navigate.Execute(order).Subscribe();

            order.NavigateToCauseCancelCommand.Execute().Subscribe();
            var documentationLink = Assert.IsType<DocumentationLinkViewModel>(Router.GetCurrentViewModel());

            documentationLink.NavigateToOrder.Execute().Subscribe();
            Assert.Same(order, Router.GetCurrentViewModel());
        }

        [Fact]
        public void WidgetStringsLoadFromTheEmbeddedResource()
        {
            // These expected values depend on the embedded resource's content for the current
            // culture.
            Assert.Equal("Tomorrow", Widget.Tomorrow);
            Assert.Equal("Day after tomorrow", Widget.DayAfterTomorrow);
        }
    }
}
