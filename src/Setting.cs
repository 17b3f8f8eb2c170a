/*
 * Keeps a fixed catalogue of named configuration settings and checks the values assigned to them.
 * Each Setting holds a name taken from the string constants, a flag saying whether it is
 * configured, and a string value. GetAllExisting builds a fresh, unconfigured instance for every
 * constant. GetSettingType and GetSettingTypeDetails map a name to its kind (free text or a
 * choice) and to its allowed values plus translated labels. Validate ties these together: for a
 * configured setting it checks a choice value against the list from GetSettingTypeDetails, then
 * applies number or hex-colour rules to a few named text settings, throwing an Exception with a
 * translated message at the first failure.
 */
namespace Api
{
    using System;
    using IniParser;
    using IniParser.Model;

    /// <summary>
    /// Every behaviour depends on Name through switch statements, so the constants, GetAllExisting,
    /// GetSettingType and GetSettingTypeDetails must all list the same names. A name that is
    /// present in the constants but missing from either switch makes that method throw the
    /// translated "unknown" error.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// Each constant's string is both the dictionary key in GetAllExisting and a case label in
        /// the switches. Two constants with the same string would make GetAllExisting throw on Add,
        /// and would not compile as duplicate case labels in the switches.
        /// </summary>
        public const string SettingAppcontrolSecurityAdmintoolcolor = "appcontrol-security-admintoolcolor";
        public const string SettingAppcontrolLocalisationLang = "appcontrol-localisation-lang";
        public const string SettingAppcontrolSecurityBlockmstsc = "appcontrol-security-blockmstsc";
        public const string SettingAppcontrolSecurityWebportalaccessrestrictions = "appcontrol-security-webportalaccessrestrictions";
        public const string SettingAppcontrolSecurityOnlylanrdp = "appcontrol-security-onlylanrdp";
        public const string SettingAppcontrolSecurityProgressbar = "appcontrol-security-progressbar";
        public const string SettingAppcontrolSecurityScreensaver = "appcontrol-security-screensaver";
        public const string SettingAppcontrolSecurityAlwaysdesktop = "appcontrol-security-alwaysdesktop";
        public const string SettingAppcontrolSecurityDefaultapppath = "appcontrol-security-defaultapppath";
        public const string SettingAppcontrolSecurityNodefaultapplication = "appcontrol-security-nodefaultapplication";
        public const string SettingAppcontrolSecurityTargetdirectory = "appcontrol-security-targetdirectory";
        public const string SettingAppcontrolSecurityTargetfolder = "appcontrol-security-targetfolder";
        public const string SettingAppcontrolSecurityBackgroundcolor = "appcontrol-security-backgroundcolor";
        public const string SettingAppcontrolSecurityVisualeffect = "appcontrol-security-visualeffect";
        public const string SettingAppcontrolIconsCopyallusersicons = "appcontrol-icons-copyallusersicons";
        public const string SettingAppcontrolSecurityWebexplorer = "appcontrol-security-webexplorer";
        /// <summary>
        /// These floating panel strings repeat "floatingpanel" twice, while the message keys below
        /// use "floatingpanel-messages-". Every lookup compares the exact string rather than the C#
        /// name, so the string must be copied as written.
        /// </summary>
        public const string SettingFloatingpanelDisplay = "floatingpanel-floatingpanel-display";
        public const string SettingFloatingpanelOnlyicons = "floatingpanel-floatingpanel-onlyicons";
        public const string SettingFloatingpanelDisplaylogo = "floatingpanel-floatingpanel-displaylogo";
        public const string SettingFloatingpanelTitlecloseicons = "floatingpanel-floatingpanel-titlecloseicons";
        public const string SettingFloatingpanelBkgcolor = "floatingpanel-floatingpanel-bkgcolor";
        public const string SettingFloatingpanelTextcolor = "floatingpanel-floatingpanel-textcolor";
        public const string SettingFloatingpanelSlider = "floatingpanel-floatingpanel-slider";
        public const string SettingFloatingpanelDisplayicons = "floatingpanel-floatingpanel-displayicons";
        public const string SettingFloatingpanelFolder = "floatingpanel-floatingpanel-folder";
        public const string SettingFloatingpanelDesktop = "floatingpanel-floatingpanel-desktop";
        public const string SettingFloatingpanelSize = "floatingpanel-floatingpanel-size";
        public const string SettingFloatingpanelWindowstheme = "floatingpanel-floatingpanel-windowstheme";
        public const string SettingFloatingpanelPosition = "floatingpanel-floatingpanel-position";
        public const string SettingFloatingpanelMessagesMsg1 = "floatingpanel-messages-msg1";
        public const string SettingFloatingpanelMessagesMsg2 = "floatingpanel-messages-msg2";
        public const string SettingFloatingpanelMessagesMsg3 = "floatingpanel-messages-msg3";
        public const string SettingFloatingpanelMessagesMsg4 = "floatingpanel-messages-msg4";
        public const string SettingFloatingpanelMessagesMsg5 = "floatingpanel-messages-msg5";
        public const string SettingFloatingpanelMessagesMsg6 = "floatingpanel-messages-msg6";
        public const string SettingFloatingpanelMessagesMsg7 = "floatingpanel-messages-msg7";
        public const string SettingFloatingpanelMessagesLogoff = "floatingpanel-messages-logoff";
        /// <summary>
        /// The remoteappclient keys have only two dash-separated parts, unlike the three-part
        /// appcontrol keys. Nothing in this class splits a key into parts, so only code that reads
        /// the strings depends on their shape.
        /// </summary>
        public const string SettingRemoteappclientShowinstallpopin = "remoteappclient-showinstallpopin";
        public const string SettingRemoteappclientServer = "remoteappclient-server";
        public const string SettingRemoteappclientPort = "remoteappclient-port";
        public const string SettingRemoteappclientUser = "remoteappclient-user";
        public const string SettingRemoteappclientPwd = "remoteappclient-pwd";
        public const string SettingRemoteappclientDomain = "remoteappclient-domain";
        public const string SettingRemoteappclientSpeed = "remoteappclient-speed";
        public const string SettingRemoteappclientApppath = "remoteappclient-apppath";
        public const string SettingRemoteappclientWallp = "remoteappclient-wallp";
        public const string SettingRemoteappclientMode = "remoteappclient-mode";
        public const string SettingRemoteappclientColor = "remoteappclient-color";
        public const string SettingRemoteappclientFullscreen = "remoteappclient-fullscreen";
        public const string SettingRemoteappclientWidth = "remoteappclient-width";
        public const string SettingRemoteappclientHeight = "remoteappclient-height";
        public const string SettingRemoteappclientSmartsizing = "remoteappclient-smartsizing";
        public const string SettingRemoteappclientDualscreen = "remoteappclient-dualscreen";
        public const string SettingRemoteappclientSpan = "remoteappclient-span";
        public const string SettingRemoteappclientDisk = "remoteappclient-disk";
        public const string SettingRemoteappclientSelectdisk = "remoteappclient-selectdisk";
        public const string SettingRemoteappclientPrinter = "remoteappclient-printer";
        public const string SettingRemoteappclientPrintmode = "remoteappclient-printmode";
        public const string SettingRemoteappclientCom = "remoteappclient-com";
        public const string SettingRemoteappclientSmartcard = "remoteappclient-smartcard";
        public const string SettingRemoteappclientUsb = "remoteappclient-usb";
        public const string SettingRemoteappclientSound = "remoteappclient-sound";
        public const string SettingRemoteappclientAlttab = "remoteappclient-alttab";
        public const string SettingRemoteappclientLocaltb = "remoteappclient-localtb";
        /// <summary>
        /// Every html5client setting is a Choice setting in GetSettingType, so each of these values
        /// is checked against a fixed list in Validate.
        /// </summary>
        public const string SettingHtml5clientShowmainmenu = "html5client-showmainmenu";
        public const string SettingHtml5clientFiletransfer = "html5client-filetransfer";
        public const string SettingHtml5clientCtraltdel = "html5client-ctraltdel";
        public const string SettingHtml5clientDefaultcolor = "html5client-defaultcolor";
        public const string SettingHtml5clientConnectiontimeout = "html5client-connectiontimeout";
        public const string SettingHtml5clientNowarnings = "html5client-nowarnings";
        public const string SettingHtml5clientSoftmobilekeyboard = "html5client-softmobilekeyboard";
        public const string SettingHtml5clientShowbuttonprefersoft = "html5client-showbuttonprefersoft";
        public const string SettingHtml5clientShowinputbutton = "html5client-showinputbutton";
        public const string SettingHtml5clientPlaysound = "html5client-playsound";

