/*
 * Builds one GroupViewModel per model group, each given the channel view models of the passed
 * ChannelsViewModel. It tracks the selected group and forwards its edits as a "GroupsViewModel"
 * change, so MainViewModel sees them as unsent edits.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Caliburn.Micro;
    using Core.Settings;

    public class GroupsViewModel : PropertyChangedBase
    {
        private GroupViewModel selectedGroup;

        public GroupsViewModel(IEnumerable<Group> groups, ChannelsViewModel channelsViewModel)
        {
            Groups = new BindableCollection<GroupViewModel>();
            foreach (var group in groups)
            {
                Groups.Add(new GroupViewModel(group, channelsViewModel.Channels));
            }
            // Null when there are no groups.
            SelectedGroup = Groups.FirstOrDefault();
        }

        public IObservableCollection<GroupViewModel> Groups { get; private set; }

        public GroupViewModel SelectedGroup
        {
            get { return selectedGroup; }
            set
            {
                if (selectedGroup != null)
                {
                    selectedGroup.PropertyChanged -= SelectedGroupOnPropertyChanged;
                }

                selectedGroup = value;
                NotifyOfPropertyChange("SelectedGroup");
                if (selectedGroup != null)
                {
                    selectedGroup.PropertyChanged += SelectedGroupOnPropertyChanged;
                }

            }
        }

        /// <summary>
        /// Reads the static list on ChannelsViewModel, so it shows the channels of the most
        /// recently built ChannelsViewModel, not necessarily the one passed to this constructor.
        /// </summary>
        public IEnumerable<ChannelViewModel> AllChannels { get {return ChannelsViewModel.AllChannels; } }

        private void SelectedGroupOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            NotifyOfPropertyChange("GroupsViewModel");
        }
    }
}
