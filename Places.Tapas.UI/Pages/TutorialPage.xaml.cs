using System;
using System.Collections.Generic;
using System.Linq;
using Windows.UI.Core;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Places.Tapas.UI.Controls;
using Windows.Media.PlayTo;
using Windows.Storage;
using Windows.Storage.Search;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.Pages                
{
    /// <summary>
    /// A page that displays the tutorial of the Tapas app
    /// </summary>
    public sealed partial class TutorialPage : LayoutAwarePage
    {
        private List<string> imagesList;
        /// <summary>
        /// Handles the media casting.
        /// </summary>
        PlayToManager playToManager;

        /// <summary>
        /// The dispatcher that will allow us to call UI methods
        /// from non-UI threads.
        /// </summary>
        CoreDispatcher dispatcher;

        /// <summary>
        /// Page Constructor
        /// </summary>
        public TutorialPage()
        {
            // The list is created before Load adds names to it and binds it to the Playlist.
            imagesList = new List<string>();
            this.InitializeComponent();
            Window.Current.SizeChanged += Current_SizeChanged;
        }

        /// <summary>
        /// Handles window size changes: when the window is no longer full screen
        /// landscape the tutorial is left.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Current_SizeChanged(object sender, WindowSizeChangedEventArgs e)
        {
                   // Any view other than full-screen landscape, such as snapped, filled or
                   // portrait, ends the tutorial.
                   if (ApplicationView.Value != ApplicationViewState.FullScreenLandscape)
                       SkipButton_Click(null, null);
        }

        /// <summary>
        /// A DispatcherTimer that will be used to progress the Playlist by triggering
        /// the next button click.
        /// </summary>
        DispatcherTimer playlistTimer;

        /// <summary>
        /// Plays the next image in the playlist when the playlistTimer ticks.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void playlistTimer_Tick(object sender, object e)
        {
            // The tick reuses the Next handler, so the button states stay in step with the slide.
            if (this.imagesList != null)
                this.NextButton_Click(null, null);
        }

        /// <summary>
        /// A handler of the SourceRequested event. PlayToSourceRequestedEventArgs
        /// is accepted to give a controlling app provide a media stream
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void PlayToManager_SourceRequested(PlayToManager sender, PlayToSourceRequestedEventArgs args)
        {
            // we need to get a deferral becasue we need to wait
            // for the source to be returned from the dispatcher call below
            Windows.Media.PlayTo.PlayToSourceDeferral deferral = args.SourceRequest.GetDeferral();

            // call the UI thread to get the media
            dispatcher.RunAsync(CoreDispatcherPriority.Normal, () =>
            {
                // the source is taken from the image element shown on the page,
                // so it has to be read on the UI thread
                args.SourceRequest.SetSource(this.ImageSource.PlayToSource
                    );
                // The device waits for the source until the deferral completes, so Complete is
                // called only after SetSource has run on the UI thread.
                deferral.Complete();
            }
            );
        }

        /// <summary>
        /// Load the images to be played in the tutorial
        /// </summary>
        async void Load()
        {                    
            var installedLocation = Windows.ApplicationModel.Package.Current.InstalledLocation;
            StorageFolder picturesFolder = await installedLocation.GetFolderAsync("Assets\\Images\\Tutorial\\");
            // Sorting by name sets the slide order, so the file names decide the sequence.
            var files = await picturesFolder.GetFilesAsync(CommonFileQuery.OrderByName);
            foreach (var file in files)
            {
                // Only the scale-100 files are kept, so each picture appears once even when
                // scale-140 or scale-180 copies sit in the folder. Removing the qualifier leaves
                // the plain resource name, for example "step1.scale-100.png" becomes "step1.png",
                // and the ms-appx URI then picks the file that matches the display scale.
                if (file.Name.Contains("scale-100."))
                    this.imagesList.Add(file.Name.Replace("scale-100.", string.Empty));
            }
            this.Playlist.ItemsSource = imagesList;
            // SelectedIndex is -1 before anything is chosen, so this first advance computes -1 + 1
            // = 0. It selects the first slide, which raises SelectionChanged to show the picture
            // and hides the header.
            NextButton_Click(null, null);
        }
         
        /// <summary>
        /// Invoked when this page is about to be displayed in a Frame.
        /// </summary>
        /// <param name="e">Event data that describes how this page was reached.  The Parameter
        /// property is typically used to configure the page.</param>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            base.OnNavigatedTo(e);

            // for casting
            this.dispatcher = Window.Current.CoreWindow.Dispatcher;

            //for the Playlist
            this.playlistTimer = new DispatcherTimer();
            // Each tick moves the slideshow forward by one slide every 10 seconds and wraps in the
            // same way as Next.
            this.playlistTimer.Interval = new TimeSpan(0, 0, 10);
            this.playlistTimer.Tick += playlistTimer_Tick;
            this.playlistTimer.Start();

            // Hook up the PlayToSourceRequested with our PlayToManager
            this.playToManager = PlayToManager.GetForCurrentView();
            // The handler uses the dispatcher, so the dispatcher is assigned before this
            // subscription.
            this.playToManager.SourceRequested += PlayToManager_SourceRequested;

            Load();
        }

        /// <summary>
        /// Invoked when this page is no longer displayed.
        /// </summary>
        /// <param name="e">Event data that describes how this page was reached.  The Parameter
        /// property is typically used to configure the page.</param>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            // This removes the handler that was added in OnNavigatedTo, so the manager for this
            // view no longer asks this page for a source.
            base.OnNavigatedFrom(e);
            // unhook any media devices that are waiting for Media elements to be
            // sent from us
            this.playToManager.SourceRequested -= PlayToManager_SourceRequested;
            this.playlistTimer.Stop();
            Window.Current.SizeChanged -= Current_SizeChanged;
        }

        /// <summary>
        /// Invoked when the Skip button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SkipButton_Click(object sender, RoutedEventArgs e)
        {
            // Without a back entry in the frame, the page stays where it is.
            if (Frame.CanGoBack)
                Frame.GoBack();
        }

        /// <summary>
        /// Invoked when the Previous button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PreviousButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Playlist != null)
            {
                // Before the first item the index wraps to the last one. With 5 items, stepping
                // back from 0 gives 4.
                Playlist.SelectedIndex = Playlist.SelectedIndex - 1 >= 0 ? Playlist.SelectedIndex - 1 : Playlist.Items.Count - 1;
                SetButtonEnabled();
            }
        }

        /// <summary>
        /// Sets the visibility of the Previous and Next Buttons based on the 
        /// index position of the selected Playlist Item.
        /// </summary>
        void SetButtonEnabled()
        {
            // The last-slide test runs before the first-slide test. With one picture, index 0 is
            // also Count - 1, so this branch wins: Next is hidden, Previous is shown, and the
            // header visibility is not changed.
            if (Playlist.SelectedIndex == (Playlist.Items.Count - 1))
            {
                NextButton.IsEnabled = false;
                NextButton.Visibility = Visibility.Collapsed;
                // This branch leaves the header as the previous slide set it, so the header is
                // shown only when the last slide is reached from a middle slide.
                PreviousButton.IsEnabled = true;
                PreviousButton.Visibility = Visibility.Visible;
            }
            else if (Playlist.SelectedIndex == 0)
            {
                NextButton.IsEnabled = true;
                NextButton.Visibility = Visibility.Visible;
                PreviousButton.IsEnabled = false;
                PreviousButton.Visibility = Visibility.Collapsed;
                // The back button, title and logo are hidden only on the first slide.
                GoBackButton.Visibility = Visibility.Collapsed;
                PageTitle.Visibility = Visibility.Collapsed;
                Logo.Visibility = Visibility.Collapsed;
            }
            else
            {
                NextButton.IsEnabled = true;
                NextButton.Visibility = Visibility.Visible;
                PreviousButton.IsEnabled = true;
                PreviousButton.Visibility = Visibility.Visible;
                GoBackButton.Visibility = Visibility.Visible;
                PageTitle.Visibility = Visibility.Visible;
                Logo.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Invoked when the Next button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NextButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.Playlist != null)
            {
                // Past the last item the index wraps to 0. From the unselected state, -1 + 1 gives
                // 0.
                Playlist.SelectedIndex = Playlist.SelectedIndex + 1 < Playlist.Items.Count ? Playlist.SelectedIndex + 1 : 0;
                SetButtonEnabled();
            }
        }

        /// <summary>
        /// Invoked when the SelectedItem of the Playlist been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Playlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {           
            // The selected item is the name with its scale qualifier removed, which is joined to
            // the tutorial folder URI.
            if (this.Playlist != null)
                this.ImageSource.Source = new Windows.UI.Xaml.Media.Imaging.BitmapImage(new Uri("ms-appx:///Assets/Images/Tutorial/" + Playlist.SelectedItem));
        }  
    }    
}
