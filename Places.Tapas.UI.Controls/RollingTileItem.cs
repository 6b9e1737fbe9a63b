/*
 * Container that RollingTile generates for each item, sized to one tile page and drawn through the
 * default style keyed to its own type.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

// The Templated Control item template is documented at http://go.microsoft.com/fwlink/?LinkId=234235

namespace Places.Tapas.UI.Controls
{
    public sealed class RollingTileItem : ContentControl
    {
        public RollingTileItem()
        {   
            this.DefaultStyleKey = typeof(RollingTileItem);
        }
    }
}
