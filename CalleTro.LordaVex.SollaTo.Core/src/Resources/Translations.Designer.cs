namespace CalleTro.LordaVex.SollaTo.Core.Resources {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobu o silnie określonym typie do wyszukiwania zlokalizowanych ciągów itd.
    /// </summary>
    // Ten kod został wygenerowany automatycznie przez klasę StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć składową, edytuj plik ResX i ponownie uruchom narzędzie ResGen
    // z opcją /str lub ponownie uruchom narzędzie Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Translations {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Translations() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie używanej przez tę klasę klasy ResourceManager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalleTro.LordaVex.SollaTo.Core.Resources.Translations", typeof(Translations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobów za pomocą tej klasy wyszukiwania zasobów o silnych typach.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Actualization.
        /// </summary>
        public static string Actualization {
            get {
                return ResourceManager.GetString("Actualization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application settings.
        /// </summary>
        public static string ApplicationSettings {
            get {
                return ResourceManager.GetString("ApplicationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Albenor Motor UC 3.
        /// </summary>
        public static string ApplicationTitle {
            get {
                return ResourceManager.GetString("ApplicationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic report.
        /// </summary>
        public static string AutoReport {
            get {
                return ResourceManager.GetString("AutoReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set the time in the hardware.
        /// </summary>
        public static string AutoSteering {
            get {
                return ResourceManager.GetString("AutoSteering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do not use Smart Dubplic Update for the selected port.
        /// </summary>
        public static string ButtonNotPressedDescription {
            get {
                return ResourceManager.GetString("ButtonNotPressedDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Button not pressed.
        /// </summary>
        public static string ButtonNotPressedTitle {
            get {
                return ResourceManager.GetString("ButtonNotPressedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel.
        /// </summary>
        public static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channels.
        /// </summary>
        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose port.
        /// </summary>
        public static string ChoosePort {
            get {
                return ResourceManager.GetString("ChoosePort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose the port on which the device is connected.
        /// </summary>
        public static string ChoosePortDescription {
            get {
                return ResourceManager.GetString("ChoosePortDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to City.
        /// </summary>
        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update file is damaged! MMC cannot read its contents.
        /// </summary>
        public static string CorruptedUpdateFile {
            get {
                return ResourceManager.GetString("CorruptedUpdateFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current version.
        /// </summary>
        public static string CurrentVersion {
            get {
                return ResourceManager.GetString("CurrentVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Czech.
        /// </summary>
        public static string Czech {
            get {
                return ResourceManager.GetString("Czech", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily.
        /// </summary>
        public static string Daily {
            get {
                return ResourceManager.GetString("Daily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to developed by.
        /// </summary>
        public static string DevelopedBy {
            get {
                return ResourceManager.GetString("DevelopedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose port manually.
        /// </summary>
        public static string DeviceNotFound {
            get {
                return ResourceManager.GetString("DeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There is no Albenor Motor UC 3 unit on the serial ports available.
        /// </summary>
        public static string DeviceNotFoundDescription {
            get {
                return ResourceManager.GetString("DeviceNotFoundDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Down.
        /// </summary>
        public static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save uploaded settings to PC.
        /// </summary>
        public static string DownloadFromRemote {
            get {
                return ResourceManager.GetString("DownloadFromRemote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English.
        /// </summary>
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error details.
        /// </summary>
        public static string ErrorDetails {
            get {
                return ResourceManager.GetString("ErrorDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save &apos;{0}&apos; settings.
        /// </summary>
        public static string ErrorSavingSettings {
            get {
                return ResourceManager.GetString("ErrorSavingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Everyday.
        /// </summary>
        public static string Everyday {
            get {
                return ResourceManager.GetString("Everyday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware management.
        /// </summary>
        public static string FirmwareManagement {
            get {
                return ResourceManager.GetString("FirmwareManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Friday.
        /// </summary>
        public static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic operating time.
        /// </summary>
        public static string GlobalAutomaticSettings {
            get {
                return ResourceManager.GetString("GlobalAutomaticSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups.
        /// </summary>
        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTC-2 update package.
        /// </summary>
        public static string HTC2UpdatePackage {
            get {
                return ResourceManager.GetString("HTC2UpdatePackage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Illegal character  &apos;{0}&apos;.
        /// </summary>
        public static string IllegalCharacter {
            get {
                return ResourceManager.GetString("IllegalCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot rename to &quot;{0}&quot;.
        ///
        ///{1}.
        /// </summary>
        public static string IllegalNameMessage {
            get {
                return ResourceManager.GetString("IllegalNameMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Albenor Motor UC 3.
        /// </summary>
        public static string Intro {
            get {
                return ResourceManager.GetString("Intro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTC-2 configuration and firmware upgrade software.
        /// </summary>
        public static string IntroDescription {
            get {
                return ResourceManager.GetString("IntroDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected file does not work as a configuration file for this program.
        /// </summary>
        public static string InvalidFileFormat {
            get {
                return ResourceManager.GetString("InvalidFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        public static string IsEnabled {
            get {
                return ResourceManager.GetString("IsEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latitude.
        /// </summary>
        public static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load settings from file.
        /// </summary>
        public static string LoadFromFile {
            get {
                return ResourceManager.GetString("LoadFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading settings.
        /// </summary>
        public static string LoadingSettings {
            get {
                return ResourceManager.GetString("LoadingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to discard changes losing?
        /// </summary>
        public static string LoadingSettingsConfirmation {
            get {
                return ResourceManager.GetString("LoadingSettingsConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to load &apos;{0}&apos; settings.
        /// </summary>
        public static string LoadSettingsError {
            get {
                return ResourceManager.GetString("LoadSettingsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location.
        /// </summary>
        public static string LocationSettings {
            get {
                return ResourceManager.GetString("LocationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Longitude.
        /// </summary>
        public static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manual report.
        /// </summary>
        public static string ManualReport {
            get {
                return ResourceManager.GetString("ManualReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monday.
        /// </summary>
        public static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 0.
        /// </summary>
        public static string NameChannel0 {
            get {
                return ResourceManager.GetString("NameChannel0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 1.
        /// </summary>
        public static string NameChannel1 {
            get {
                return ResourceManager.GetString("NameChannel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 10.
        /// </summary>
        public static string NameChannel10 {
            get {
                return ResourceManager.GetString("NameChannel10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 11.
        /// </summary>
        public static string NameChannel11 {
            get {
                return ResourceManager.GetString("NameChannel11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 12.
        /// </summary>
        public static string NameChannel12 {
            get {
                return ResourceManager.GetString("NameChannel12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 13.
        /// </summary>
        public static string NameChannel13 {
            get {
                return ResourceManager.GetString("NameChannel13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 14.
        /// </summary>
        public static string NameChannel14 {
            get {
                return ResourceManager.GetString("NameChannel14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 15.
        /// </summary>
        public static string NameChannel15 {
            get {
                return ResourceManager.GetString("NameChannel15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 16.
        /// </summary>
        public static string NameChannel16 {
            get {
                return ResourceManager.GetString("NameChannel16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 17.
        /// </summary>
        public static string NameChannel17 {
            get {
                return ResourceManager.GetString("NameChannel17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 18.
        /// </summary>
        public static string NameChannel18 {
            get {
                return ResourceManager.GetString("NameChannel18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 19.
        /// </summary>
        public static string NameChannel19 {
            get {
                return ResourceManager.GetString("NameChannel19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 2.
        /// </summary>
        public static string NameChannel2 {
            get {
                return ResourceManager.GetString("NameChannel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 20.
        /// </summary>
        public static string NameChannel20 {
            get {
                return ResourceManager.GetString("NameChannel20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 21.
        /// </summary>
        public static string NameChannel21 {
            get {
                return ResourceManager.GetString("NameChannel21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 22.
        /// </summary>
        public static string NameChannel22 {
            get {
                return ResourceManager.GetString("NameChannel22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 23.
        /// </summary>
        public static string NameChannel23 {
            get {
                return ResourceManager.GetString("NameChannel23", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 3.
        /// </summary>
        public static string NameChannel3 {
            get {
                return ResourceManager.GetString("NameChannel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 4.
        /// </summary>
        public static string NameChannel4 {
            get {
                return ResourceManager.GetString("NameChannel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 5.
        /// </summary>
        public static string NameChannel5 {
            get {
                return ResourceManager.GetString("NameChannel5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 6.
        /// </summary>
        public static string NameChannel6 {
            get {
                return ResourceManager.GetString("NameChannel6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 7.
        /// </summary>
        public static string NameChannel7 {
            get {
                return ResourceManager.GetString("NameChannel7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 8.
        /// </summary>
        public static string NameChannel8 {
            get {
                return ResourceManager.GetString("NameChannel8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel 9.
        /// </summary>
        public static string NameChannel9 {
            get {
                return ResourceManager.GetString("NameChannel9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 0.
        /// </summary>
        public static string NameGroup0 {
            get {
                return ResourceManager.GetString("NameGroup0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 1.
        /// </summary>
        public static string NameGroup1 {
            get {
                return ResourceManager.GetString("NameGroup1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 10.
        /// </summary>
        public static string NameGroup10 {
            get {
                return ResourceManager.GetString("NameGroup10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 11.
        /// </summary>
        public static string NameGroup11 {
            get {
                return ResourceManager.GetString("NameGroup11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 2.
        /// </summary>
        public static string NameGroup2 {
            get {
                return ResourceManager.GetString("NameGroup2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 3.
        /// </summary>
        public static string NameGroup3 {
            get {
                return ResourceManager.GetString("NameGroup3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 4.
        /// </summary>
        public static string NameGroup4 {
            get {
                return ResourceManager.GetString("NameGroup4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 5.
        /// </summary>
        public static string NameGroup5 {
            get {
                return ResourceManager.GetString("NameGroup5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 6.
        /// </summary>
        public static string NameGroup6 {
            get {
                return ResourceManager.GetString("NameGroup6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 7.
        /// </summary>
        public static string NameGroup7 {
            get {
                return ResourceManager.GetString("NameGroup7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 8.
        /// </summary>
        public static string NameGroup8 {
            get {
                return ResourceManager.GetString("NameGroup8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group 9.
        /// </summary>
        public static string NameGroup9 {
            get {
                return ResourceManager.GetString("NameGroup9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Plug in the device or unplug the USB cable.
        /// </summary>
        public static string PlugInTheDeviceOrUnplug {
            get {
                return ResourceManager.GetString("PlugInTheDeviceOrUnplug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Polish.
        /// </summary>
        public static string Polish {
            get {
                return ResourceManager.GetString("Polish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update has been completed successfully. The device has been restarted.
        /// </summary>
        public static string ProgrammingCompleted {
            get {
                return ResourceManager.GetString("ProgrammingCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The update was not complete!.
        /// </summary>
        public static string ProgrammingFailure {
            get {
                return ResourceManager.GetString("ProgrammingFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wait until the end of programming.
        ///
        ///Do not turn off your computer, disconnect the cable or leave this site until the end of programming.
        ///
        ///Careless behavior during upgrade may result in damage to the device..
        /// </summary>
        public static string ProgrammingPageDescription {
            get {
                return ResourceManager.GetString("ProgrammingPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programming.
        /// </summary>
        public static string ProgrammingPageTitle {
            get {
                return ResourceManager.GetString("ProgrammingPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string ProgramVersion {
            get {
                return ResourceManager.GetString("ProgramVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Random.
        /// </summary>
        public static string Random {
            get {
                return ResourceManager.GetString("Random", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MMC ready to update.
        /// </summary>
        public static string ReadyToUpdateTitle {
            get {
                return ResourceManager.GetString("ReadyToUpdateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote communication.
        /// </summary>
        public static string RemoteCommunication {
            get {
                return ResourceManager.GetString("RemoteCommunication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click the button &quot;program&quot; in the remote.
        /// </summary>
        public static string RemoteDetectionDescription {
            get {
                return ResourceManager.GetString("RemoteDetectionDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for connection with the remote.
        /// </summary>
        public static string RemoteDetectionTitle {
            get {
                return ResourceManager.GetString("RemoteDetectionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report settings.
        /// </summary>
        public static string ReportSettings {
            get {
                return ResourceManager.GetString("ReportSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Return to default name.
        /// </summary>
        public static string ResetToDefaultName {
            get {
                return ResourceManager.GetString("ResetToDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can not update.
        /// </summary>
        public static string RunRecoveryWizard {
            get {
                return ResourceManager.GetString("RunRecoveryWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Looking like the unit was damaged during the upgrade. Click &quot;Next&quot; to run the update wizard..
        /// </summary>
        public static string RunRecoveryWizardDetails {
            get {
                return ResourceManager.GetString("RunRecoveryWizardDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Russian.
        /// </summary>
        public static string Russian {
            get {
                return ResourceManager.GetString("Russian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saturday.
        /// </summary>
        public static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The configuration has been saved correctly.
        /// </summary>
        public static string SavedConfiguration {
            get {
                return ResourceManager.GetString("SavedConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save settings to file.
        /// </summary>
        public static string SaveToFile {
            get {
                return ResourceManager.GetString("SaveToFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving settings.
        /// </summary>
        public static string SavingSettings {
            get {
                return ResourceManager.GetString("SavingSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings management.
        /// </summary>
        public static string SettingsManagement {
            get {
                return ResourceManager.GetString("SettingsManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sunday.
        /// </summary>
        public static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thursday.
        /// </summary>
        public static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time.
        /// </summary>
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daylight saving time.
        /// </summary>
        public static string TimeDst {
            get {
                return ResourceManager.GetString("TimeDst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time settings.
        /// </summary>
        public static string TimeSettings {
            get {
                return ResourceManager.GetString("TimeSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard time.
        /// </summary>
        public static string TimeStandard {
            get {
                return ResourceManager.GetString("TimeStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time zone.
        /// </summary>
        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total progress: .
        /// </summary>
        public static string TotalProgress {
            get {
                return ResourceManager.GetString("TotalProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuesday.
        /// </summary>
        public static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Two-way.
        /// </summary>
        public static string TwoWay {
            get {
                return ResourceManager.GetString("TwoWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up.
        /// </summary>
        public static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automatic update.
        /// </summary>
        public static string UpdateAutomatically {
            get {
                return ResourceManager.GetString("UpdateAutomatically", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update from LAN.
        /// </summary>
        public static string UpgradeFromFile {
            get {
                return ResourceManager.GetString("UpgradeFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update from the Internet.
        /// </summary>
        public static string UpgradeFromInternet {
            get {
                return ResourceManager.GetString("UpgradeFromInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading external memory content.
        /// </summary>
        public static string UploadingFlashMemoryContent {
            get {
                return ResourceManager.GetString("UploadingFlashMemoryContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploading internal firmware!.
        /// </summary>
        public static string UploadingInternalFirmware {
            get {
                return ResourceManager.GetString("UploadingInternalFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload to remote.
        /// </summary>
        public static string UploadToRemote {
            get {
                return ResourceManager.GetString("UploadToRemote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please wait.
        /// </summary>
        public static string Wait {
            get {
                return ResourceManager.GetString("Wait", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wednesday.
        /// </summary>
        public static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly.
        /// </summary>
        public static string Weekly {
            get {
                return ResourceManager.GetString("Weekly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt; _Back.
        /// </summary>
        public static string WizardBack {
            get {
                return ResourceManager.GetString("WizardBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string WizardCancel {
            get {
                return ResourceManager.GetString("WizardCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating failed. To try once more, select the button &quot;Repeat&quot;.
        /// </summary>
        public static string WizardFailureDescription {
            get {
                return ResourceManager.GetString("WizardFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Finish.
        /// </summary>
        public static string WizardFinish {
            get {
                return ResourceManager.GetString("WizardFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next _ &gt;.
        /// </summary>
        public static string WizardNext {
            get {
                return ResourceManager.GetString("WizardNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update failed. To try once more, select the button &quot;Repeat&quot;.
        /// </summary>
        public static string WizardRecoveryFailureDescription {
            get {
                return ResourceManager.GetString("WizardRecoveryFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update to the MMC, after a failed update a short time.
        ///
        ///The update process is guided in many steps.
        ///
        ///Do not turn off your computer, disconnect the cable or leave the wizard until the end of the update.
        ///
        ///Careless behavior during upgrade may result in damage to the device.
        /// </summary>
        public static string WizardRecoveryIntroPageDescription {
            get {
                return ResourceManager.GetString("WizardRecoveryIntroPageDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repair update.
        /// </summary>
        public static string WizardRecoveryIntroPageTitle {
            get {
                return ResourceManager.GetString("WizardRecoveryIntroPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrading the software should only be started after the instructions of the person responsible for the technical condition of the unit.
        /// </summary>
        public static string WizardSoftwareInfo {
            get {
                return ResourceManager.GetString("WizardSoftwareInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update wizard.
        /// </summary>
        public static string WizardTitle {
            get {
                return ResourceManager.GetString("WizardTitle", resourceCulture);
            }
        }
    }
}
