/*
 * Tells a multi-binding whether a channel belongs to a group, with the channel view model in the
 * first slot and the group view model in the second.
 */
using System;
using System.Windows.Data;
using CalleTro.LordaVex.SollaTo.View.ViewModels.Settings;
namespace CalleTro.LordaVex.SollaTo.View.Converters
{
    public class ChannelToCheckedConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var channelVm = (ChannelViewModel)values[0];
            var groupVm = (GroupViewModel)values[1];
            // If either the channel or the group is missing, the result is unchecked instead of an
            // error.
            if (groupVm == null || channelVm == null)
                return false;
            // Membership is decided by the Channels collection's Contains.
            return groupVm.Channels.Contains(channelVm);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