        /// <summary>
        /// Name is null on a default-constructed instance. A switch on a null string falls to
        /// default, so GetSettingType, GetSettingTypeDetails and, for a configured setting,
        /// Validate then throw the "unknown" error.
        /// </summary>
        public string Name;
        /// <summary>
        /// While this is false, Validate returns at once, so an unconfigured setting passes
        /// whatever Value holds.
        /// </summary>
        public bool IsConfigured;
        /// <summary>
        /// Value starts empty rather than null. No choice list here contains an empty entry, and
        /// the empty string fails both the integer and the hex checks. Marking a setting configured
        /// without assigning Value therefore makes Validate throw for every choice setting and for
        /// the seven checked text settings.
        /// </summary>
        public string Value = "";

        /// <summary>
        /// Leaves Name null, IsConfigured false and Value empty. Callers then set Name, as
        /// GetAllExisting does with an object initialiser.
        /// </summary>
        public Setting()
        {
            //empty
        }

        /// <summary>
        /// Copies all three fields from s. The fields are immutable strings and a bool, so the copy
        /// can be changed without touching s. Passing null throws NullReferenceException on the
        /// first field read.
        /// </summary>
        public Setting(Setting s)
        {
            Name = s.Name;
            IsConfigured = s.IsConfigured;
            Value = s.Value;
        }

