/*
 * Wraps a settings Group for binding, exposing its channel membership, daily up and down hours,
 * automatic and astro flags, daily-versus-weekly mode and seven weekday plans. Each property reads
 * straight from the group, writes back to it, and then raises a change notification so bound
 * controls refresh. The Channels collection is built from the view models passed in. A
 * collection-changed handler keeps it in step with the group's own channel list, so adding or
 * removing a view model edits the group. The mode properties share one flag, so setting any of
 * them notifies the others derived from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using CalleTro.LordaVex.SollaTo.Core.Resources;
using CalleTro.LordaVex.SollaTo.Core.Settings;

namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    public class GroupViewModel : UnitViewModel
    {
        /// <summary>
        /// Astro correction limits, 59 minutes in either direction, exposed as public constants.
        /// </summary>
        public const int MaxAstroCorrection = 59;
        public const int MinAstroCorrection = -59;

        /// <summary>
        /// The two choices offered for the automatic mode; SelectedAutoMode converts between these
        /// strings and IsDailyModeActive.
        /// </summary>
        public static readonly IEnumerable<string> AutoModes = new[] { Translations.Daily, Translations.Weekly };
        private readonly Group group;

        public GroupViewModel(Group group, IEnumerable<ChannelViewModel> channelViewModels) : base(group)
        {
            this.group = group;
            Channels = new BindableCollection<ChannelViewModel>();

            // Keeps only view models whose Channel already belongs to the group, in the order the
            // caller supplied them.
            foreach (ChannelViewModel channelViewModel in channelViewModels)
            {
                if (group.Channels.Contains(channelViewModel.Channel))
                    Channels.Add(channelViewModel);
            }

            // Subscribing after the initial fill means those adds do not pass through the handler.
            Channels.CollectionChanged += ChannelsOnCollectionChanged;

            // Index 0 is Monday and index 6 is Sunday, so WeeklyModePlans must hold at least seven
            // plans or the constructor throws.
            DayPlanViewModels = new BindableCollection<DayPlanViewModel>
            {
                new DayPlanViewModel(Translations.Monday, group.WeeklyModePlans[0]),
                new DayPlanViewModel(Translations.Tuesday, group.WeeklyModePlans[1]),
                new DayPlanViewModel(Translations.Wednesday, group.WeeklyModePlans[2]),
                new DayPlanViewModel(Translations.Thursday, group.WeeklyModePlans[3]),
                new DayPlanViewModel(Translations.Friday, group.WeeklyModePlans[4]),
                new DayPlanViewModel(Translations.Saturday, group.WeeklyModePlans[5]),
                new DayPlanViewModel(Translations.Sunday, group.WeeklyModePlans[6])
            };
        }

        /// <summary>
        /// Mirrors edits to Channels onto group.Channels. Removals are applied before additions, so
        /// a replace event drops the old channel and then adds the new one. The Contains checks
        /// make a repeated remove or add of the same channel a no-op.
        /// </summary>
        private void ChannelsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs.OldItems != null)
            {
                foreach (object oldItem in notifyCollectionChangedEventArgs.OldItems)
                {
                    ChannelViewModel channelViewModel = (ChannelViewModel)oldItem;
                    if (group.Channels.Contains(channelViewModel.Channel))
                        group.Channels.Remove(channelViewModel.Channel);
                }
            }

            if (notifyCollectionChangedEventArgs.NewItems != null)
            {
                foreach (object newItem in notifyCollectionChangedEventArgs.NewItems)
                {
                    ChannelViewModel channelViewModel = (ChannelViewModel)newItem;
                    if (!group.Channels.Contains(channelViewModel.Channel))
                        group.Channels.Add(channelViewModel.Channel);
                }
            }
        }

        public IObservableCollection<ChannelViewModel> Channels { get; set; }

        /// <summary>
        /// Reads and writes the daily plan's UpHour.
        /// </summary>
        public DateTime DailyUpHour
        {
            get { return group.DailyModePlan.UpHour; }
            set
            {
                // Up and down hours are kept from matching: a value equal to the down hour is
                // pushed one minute further in the direction it moved. Example: with up 06:00 and
                // down 20:00, setting 20:00 is later than 06:00, so up becomes 20:01; starting
                // from an up hour of 22:00 it would become 19:59.
                if (value == DailyDownHour)
                {
                    if (value > group.DailyModePlan.UpHour)
                    {
                        group.DailyModePlan.UpHour = value.AddMinutes(1);
                    }
                    else
                    {
                        group.DailyModePlan.UpHour = value.AddMinutes(-1);
                    }
                }
                else
                {
                    group.DailyModePlan.UpHour = value;
                }
                NotifyOfPropertyChange();
            }
        }

        /// <summary>
        /// Same rule as DailyUpHour, mirrored onto the daily plan's DownHour.
        /// </summary>
        public DateTime DailyDownHour
        {
            get { return group.DailyModePlan.DownHour; }
            set
            {
                // Example: with down 20:00 and up 06:00, setting 06:00 is earlier than 20:00, so
                // down becomes 05:59.
                if (value == DailyUpHour)
                {
                    if (value > group.DailyModePlan.DownHour)
                    {
                        group.DailyModePlan.DownHour = value.AddMinutes(1);
                    }
                    else
                    {
                        group.DailyModePlan.DownHour = value.AddMinutes(-1);
                    }
                }
                else
                {
                    group.DailyModePlan.DownHour = value;
                }
                NotifyOfPropertyChange();
            }
        }

        public bool IsAstroActive
        {
            get { return group.IsAstroActive; }
            set
            {
                group.IsAstroActive = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsAutoActive
        {
            get { return group.IsAutoActive; }
            set
            {
                group.IsAutoActive = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsWeeklyModeActive
        {
            get { return !IsDailyModeActive; }
            // Routes through IsDailyModeActive, whose setter raises the notification for this
            // property too.
            set { IsDailyModeActive = !value; }
        }

        public bool IsDailyModeActive
        {
            get { return group.IsDailyModeActive; }
            set
            {
                group.IsDailyModeActive = value;
                // SelectedAutoMode and IsWeeklyModeActive are both derived from this flag, so they
                // are notified here as well.
                NotifyOfPropertyChange();
                NotifyOfPropertyChange(() => SelectedAutoMode);
                NotifyOfPropertyChange(() => IsWeeklyModeActive);
            }
        }

        public string SelectedAutoMode
        {
            get { return group.IsDailyModeActive ? Translations.Daily : Translations.Weekly; }
            set
            {
                // Any string other than Translations.Daily, null included, selects weekly mode.
                IsDailyModeActive = value == Translations.Daily;
                NotifyOfPropertyChange();
            }
        }

        public IObservableCollection<DayPlanViewModel> DayPlanViewModels { get; set; }
    }
}
