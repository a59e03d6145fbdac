/*
 * Wraps one Channel for binding: name editing comes from UnitViewModel, and IsTwoWay writes
 * straight to the model. It also adds itself to or removes itself from a group's channel list.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Core.Settings;

    public class ChannelViewModel : UnitViewModel
    {
        public readonly Channel Channel;

        public ChannelViewModel(Channel channel)
            : base(channel)
        {
            Channel = channel;
        }

        public bool IsTwoWay
        {
            get { return Channel.IsTwoWay; }
            set
            {
                Channel.IsTwoWay = value;
                NotifyOfPropertyChange("IsTwoWay");
            }
        }

        public void AddToGroup(GroupViewModel groupViewModel)
        {
            // Adds without checking whether the channel is already in the group.
            groupViewModel.Channels.Add(this);
        }

        public void RemoveFromGroup(GroupViewModel groupViewModel)
        {
            // Checks first, so removing a channel that is not in the group does nothing.
            if (groupViewModel.Channels.Contains(this))
            {
                groupViewModel.Channels.Remove(this);
            }
        }
    }
}