        /// <summary>
        /// Returns a new dictionary keyed by setting name, with one fresh Setting for each of the
        /// 74 constants, each unconfigured and with an empty Value. New instances are created on
        /// every call, so callers can set values on the result without affecting later calls.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, Setting> GetAllExisting()
        {
            // The default string comparer is ordinal and case-sensitive. A lookup with
            // "Remoteappclient-port" therefore misses the "remoteappclient-port" entry.
            var settings = new System.Collections.Generic.Dictionary<string, Setting>();
            Setting curSetting;

            // Each key is taken from curSetting.Name, so key and Name cannot drift apart. Add
            // throws ArgumentException if a name is added twice, so each new setting must appear
            // here exactly once.
            curSetting = new Setting() { Name = SettingAppcontrolSecurityAdmintoolcolor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolLocalisationLang };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityBlockmstsc };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityWebportalaccessrestrictions };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityOnlylanrdp };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityProgressbar };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityScreensaver };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityAlwaysdesktop };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityDefaultapppath };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityNodefaultapplication };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityTargetdirectory };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityTargetfolder };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityBackgroundcolor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityVisualeffect };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolIconsCopyallusersicons };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingAppcontrolSecurityWebexplorer };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelDisplay };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelOnlyicons };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelDisplaylogo };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelTitlecloseicons };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelBkgcolor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelTextcolor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelSlider };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelDisplayicons };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelFolder };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelDesktop };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelSize };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelWindowstheme };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelPosition };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg1 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg2 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg3 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg4 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg5 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg6 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesMsg7 };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingFloatingpanelMessagesLogoff };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientShowinstallpopin };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientServer };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientPort };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientUser };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientPwd };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientDomain };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSpeed };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientApppath };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientWallp };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientMode };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientColor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientFullscreen };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientWidth };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientHeight };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSmartsizing };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientDualscreen };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSpan };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientDisk };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSelectdisk };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientPrinter };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientPrintmode };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientCom };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSmartcard };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientUsb };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientSound };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientAlttab };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingRemoteappclientLocaltb };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientShowmainmenu };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientFiletransfer };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientCtraltdel };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientDefaultcolor };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientConnectiontimeout };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientNowarnings };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientSoftmobilekeyboard };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientShowbuttonprefersoft };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientShowinputbutton };
            settings.Add(curSetting.Name, curSetting);
            curSetting = new Setting() { Name = SettingHtml5clientPlaysound };
            settings.Add(curSetting.Name, curSetting);
            return settings;
        }

        /// <summary>
        /// Classifies the current Name as Text or Choice by exact, case-sensitive string match; any
        /// other name, including null, throws. Validate uses the result to decide whether to check
        /// Value against a list. A name returned as Choice therefore needs a non-empty values part
        /// in GetSettingTypeDetails.
        /// </summary>
        public SettingType GetSettingType()
        {
            // A switch on a string compares ordinally, so a name that differs only in letter case
            // reaches default.
            switch (Name)
            {
            case SettingAppcontrolSecurityAdmintoolcolor:
                return SettingType.Text;
            case SettingAppcontrolLocalisationLang:
                return SettingType.Choice;
            case SettingAppcontrolSecurityBlockmstsc:
                return SettingType.Choice;
            case SettingAppcontrolSecurityWebportalaccessrestrictions:
                return SettingType.Choice;
            case SettingAppcontrolSecurityOnlylanrdp:
                return SettingType.Choice;
            case SettingAppcontrolSecurityProgressbar:
                return SettingType.Choice;
            case SettingAppcontrolSecurityScreensaver:
                return SettingType.Choice;
            case SettingAppcontrolSecurityAlwaysdesktop:
                return SettingType.Choice;
            case SettingAppcontrolSecurityDefaultapppath:
                return SettingType.Text;
            case SettingAppcontrolSecurityNodefaultapplication:
                return SettingType.Choice;
            case SettingAppcontrolSecurityTargetdirectory:
                return SettingType.Text;
            case SettingAppcontrolSecurityTargetfolder:
                return SettingType.Text;
            case SettingAppcontrolSecurityBackgroundcolor:
                return SettingType.Text;
            case SettingAppcontrolSecurityVisualeffect:
                return SettingType.Choice;
            case SettingAppcontrolIconsCopyallusersicons:
                return SettingType.Choice;
            case SettingAppcontrolSecurityWebexplorer:
                return SettingType.Choice;
            case SettingFloatingpanelDisplay:
                return SettingType.Text;
            case SettingFloatingpanelOnlyicons:
                return SettingType.Choice;
            case SettingFloatingpanelDisplaylogo:
                return SettingType.Choice;
            case SettingFloatingpanelTitlecloseicons:
                return SettingType.Choice;
            case SettingFloatingpanelBkgcolor:
                return SettingType.Text;
            case SettingFloatingpanelTextcolor:
                return SettingType.Text;
            case SettingFloatingpanelSlider:
                return SettingType.Choice;
            case SettingFloatingpanelDisplayicons:
                return SettingType.Choice;
            case SettingFloatingpanelFolder:
                return SettingType.Text;
            case SettingFloatingpanelDesktop:
                return SettingType.Choice;
            case SettingFloatingpanelSize:
                return SettingType.Choice;
            case SettingFloatingpanelWindowstheme:
                return SettingType.Choice;
            case SettingFloatingpanelPosition:
                return SettingType.Choice;
            case SettingFloatingpanelMessagesMsg1:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg2:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg3:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg4:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg5:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg6:
                return SettingType.Text;
            case SettingFloatingpanelMessagesMsg7:
                return SettingType.Text;
            case SettingFloatingpanelMessagesLogoff:
                return SettingType.Text;
            // This Choice setting stores the literal strings "true" and "false" rather than a
            // bool, as listed in GetSettingTypeDetails.
            case SettingRemoteappclientShowinstallpopin:
                return SettingType.Choice;
            case SettingRemoteappclientServer:
                return SettingType.Text;
            case SettingRemoteappclientPort:
                return SettingType.Text;
            case SettingRemoteappclientUser:
                return SettingType.Text;
            // Pwd is a Text setting with no extra rule in Validate, so once configured it accepts
            // any string, including an empty one.
            case SettingRemoteappclientPwd:
                return SettingType.Text;
            case SettingRemoteappclientDomain:
                return SettingType.Text;
            case SettingRemoteappclientSpeed:
                return SettingType.Choice;
            case SettingRemoteappclientApppath:
                return SettingType.Text;
            case SettingRemoteappclientWallp:
                return SettingType.Choice;
            case SettingRemoteappclientMode:
                return SettingType.Choice;
            case SettingRemoteappclientColor:
                return SettingType.Choice;
            case SettingRemoteappclientFullscreen:
                return SettingType.Choice;
            case SettingRemoteappclientWidth:
                return SettingType.Text;
            case SettingRemoteappclientHeight:
                return SettingType.Text;
            case SettingRemoteappclientSmartsizing:
                return SettingType.Choice;
            case SettingRemoteappclientDualscreen:
                return SettingType.Choice;
            case SettingRemoteappclientSpan:
                return SettingType.Choice;
            case SettingRemoteappclientDisk:
                return SettingType.Choice;
            case SettingRemoteappclientSelectdisk:
                return SettingType.Text;
            case SettingRemoteappclientPrinter:
                return SettingType.Choice;
            case SettingRemoteappclientPrintmode:
                return SettingType.Choice;
            case SettingRemoteappclientCom:
                return SettingType.Choice;
            case SettingRemoteappclientSmartcard:
                return SettingType.Choice;
            case SettingRemoteappclientUsb:
                return SettingType.Choice;
            case SettingRemoteappclientSound:
                return SettingType.Choice;
            case SettingRemoteappclientAlttab:
                return SettingType.Choice;
            case SettingRemoteappclientLocaltb:
                return SettingType.Choice;
            // Each html5client entry is Choice, so a Value outside the list from
            // GetSettingTypeDetails fails Validate with errorChooseValue.
            case SettingHtml5clientShowmainmenu:
                return SettingType.Choice;
            case SettingHtml5clientFiletransfer:
                return SettingType.Choice;
            case SettingHtml5clientCtraltdel:
                return SettingType.Choice;
            case SettingHtml5clientDefaultcolor:
                return SettingType.Choice;
            case SettingHtml5clientConnectiontimeout:
                return SettingType.Choice;
            case SettingHtml5clientNowarnings:
                return SettingType.Choice;
            case SettingHtml5clientSoftmobilekeyboard:
                return SettingType.Choice;
            case SettingHtml5clientShowbuttonprefersoft:
                return SettingType.Choice;
            case SettingHtml5clientShowinputbutton:
                return SettingType.Choice;
            case SettingHtml5clientPlaysound:
                return SettingType.Choice;
            // Reached for a null Name or for a name missing above. The message comes from
            // Lang.Translate with section "Settings" and key "unknown".
            default:
                throw new Exception(Lang.Translate("Settings", "unknown"));
            }
        }

        /// <summary>
        /// Returns "values#labels" for Choice settings and "" for Text settings. The values are
        /// separated by '|' and are the exact strings Validate accepts. The labels part is whatever
        /// Lang.Translate returns, using either a shared key ("yesno", "noyes", "allmobileno") or
        /// Name + "--choices". For example, remoteappclient-mode gives "remoteapp|rdp|seamless#"
        /// followed by the translation of "remoteappclient-mode--choices".
        /// </summary>
        public string GetSettingTypeDetails()
        {
            switch (Name)
            {
            case SettingAppcontrolSecurityAdmintoolcolor:
                return "";
            case SettingAppcontrolLocalisationLang:
                // The 21 language codes are the accepted Values and are compared exactly, so "UK"
                // or "en" fails Validate.
                return "uk|fr|gr|du|es|it|pt|pl|ru|kr|hu|cz|us|ch|tw|jp|ko|ar|fa|he|am#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingAppcontrolSecurityBlockmstsc:
                // Validate reads only the text before the first '#'. A translated label containing
                // '#' or '|' therefore never changes the accepted values.
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityWebportalaccessrestrictions:
                // Each accepted value is the whole hyphenated token, for example
                // "webportal-mandatoryforusers"; the '-' inside a token does not split it.
                return "no-restrictions|webportal-mandatoryforusers|webportal-mandatoryforusers-mandatoryforadmins|webportal-forbiddenforadmins|webportal-forbiddenforadmins-mandatoryforusers#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingAppcontrolSecurityOnlylanrdp:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityProgressbar:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityScreensaver:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityAlwaysdesktop:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityDefaultapppath:
                return "";
            case SettingAppcontrolSecurityNodefaultapplication:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityTargetdirectory:
                return "";
            case SettingAppcontrolSecurityTargetfolder:
                return "";
            case SettingAppcontrolSecurityBackgroundcolor:
                return "";
            case SettingAppcontrolSecurityVisualeffect:
                // The values are the digit strings "0", "1" and "2". Validate compares strings, so
                // "00" or " 1" is rejected even though each parses to a listed number.
                return "0|1|2#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingAppcontrolIconsCopyallusersicons:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingAppcontrolSecurityWebexplorer:
                return "Explorer|GUI#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingFloatingpanelDisplay:
                return "";
            case SettingFloatingpanelOnlyicons:
                // This list has three values rather than a plain yes and no, so it takes its
                // labels from its own Name + "--choices" key.
                return "no|yes|never#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingFloatingpanelDisplaylogo:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingFloatingpanelTitlecloseicons:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingFloatingpanelBkgcolor:
                return "";
            case SettingFloatingpanelTextcolor:
                return "";
            case SettingFloatingpanelSlider:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingFloatingpanelDisplayicons:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingFloatingpanelFolder:
                return "";
            case SettingFloatingpanelDesktop:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingFloatingpanelSize:
                // Three values are digit strings and one is the word "fullscreen"; all are
                // compared as strings.
                return "4|3|2|fullscreen#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingFloatingpanelWindowstheme:
                // The values are yes and no, but the labels come from this setting's own key
                // rather than the shared "yesno" key.
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingFloatingpanelPosition:
                return "center|topleft|centeralignedleftside#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingFloatingpanelMessagesMsg1:
                return "";
            case SettingFloatingpanelMessagesMsg2:
                return "";
            case SettingFloatingpanelMessagesMsg3:
                return "";
            case SettingFloatingpanelMessagesMsg4:
                return "";
            case SettingFloatingpanelMessagesMsg5:
                return "";
            case SettingFloatingpanelMessagesMsg6:
                return "";
            case SettingFloatingpanelMessagesMsg7:
                return "";
            case SettingFloatingpanelMessagesLogoff:
                return "";
            case SettingRemoteappclientShowinstallpopin:
                return "true|false#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientServer:
                return "";
            case SettingRemoteappclientPort:
                return "";
            case SettingRemoteappclientUser:
                return "";
            case SettingRemoteappclientPwd:
                return "";
            case SettingRemoteappclientDomain:
                return "";
            case SettingRemoteappclientSpeed:
                return "high|low#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientApppath:
                return "";
            case SettingRemoteappclientWallp:
                return "green|blue|pink#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientMode:
                return "remoteapp|rdp|seamless#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientColor:
                return "32|24|16|15#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientFullscreen:
                // Accepts "2" and "1" rather than "yes" and "no", while taking its labels from the
                // shared "yesno" key; the stored Value is the digit string.
                return "2|1#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingRemoteappclientWidth:
                return "";
            case SettingRemoteappclientHeight:
                return "";
            case SettingRemoteappclientSmartsizing:
                return "1|0#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingRemoteappclientDualscreen:
                // Lists "off" before "on" and takes labels from the "noyes" key, whereas
                // remoteappclient-sound lists "on" first with "yesno". Validate ignores labels, so
                // either order accepts both values.
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientSpan:
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientDisk:
                return "1|0#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingRemoteappclientSelectdisk:
                return "";
            case SettingRemoteappclientPrinter:
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientPrintmode:
                return "preview|default|select#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientCom:
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientSmartcard:
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientUsb:
                return "off|on#"
                    + Lang.Translate("SettingsDefs", "noyes");
            case SettingRemoteappclientSound:
                return "on|off#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingRemoteappclientAlttab:
                return "0|1#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingRemoteappclientLocaltb:
                // Only "0" and "42" are accepted; any other number string, such as "1", fails
                // Validate.
                return "0|42#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingHtml5clientShowmainmenu:
                // Three-way values shared with ctraltdel and softmobilekeyboard, all labelled from
                // the "allmobileno" key.
                return "all|mobile|no#"
                    + Lang.Translate("SettingsDefs", "allmobileno");
            case SettingHtml5clientFiletransfer:
                return "yes|no#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingHtml5clientCtraltdel:
                return "all|mobile|no#"
                    + Lang.Translate("SettingsDefs", "allmobileno");
            case SettingHtml5clientDefaultcolor:
                return "32|24|16|15#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingHtml5clientConnectiontimeout:
                // Accepts "0" and the multiples of ten from 20 to 160, as strings; "25" or "020"
                // fail Validate.
                return "0|20|30|40|50|60|70|80|90|100|110|120|130|140|150|160#"
                    + Lang.Translate("SettingsDefs", Name + "--choices");
            case SettingHtml5clientNowarnings:
                // Lists "false" first with the "yesno" key, while the three settings below list
                // "true" first with the same key.
                return "false|true#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingHtml5clientSoftmobilekeyboard:
                return "all|mobile|no#"
                    + Lang.Translate("SettingsDefs", "allmobileno");
            case SettingHtml5clientShowbuttonprefersoft:
                return "true|false#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingHtml5clientShowinputbutton:
                return "true|false#"
                    + Lang.Translate("SettingsDefs", "yesno");
            case SettingHtml5clientPlaysound:
                return "true|false#"
                    + Lang.Translate("SettingsDefs", "yesno");
            default:
                throw new Exception(Lang.Translate("Settings", "unknown"));
            }
        }

        /// <summary>
        /// Does nothing unless IsConfigured is true. Otherwise it runs two stages: a list check for
        /// Choice settings, then name-specific format checks. The first failure throws an Exception
        /// with a translated message; returning normally means the value passed.
        /// </summary>
        public void Validate()
        {
            if (IsConfigured)
            {
                // Text settings skip the list check and go straight to the name-specific checks
                // below.
                if (GetSettingType() == SettingType.Choice)
                {
                    bool found = false;
                    // Split('#')[0] keeps only the values part, and Split('|') turns it into the
                    // list. For remoteappclient-color the list is {"32","24","16","15"}. If a
                    // Choice setting ever returned "" here, the list would hold a single empty
                    // string and only an empty Value would pass.
                    string[] choices = GetSettingTypeDetails().Split('#')[0].Split('|');
                    foreach (string choice in choices)
                    {
                        // String == is ordinal and case-sensitive, so "Yes" does not match "yes".
                        // A null Value matches no entry and ends in the errorChooseValue
                        // exception.
                        if (choice == Value)
                        {
                            found = true;
                            break;
                        }
                    }
                    // The message is the same for every setting and names neither the setting nor
                    // its allowed values.
                    if (!found)
                        throw new Exception(Lang.Translate("Settings", "errorChooseValue"));
                }
                // Runs for every configured setting after the list check. Each name listed here is
                // a Text setting, so it is checked by this stage only. Text settings not listed,
                // such as server, user, pwd or the message texts, accept any Value.
                switch (Name)
                {
                // The admin tool colour must be "0x" followed by six hex digits, such as
                // "0xFF8800".
                case SettingAppcontrolSecurityAdmintoolcolor:
                    ValidateHexadecimalColorCode(Value);
                    break;
                case SettingAppcontrolSecurityBackgroundcolor:
                    // The background colour is checked as a non-negative decimal integer, unlike
                    // the other colours. "16777215" passes here, while "0xFFFFFF" fails the
                    // decimal parse and throws errorInvalidX.
                    ValidateInteger(Value, Lang.Translate("Settings", "errorPartColoref"), true);
                    break;
                case SettingFloatingpanelBkgcolor:
                    ValidateHexadecimalColorCode(Value);
                    break;
                case SettingFloatingpanelTextcolor:
                    ValidateHexadecimalColorCode(Value);
                    break;
                case SettingRemoteappclientPort:
                    // Port, width and height accept zero, because only values below zero are
                    // rejected, and they have no upper bound, so "70000" passes.
                    ValidateInteger(Value, Lang.Translate("Settings", "errorPartNumber"), true);
                    break;
                case SettingRemoteappclientWidth:
                    ValidateInteger(Value, Lang.Translate("Settings", "errorPartNumber"), true);
                    break;
                case SettingRemoteappclientHeight:
                    ValidateInteger(Value, Lang.Translate("Settings", "errorPartNumber"), true);
                    break;
                }
            }
        }

        /// <summary>
        /// Parses value as a decimal int with the invariant culture. If it is not a number, throws
        /// errorInvalidX formatted with errorpart. When mustBePositive is set, a parsed value below
        /// zero throws errorNegativeX instead; zero passes.
        /// </summary>
        private static void ValidateInteger(string value, string errorpart, bool mustBePositive = false)
        {
            int parsedValue = 0;
            // NumberStyles.Integer allows leading and trailing white space and a leading sign, so
            // " 42 " and "+5" pass, while "4 2", "4.0" and "1,000" fail. A value beyond int range,
            // such as "3000000000", fails here as invalid rather than overflowing.
            if (!int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsedValue))
            {
                // string.Format passes errorpart to the translated template as argument {0}, so
                // one template serves the number and colour cases.
                throw new Exception(string.Format(Lang.Translate("Settings", "errorInvalidX"), errorpart));
            }
            if (mustBePositive && parsedValue<0 )
            {
                throw new Exception(string.Format(Lang.Translate("Settings", "errorNegativeX"), errorpart));
            }
        }

        /// <summary>
        /// Requires exactly "0x" followed by six hex digits; anything else throws
        /// errorInvalidHexColor. The parsed number is discarded, because only the format is
        /// checked.
        /// </summary>
        private static void ValidateHexadecimalColorCode(string value)
        {
            // The length of 8 is the two prefix characters plus six digits. "0xFF8800" passes this
            // check, while "0xF80" (length 5), "0XFF8800" (upper-case X) and the empty string fail
            // it.
            if (!value.StartsWith("0x") || value.Length != 8)
            {
                throw new Exception(Lang.Translate("Settings", "errorInvalidHexColor"));
            }
            int parsedValue = 0;
            // HexNumber accepts upper- and lower-case digits with no sign or prefix, so "0xff8800"
            // passes (16746496) and "0x12G456" fails. Six digits at most give 0xFFFFFF = 16777215,
            // which fits in an int. HexNumber also allows surrounding white space, so "0x FF880"
            // passes as well.
            if (!int.TryParse(value.Substring(2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out parsedValue))
            {
                throw new Exception(Lang.Translate("Settings", "errorInvalidHexColor"));
            }
        }

        /// <summary>
        /// Two settings are equal when their names match; IsConfigured and Value are ignored. A
        /// configured "remoteappclient-port" holding "3389" equals an unconfigured one, and two
        /// settings with null names equal each other. A null or non-Setting obj gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null && obj is Setting)
            {
                var s = (Setting) obj;
                // The name comparison is ordinal and case-sensitive, the same rule used by the
                // switches and the dictionary.
                if (s.Name == Name)
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {        
            // Hashes Name only, matching Equals, so equal settings share a hash and a hash set
            // keeps at most one Setting per name. A null Name hashes to 0, consistent with
            // null-named settings being equal.
            return Name != null ? Name.GetHashCode() : 0;
        }
    }
}
