namespace Plugin.App.Wpf.View.Order
{
    public partial class DishListController
    {
        public DishListController()
        {
            InitializeComponent();
        }
    }
}
