/*
 * Hosts one order view model in a WPF window. The program acts as the screen, registers the
 * plugin's views, and shows each view model the router navigates to in the window. It then
 * navigates to a sample order and shows a message when that order is confirmed. The content
 * subscription is set up before the first navigation so that navigation is seen.
 */
using System;
using System.IO;
using System.Reactive.Linq;
using System.Windows;
using Plugin.App.Wpf.ViewModel.Order;
using ReactiveUI;
using Splat;

namespace OrderWidget
{
    // Does the host's part: a screen with a router, the views registered, one order shown in a window.
    public class Program : IScreen
    {
        public RoutingState Router { get; } = new RoutingState();

        [STAThread]
        public static void Main()
        {
            var screen = new Program();
            Locator.CurrentMutable.RegisterViewsForViewModels(typeof(OrderViewModel).Assembly);

            var window = new Window { Title = "Order", Width = 400, Height = 600 };
            // Null is skipped because the router reports no current view model when its stack is
            // empty. The resolved view gets the view model assigned so its bindings have a source.
            screen.Router.CurrentViewModel
                .Where(viewModel => viewModel != null)
                .Subscribe(
                    viewModel =>
                    {
                        var view = ViewLocator.Current.ResolveView(viewModel);
                        view.ViewModel = viewModel;
                        window.Content = view;
                    });

            var now = DateTime.Now;
            var order = new OrderViewModel(screen)
            {
                OrderNumber = "1024",
                OrderSum = 1250m,
                PaymentStatus = "Paid",
                DeliveryType = "Courier",
                DeliveryZone = "Zone 2",
                CreateTimeOrder = now,
                ExpectedDeliverTime = now.AddMinutes(45),
                Duration = TimeSpan.FromMinutes(45),
                Dishes = new[] { "Margherita", "Caesar salad" },
                Comment = "Ring twice",
                DeliverySource = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "placeholder.svg")),
            };
            // The escaped colon makes the TimeSpan format print a literal colon, so 45 minutes
            // shows as 00:45.
            order.ConfirmOrderCommand.Subscribe(
                confirmed => MessageBox.Show($"Order {confirmed.OrderNumber} confirmed, {confirmed.Duration:hh\\:mm} left"));
            screen.Router.Navigate.Execute(order).Subscribe();

            new Application().Run(window);
        }
    }
}
