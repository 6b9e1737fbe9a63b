using System;
using System.Collections.Generic;
using Places.Tapas.UI.Controls;
using Places.Tapas.UI.Model;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Navigation;

namespace Places.Tapas.UI.Pages
{
    /// <summary>
    /// The results across places of the query in the "search" parameter.
    /// </summary>
    public sealed partial class SearchPage : ThemePage
    {
        public SearchPage()
        {
            this.InitializeComponent();
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            LoadTheme(typeof(Search));
            this.DataContext = this.Theme;
            string query = ((IDictionary<string, string>)e.Parameter)["search"];
            this.QueryText.Text = query;
            this.ProgressRing.Start();
            this.GroupsView.ItemsSource = await new SearchDataService().Search(query, this.Theme);
            this.ProgressRing.Stop();
            this.ProgressRing.Visibility = Visibility.Collapsed;
        }

        private void Item_ActionRaised(object sender, EventArgs e)
        {
            ChannelHubPage.OpenItem((HubItem)((ContentWrapper)sender).Content, this.PlayerHost);
        }
    }
}
