/*
 * Title page that RollingTile places before and after its items, showing the tile title in the
 * given text style through the default style keyed to this type.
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
    public sealed class RollingTileTitle : Control
    {
        /// <summary>
        /// Defaults to null, while RollingTile.TileTitle defaults to empty; RollingTile sets it
        /// from TileTitle when it builds each title page.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(RollingTileTitle),
            new PropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleStyleProperty =
            DependencyProperty.Register("TitleStyle", typeof(Style), typeof(RollingTileTitle),
            new PropertyMetadata(null));

        public Style TitleStyle
        {
            get { return (Style)GetValue(TitleStyleProperty); }
            set { SetValue(TitleStyleProperty, value); }
        }

        public RollingTileTitle()
        {
            this.DefaultStyleKey = typeof(RollingTileTitle);
        }
    }
}
