/*
 * Builds one ChannelViewModel per model channel and tracks the selected one. Edits to the selected
 * channel are raised as a "ChannelsViewModel" change, which MainViewModel counts as unsent edits.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Core.Resources;
    using Core.Settings;

    public class ChannelsViewModel : PropertyChangedBase
    {
        private ChannelViewModel selectedChannel;

        public ChannelsViewModel(IEnumerable<Channel> channels)
        {
            Channels = new BindableCollection<ChannelViewModel>();
            foreach (var channel in channels)
            {
                Channels.Add(new ChannelViewModel(channel));
            }
            
            // Wraps the live Channels collection, so later additions show through. Because the
            // property is static, each new instance replaces it, and it reflects the most recently
            // built ChannelsViewModel.
            AllChannels = new ReadOnlyCollection<ChannelViewModel>(Channels);

            // Null when there are no channels.
            SelectedChannel = Channels.FirstOrDefault();
        }

        public static IReadOnlyCollection<ChannelViewModel> AllChannels { get; private set; }

        public IObservableCollection<ChannelViewModel> Channels { get; private set; }
        public ChannelViewModel SelectedChannel
        {
            get { return selectedChannel; }
            set {
                // The handler is moved from the old selection to the new one, so only the
                // currently selected channel's edits are forwarded.
                if (selectedChannel != null)
                {
                    selectedChannel.PropertyChanged -= SelectedChannelOnPropertyChanged;
                }

                selectedChannel = value;
                NotifyOfPropertyChange("SelectedChannel");

                if (selectedChannel != null)
                {
                    selectedChannel.PropertyChanged += SelectedChannelOnPropertyChanged;
                }
            }
        }

        private void SelectedChannelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            NotifyOfPropertyChange("ChannelsViewModel");
        }
    }
}
