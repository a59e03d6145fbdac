/*
 * Binds one day of a DayPlan with a display name. Enabled, up hour and down hour are written
 * straight to the model. The two hour setters keep UpHour no later than DownHour.
 */
namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    using System;
    using Caliburn.Micro;
    using Core.Settings;

    public class DayPlanViewModel : PropertyChangedBase
    {
        private readonly DayPlan dayPlan;
        private string dayName;

        public DayPlanViewModel(string dayName, DayPlan dayPlan)
        {
            DayName = dayName;
            this.dayPlan = dayPlan;
        }

        public string DayName
        {
            get { return dayName; }
            set
            {
                dayName = value;
                NotifyOfPropertyChange("DayName");
            }
        }

        public bool IsEnabled
        {
            get { return dayPlan.Enabled; }
            set
            {
                dayPlan.Enabled = value;
                NotifyOfPropertyChange("IsEnabled");
            }
        }

        /// <summary>
        /// A value earlier than UpHour is ignored without notice. For example, with UpHour 08:00,
        /// setting 07:00 leaves DownHour unchanged. Equal times are allowed.
        /// </summary>
        public DateTime DownHour
        {
            get { return dayPlan.DownHour; }
            set
            {
                // The comparison uses the whole DateTime, so the date part counts as well as the
                // time.
                if (value < UpHour)
                {
                    return;
                }
                dayPlan.DownHour = value;
                NotifyOfPropertyChange("DownHour");
            }
        }

        public DateTime UpHour
        {
            get { return dayPlan.UpHour; }
            set
            {
                // The mirror rule: a value later than DownHour is ignored, so UpHour can never
                // pass it.
                if (value > DownHour)
                {
                    return;
                }
                dayPlan.UpHour = value;
                NotifyOfPropertyChange("UpHour");
            }
        }
    }
}
