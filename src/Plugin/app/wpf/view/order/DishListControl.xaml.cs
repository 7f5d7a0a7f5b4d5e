/*
 * Code-behind that only loads the control's markup when constructed.
 */
namespace Plugin.App.Wpf.View.Order
{
    public partial class DishListControl
    {
        public DishListControl()
        {
            InitializeComponent();
        }
    }
}
