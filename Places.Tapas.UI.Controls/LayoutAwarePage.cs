using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Places.Tapas.UI.Controls
{
    /// <summary>
    /// Base of the app's pages: a store of per-page values and the back button's handler.
    /// </summary>
    public class LayoutAwarePage : Page
    {
        public LayoutAwarePage()
        {
            this.DefaultViewModel = new Dictionary<string, object>();
        }

        /// <summary>
        /// Per-page values, such as the theme of a ThemePage.
        /// </summary>
        protected IDictionary<string, object> DefaultViewModel { get; private set; }

        /// <summary>
        /// Goes back one page; without a back entry the page stays.
        /// </summary>
        protected virtual void GoBack(object sender, RoutedEventArgs e)
        {
            if (this.Frame.CanGoBack)
            {
                this.Frame.GoBack();
            }
        }
    }
}
