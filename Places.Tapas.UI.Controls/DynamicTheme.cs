/*
 * Holds a set of theme Styles and strings that views bind to, refilled per place from a XAML
 * resource dictionary. Load reads the dictionary at BaseUri plus the place's text plus ".xaml" and
 * copies each entry whose key matches a declared Style or string property name. The setters then
 * raise PropertyChanged so bound views update. BaseUri must be set before Load runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Places.Framework.Model;
using Places.Tapas.UI.Common;
using Windows.UI.Popups;
using Windows.UI.Xaml;

namespace Places.Tapas.UI.Controls
{
    public class DynamicTheme : INotifyPropertyChanged
    {
        internal DynamicTheme()
        {      
        }

        internal string BaseUri { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, so each setter's bare call reports
        /// its own property.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                // Raising only on a real change keeps bindings from refreshing when Load assigns
                // the value already held.
                if (value != title)
                {
                    title = value;                    
                    OnPropertyChanged();                    
                }
            }
        }

        private Style backStyle;
        public Style BackStyle
        {
            get { return backStyle; }
            set 
            {
                // Styles are compared by reference, so a newly loaded Style with identical setters
                // still counts as a change.
                if (value!= backStyle)
                {
                    backStyle = value;                    
                    OnPropertyChanged();                    
                }
            }
        }

        private Style channelHubBackStyle;
        public Style ChannelHubBackStyle
        {
            get { return channelHubBackStyle; }
            set 
            {
                if (value != channelHubBackStyle)
                {
                    channelHubBackStyle = value;
                    OnPropertyChanged();                    
                }
            }
        }

        private Style channelHubLogo;
        public Style ChannelHubLogo
        {
            get { return channelHubLogo; }
            set
            {
                if (value != channelHubLogo)
                {
                    channelHubLogo = value;                    
                    OnPropertyChanged();                    
                }
            }
        }

        private Style sideBand;

        public Style SideBand
        {
            get { return sideBand; }
            set 
            {
                if (value != sideBand)
                {
                    sideBand = value;                    
                    OnPropertyChanged();                    
                }

            }
        }

        private Style flipViewStyle;
        public Style FlipViewStyle
        {
            get { return flipViewStyle; }
            set 
            {
                if (value != flipViewStyle)
                {
                    flipViewStyle = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// With BaseUri B and a place whose ToString gives P, the resource URI is B + P + ".xaml",
        /// so B must end with its own separator. Keys absent from the dictionary leave the current
        /// value in place, so a theme may override only some properties.
        /// </summary>
        internal void Load(Place place)
        {
            var d = new ResourceDictionary();
            Application.LoadComponent(d, new Uri(this.BaseUri + place.ToString() + ".xaml"));

            var type = this.GetType();
            var typeInfo = type.GetTypeInfo();
            
            // DeclaredProperties skips inherited members. SetValue goes through the setters, so
            // change notification fires, and an entry of another type makes it throw.
            foreach (var property in typeInfo.DeclaredProperties.Where(o => o.PropertyType == typeof(Style)))
            {
                if (d.ContainsKey(property.Name))
                {
                    property.SetValue(this, d[property.Name]);
                }
            }

            foreach (var property in typeInfo.DeclaredProperties.Where(o => o.PropertyType == typeof(string)))
            {
                if (d.ContainsKey(property.Name))
                {
                    property.SetValue(this, d[property.Name]);
                }
            }
        }
    }
}
