using System;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media.Imaging;

namespace Places.Tapas.UI.Common.Converters
{
    /// <summary>
    /// Turns a provider into its logo, the app's Assets/Images/Providers/[provider].png.
    /// </summary>
    public class ProviderToLogoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            return new BitmapImage(new Uri("ms-appx:///Assets/Images/Providers/" + value + ".png"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotSupportedException();
        }
    }
}
