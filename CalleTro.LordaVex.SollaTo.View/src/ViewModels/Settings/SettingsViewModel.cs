/*
 * Binds the application-wide settings object to the settings screen; each property reads from and
 * writes to it and then raises a change notification. A one-second timer advances the stored date
 * and time while IsUpdateAutomatic is true. The constructor sets that flag before starting the
 * timer, so the clock runs on its own until automatic updates are turned off. Location properties
 * are linked: choosing a city copies its coordinates into the Longitude and Latitude text
 * properties. Those properties parse and range-check input and fall back to the city's own
 * coordinates when the input cannot be used. Changing the language also tells the main view model.
 */
using System;
using System.Globalization;
using System.Timers;
using Caliburn.Micro;
using CalleTro.LordaVex.SollaTo.Core.Settings;
using CalleTro.LordaVex.SollaTo.Core.Settings.Locations;

namespace CalleTro.LordaVex.SollaTo.View.ViewModels.Settings
{
    public class SettingsViewModel : PropertyChangedBase
    {
        /// <summary>
        /// Held only so that a language change can be reported to it.
        /// </summary>
        private readonly MainViewModel mainViewModel;
        private readonly HtcSettings settings;
        /// <summary>
        /// System.Timers timer whose Elapsed handler moves Time forward by one second per tick.
        /// </summary>
        private readonly Timer timer;
        private bool isUpdateAutomatic;

        public SettingsViewModel(HtcSettings settings, MainViewModel mainViewModel)
        {
            this.settings = settings;
            this.mainViewModel = mainViewModel;
            // Set before the timer starts, so the first tick already advances the clock.
            IsUpdateAutomatic = true;

            timer = new Timer();
            timer.Interval = TimeSpan.FromSeconds(1).TotalMilliseconds;
            timer.Elapsed += OnTimerOnElapsed;
            timer.Start();
        }

        public DateTime Time
        {
            get { return settings.DateTime; }
            set
            {
                settings.DateTime = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsUpdateAutomatic { get { return isUpdateAutomatic; } set { isUpdateAutomatic = value; NotifyOfPropertyChange(); } }

        public bool IsDst
        {
            get { return settings.IsDst; }
            set
            {
                settings.IsDst = value;
                NotifyOfPropertyChange();
            }
        }

        public Language Language
        {
            get { return settings.Language; }
            set
            {
                settings.Language = value;
                NotifyOfPropertyChange();
                // Called after the new language has been stored in settings.
                mainViewModel.NotifyLanguageChange();
            }
        }

        public int RandomTime
        {
            get { return settings.RandomTime; }
            set
            {
                settings.RandomTime = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsGlobalRandom
        {
            get { return settings.IsGlobalRandom; }
            set
            {
                settings.IsGlobalRandom = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsGlobalAuto
        {
            get { return settings.IsGlobalAuto; }
            set
            {
                settings.IsGlobalAuto = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsGlobalAstro
        {
            get { return settings.IsGlobalAstro; }
            set
            {
                settings.IsGlobalAstro = value;
                NotifyOfPropertyChange();
            }
        }

        public int AstroAdjustUp
        {
            get { return settings.AstroAdjustUp; }
            set
            {
                settings.AstroAdjustUp = value;
                NotifyOfPropertyChange();
            }
        }

        public int AstroAdjustDown
        {
            get { return settings.AstroAdjustDown; }
            set
            {
                settings.AstroAdjustDown = value;
                NotifyOfPropertyChange();
            }
        }

        public TimeZoneInfo TimeZone
        {
            get { return settings.Location.TimeZoneInfo; }
            set
            {
                settings.Location.TimeZoneInfo = value;
                NotifyOfPropertyChange();
            }
        }

        public City City
        {
            get { return settings.Location.City; }
            set
            {
                settings.Location.City = value;
                NotifyOfPropertyChange();
                // Assigning through the Longitude and Latitude setters stores the city's
                // coordinates in the location and raises their notifications, so the text boxes
                // follow the chosen city.
                Longitude = settings.Location.City.Longitude.ToString(CultureInfo.CurrentCulture);
                Latitude = settings.Location.City.Latitude.ToString(CultureInfo.CurrentCulture);
            }
        }

        public string Longitude
        {
            get { return settings.Location.Longitude.ToString(CultureInfo.CurrentCulture); }
            set
            {
                try
                {
                    settings.Location.Longitude = Convert.ToDouble(value);
                    if (settings.Location.Longitude < -180 || settings.Location.Longitude > 180)
                        throw new FormatException();
                }
                catch (FormatException)
                {
                    Longitude = settings.Location.City.Longitude.ToString(CultureInfo.CurrentCulture);
                }
                NotifyOfPropertyChange();
            }
        }

        public string Latitude
        {
            get { return settings.Location.Latitude.ToString(CultureInfo.CurrentCulture); }
            set
            {
                // Same parse-and-fallback as Longitude, with a range of -90 to 90 and the city's
                // latitude as the fallback.
                try
                {
                    settings.Location.Latitude = Convert.ToDouble(value);
                    if (settings.Location.Latitude < -90 || settings.Location.Latitude > 90)
                        throw new FormatException();
                }
                catch (FormatException)
                {
                    Latitude = settings.Location.City.Latitude.ToString(CultureInfo.CurrentCulture);
                }
                NotifyOfPropertyChange();
            }
        }

        public bool IsManualReportEnabled
        {
            get { return settings.IsManualReportEnabled; }
            set
            {
                settings.IsManualReportEnabled = value;
                NotifyOfPropertyChange();
            }
        }

        public bool IsAutoReportEnabled
        {
            get { return settings.IsAutoReportEnabled; }
            set
            {
                settings.IsAutoReportEnabled = value;
                NotifyOfPropertyChange();
            }
        }

        private void OnTimerOnElapsed(object sender, ElapsedEventArgs args)
        {
            // Goes through the Time setter, so each tick updates settings.DateTime and notifies
            // bound views.
            if (IsUpdateAutomatic)
            {
                Time = Time.AddSeconds(1);
            }
        }
    }
}
