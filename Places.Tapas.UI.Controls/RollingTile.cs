/*
 * Shows a tile that rolls upward through its items one page at a time, with a title page before
 * and after them. Loaded adds the two title pages around the generated item containers and starts
 * one storyboard that lifts the items panel by one tile height after a random pause. Each time it
 * completes, RollingAnimation_Completed advances CurrentIndex, rebinds the title and logo bands to
 * the item now in view, records that item's detail link in the shared per-place map and starts the
 * storyboard again. A container must have been prepared, which captures Panel, before Loaded runs,
 * or no rolling starts.
 */
using Places.Framework.Model;
using Places.Tapas.UI.Common.Converters;
using System;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace Places.Tapas.UI.Controls
{
    [TemplatePart(Name = "LogoElement", Type = typeof(Image))]
    [TemplatePart(Name = "TitleBandElement", Type = typeof(TextBlock))]
    [TemplatePart(Name = "LogoBandElement", Type = typeof(Image))]
    [TemplatePart(Name = "TitleElement", Type = typeof(TextBlock))]
    [TemplatePart(Name = "RollingElement", Type = typeof(Canvas))]
    public sealed class RollingTile : ItemsControl
    {
        private const string TitleElementName = "TitleElement";
        private const string TitleBandElementName = "TitleBandElement";
        private const string LogoElementName = "LogoElement";
        private const string LogoBandElementName = "LogoBandElement";
        private const string RollingElementName = "RollingElement";

        /// <summary>
        /// Draws the random pause factor used in SetDelay; each tile has its own instance.
        /// </summary>
        private Random Generator;

        private TextBlock TitleElement { get; set; }
        private Border TitleBandElement { get; set; }
        private Image LogoElement { get; set; }
        private Border LogoBandElement { get; set; }
        /// <summary>
        /// Canvas hosting the rolling panel; SizeChanged clips it to the tile so only one page
        /// shows at a time.
        /// </summary>
        private Canvas RollingElement { get; set; }
        /// <summary>
        /// Items host panel, captured from the first prepared container's parent; Loaded adds the
        /// title pages to it and animates its RenderTransform.
        /// </summary>
        private StackPanel Panel { get; set; }
        private Storyboard RollingStoryboard { get; set; }
        private TranslateTransform RollingTranslation { get; set; }
        /// <summary>
        /// 0 while the leading title page shows, otherwise the 1-based position of the visible
        /// item; it runs from 0 to Items.Count + 1, where Count + 1 is the trailing title page.
        /// </summary>
        private int CurrentIndex { get; set; }

        public static readonly DependencyProperty TileTitleProperty =
            DependencyProperty.Register("TileTitle", typeof(string), typeof(RollingTile),
            new PropertyMetadata(string.Empty));

        public string TileTitle
        {
            get { return (string)GetValue(TileTitleProperty); }
            set { SetValue(TileTitleProperty, value); }
        }

        public static readonly DependencyProperty TileTitleTextStyleProperty =
            DependencyProperty.Register("TileTitleTextStyle", typeof(Style), typeof(RollingTile),
            new PropertyMetadata(null));

        public Style TileTitleTextStyle
        {
            get { return (Style)GetValue(TileTitleTextStyleProperty); }
            set { SetValue(TileTitleTextStyleProperty, value); }
        }

        /// <summary>
        /// Property path, read on the visible item, whose value fills the title text; an empty path
        /// leaves the title unbound.
        /// </summary>
        public static readonly DependencyProperty TitleBindingProperty =
            DependencyProperty.Register("TitleBinding", typeof(string), typeof(RollingTile),
            new PropertyMetadata(string.Empty));

        public string TitleBinding
        {
            get { return (string)GetValue(TitleBindingProperty); }
            set { SetValue(TitleBindingProperty, value); }
        }

        public static readonly DependencyProperty TileTextStyleProperty =
            DependencyProperty.Register("TileTextStyle", typeof(Style), typeof(RollingTile),
            new PropertyMetadata(null));

        public Style TileTextStyle
        {
            get { return (Style)GetValue(TileTextStyleProperty); }
            set { SetValue(TileTextStyleProperty, value); }
        }

        /// <summary>
        /// Property path, read on the visible item, whose value becomes the logo image through
        /// ProviderToLogoConverter; an empty path leaves the logo unbound.
        /// </summary>
        public static readonly DependencyProperty ImageSourceBindingProperty =
            DependencyProperty.Register("ImageSourceBinding", typeof(string), typeof(RollingTile),
            new PropertyMetadata(string.Empty));

        public string ImageSourceBinding
        {
            get { return (string)GetValue(ImageSourceBindingProperty); }
            set { SetValue(ImageSourceBindingProperty, value); }
        }

        public RollingTile()
        {
            this.DefaultStyleKey = typeof(RollingTile);
            this.Generator = new Random();
            this.Loaded += RollingTile_Loaded;
            this.Unloaded += RollingTile_Unloaded;
            this.SizeChanged += RollingTile_SizeChanged;
        }

        /// <summary>
        /// Stops rolling while off screen so Completed no longer restarts the storyboard; the next
        /// Loaded builds a fresh one.
        /// </summary>
        private void RollingTile_Unloaded(object sender, RoutedEventArgs e)
        {
            if (RollingStoryboard != null)
            {
                RollingStoryboard.Stop();
            }
        }

        /// <summary>
        /// A missing template part is stored as null, and every method that uses it skips that
        /// part.
        /// </summary>
        protected override void OnApplyTemplate()
        {
            TitleElement = GetTemplateChild(TitleElementName) as TextBlock;
            TitleBandElement = GetTemplateChild(TitleBandElementName) as Border;
            LogoElement = GetTemplateChild(LogoElementName) as Image;
            LogoBandElement = GetTemplateChild(LogoBandElementName) as Border;
            RollingElement = GetTemplateChild(RollingElementName) as Canvas;
            // Sets the bands to match the current index, collapsing them while a title page shows.
            SetBinding();
            base.OnApplyTemplate();
        }

        private void RollingTile_Loaded(object sender, RoutedEventArgs e)
        {
            // Panel stays null until a container has been prepared, and with no items there is
            // nothing to roll.
            if (Panel == null || Items.Count == 0)
            {
                return;
            }

            // A tile loaded again, as on a cached page, drops the title pages of its last load and
            // rolls again from the leading title page, which carries no item and no detail link.
            foreach (var oldTitle in Panel.Children.OfType<RollingTileTitle>().ToList())
            {
                Panel.Children.Remove(oldTitle);
            }
            CurrentIndex = 0;
            RollingTileSharedInfo.RollingPlaceToDetailUrl[(Items.FirstOrDefault() as Channel).Place] = "";
            SetBinding();

            // The leading and trailing title pages look the same, so the jump from the last back
            // to the first is invisible. With 3 items the panel holds title, item 1, item 2, item
            // 3, title.
            var firstTitle = new RollingTileTitle
            {
                Width = ActualWidth,
                Height = ActualHeight,
                Title = TileTitle,
                TitleStyle = TileTitleTextStyle
            };
            Panel.Children.Insert(0, firstTitle);

            var lastTitle = new RollingTileTitle
            {
                Width = ActualWidth,
                Height = ActualHeight,
                Title = TileTitle,
                TitleStyle = TileTitleTextStyle
            };
            Panel.Children.Add(lastTitle);

            // A fresh transform at Y 0 replaces the one set in PrepareContainerForItemOverride, so
            // rolling starts on the leading title.
            RollingTranslation = new TranslateTransform { X = 0, Y = 0 };
            Panel.RenderTransform = RollingTranslation;

            // By moves one tile height up from wherever Y stands, so the same animation serves
            // every step; BackEase overshoots slightly before settling.
            var animation = new DoubleAnimation
            {
                By = -ActualHeight,
                Duration = TimeSpan.FromMilliseconds(500),
                EasingFunction = new BackEase { EasingMode = EasingMode.EaseOut, Amplitude = 0.25 }
            };
            Storyboard.SetTarget(animation, RollingTranslation);
            Storyboard.SetTargetProperty(animation, "Y");

            RollingStoryboard = new Storyboard();
            SetDelay(RollingStoryboard);
            RollingStoryboard.Completed += RollingAnimation_Completed;
            RollingStoryboard.Children.Add(animation);
            RollingStoryboard.Begin();
        }

        private void RollingAnimation_Completed(object sender, object e)
        {
            // With 3 items, the fourth completion leaves Y at minus four heights on the trailing
            // title, CurrentIndex becomes 4, which is Count + 1, and Y snaps back to 0 onto the
            // identical leading title.
            CurrentIndex++;
            if (CurrentIndex == Items.Count + 1)
            {
                CurrentIndex = 0;
                RollingTranslation.Y = 0;
                var channel = Items.FirstOrDefault() as Channel;
                RollingTileSharedInfo.RollingPlaceToDetailUrl[channel.Place] = "";
            }
            else
            {
                // Index 1 to Count maps to item CurrentIndex - 1, and its detail link is published
                // under its place while it is in view.
                var channel = Items.ElementAt(CurrentIndex - 1) as Channel;
                RollingTileSharedInfo.RollingPlaceToDetailUrl[channel.Place] = channel.DetailUrl;
            }
            SetBinding();
            // A new random pause is drawn before each restart.
            SetDelay(RollingStoryboard);
            RollingStoryboard.Begin();
        }

        private void RollingTile_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (RollingElement != null)
            {
                // The clip hides the pages above and below the visible one.
                if (RollingElement.Clip == null)
                {
                    RollingElement.Clip = new RectangleGeometry();
                }
                RollingElement.Clip.Rect = new Rect { Height = e.NewSize.Height, Width = e.NewSize.Width, X = 0, Y = 0 };
            }

            // Item containers are resized so that each one still fills exactly one step of the
            // animation.
            foreach (var item in Items)
            {
                var container = ItemContainerGenerator.ContainerFromItem(item) as RollingTileItem;
                if (container != null)
                {
                    container.Width = e.NewSize.Width;
                    container.Height = e.NewSize.Height;
                }
            }
        }

        /// <summary>
        /// Items that already are RollingTileItem serve as their own containers.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is RollingTileItem;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            // Containers take the tile's size so every page is as tall as one animation step.
            var container = new RollingTileItem
            {
                Width = ActualWidth,
                Height = ActualHeight
            };
            if (ItemContainerStyle != null)
            {
                container.Style = ItemContainerStyle;
            }
            return container;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if (Panel == null)
            {
                // The items host panel is expected to be a StackPanel; it is captured once, from
                // the first container prepared.
                Panel = VisualTreeHelper.GetParent(element) as StackPanel;
                Panel.RenderTransform = new TranslateTransform { Y = 0 };
            }
            base.PrepareContainerForItemOverride(element, item);
        }

        private void SetDelay(Storyboard sb)
        {
            // Next excludes its upper bound, so factor is 1 to 9 and the pause is 3 to 27 seconds.
            int factor = Generator.Next(1, 10);
            sb.BeginTime = TimeSpan.FromMilliseconds(3000 * factor);
        }

        private void SetBinding()
        {
            // Only an index that points at an item (1 to Count) binds and shows the bands; 0 and
            // Count + 1 are title pages and collapse them.
            if (CurrentIndex > 0 && CurrentIndex <= Items.Count)
            {
                var source = Items.ElementAt(CurrentIndex - 1);

                if (TitleElement != null && !string.IsNullOrEmpty(TitleBinding))
                {
                    var titleBinding = new Binding
                    {
                        Path = new PropertyPath(TitleBinding),
                        Source = source
                    };
                    TitleElement.SetBinding(TextBlock.TextProperty, titleBinding);
                }

                if (LogoElement != null && !string.IsNullOrEmpty(ImageSourceBinding))
                {
                    var logoBinding = new Binding
                    {
                        Path = new PropertyPath(ImageSourceBinding),
                        Source = source,
                        Converter = new ProviderToLogoConverter()
                    };
                    LogoElement.SetBinding(Image.SourceProperty, logoBinding);
                }

                SetBandsVisibility(true);
                return;
            }
            SetBandsVisibility(false);
        }

        private void SetBandsVisibility(bool isVisible)
        {
            if (TitleBandElement != null)
            {
                TitleBandElement.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            }
            if (LogoBandElement != null)
            {
                LogoBandElement.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
