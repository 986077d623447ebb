namespace GALVETIX.CompositeConsole.Properties
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Threading;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0"), CompilerGeneratedAttribute]
    public partial class Resources
    {
        static Resources()
        {
            localizationReader = new LocalizationReader();
            resourceCulture = new CultureInfo("en");
            Instance = new Resources_DO();
            UpdateProperties();
        }

        internal Resources() { }

        public static IResources_DO Instance { get; private set; }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new RM(localizationReader);
                }
                return resourceMan;
            }
        }

        public delegate void LocalizationCultureChangedDelegate(CultureInfo Culture);

        /// <summary>
        /// User event, occured when developer change  Culture resources
        /// </summary>
        public static event LocalizationCultureChangedDelegate LocalizationCultureChangedEvent;

        /// <summary>
        /// Change resources Culture
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }

            set
            {
                if (resourceCulture == value)
                {
                    return;
                }

                resourceCulture = value;

                if (resourceCulture == null)
                {
                    resourceCulture = CultureInfo.InvariantCulture;
                }

                localizationReader.ChangeLocalizationSourceFile(string.Format(localizationFileTemplate, resourceCulture.TwoLetterISOLanguageName));
                if (LocalizationCultureChangedEvent != null)
                {
                    LocalizationCultureChangedEvent(value);
                }

                UpdateProperties();
            }
        }

        internal static List<CultureInfo> GetInstalledCultures() { return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(Resources.localizationFileTemplate); }
        internal static List<CultureInfo> GetInstalledCultures(string folderPath) { return GALVETIX.Localization.LocalizationStorage.GetInstalledCultures(Path.Combine(folderPath, Resources.localizationFileTemplate)); }

        internal const string localizationFileTemplate = @"Settings\lang.{0}.lxml";

        internal class LocalizationReader
        {
            internal LocalizationReader() { GALVETIX.Localization.LocalizationStorage.SetLocalization(@"Settings\lang.en.lxml"); }
            internal void ChangeLocalizationSourceFile(string localizationFileName) { GALVETIX.Localization.LocalizationStorage.SetLocalization(localizationFileName); }
            internal string GetLocalizationString(string resourceName) { return GALVETIX.Localization.LocalizationStorage.GetLocalizedString(resourceName); }
        }

        private class RM : ResourceManager
        {
            public RM(LocalizationReader reader) : base("GALVETIX.CompositeConsole.Properties.Resources", typeof(Resources).Assembly)
            {
                Reader = reader;
            }

            public LocalizationReader Reader { get; private set; }

            public override object GetObject(string name, CultureInfo culture)
            {
                if (Reader == null)
                {
                    return base.GetObject(name, culture);
                }
                string res = Reader.GetLocalizationString("GALVETIX.CompositeConsole.Properties.Resources." + name);
                if (res == null)
                {
                    res = base.GetString(name, culture);
                }

                return res;
            }
            public override string GetString(string name, CultureInfo culture)
            {
                if (Reader == null)
                {
                    return base.GetString(name, culture);
                }
                string res = Reader.GetLocalizationString("GALVETIX.CompositeConsole.Properties.Resources." + name);
                if (res == null)
                {
                    res = base.GetString(name, culture);
                }
                if (res == null)
                {
                    return "??? ?? ????";
                }

                return res;
            }
        }

        private class Resources_DO : IResources_DO, INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
    
    	string _txtVersion;
    	public string txtVersion 
    	{ 
    		get { return _txtVersion; }
    		set 
    		{
    			_txtVersion = value; 
    			OnPropertyChanged("txtVersion");
    		}
    	}
	
    	string _txtVR_Recording;
    	public string txtVR_Recording 
    	{ 
    		get { return _txtVR_Recording; }
    		set 
    		{
    			_txtVR_Recording = value; 
    			OnPropertyChanged("txtVR_Recording");
    		}
    	}
	
    	string _test1;
    	public string test1 
    	{ 
    		get { return _test1; }
    		set 
    		{
    			_test1 = value; 
    			OnPropertyChanged("test1");
    		}
    	}
	
    	string _txtTel_BtnTip_BringWgtToFrontLine;
    	public string txtTel_BtnTip_BringWgtToFrontLine 
    	{ 
    		get { return _txtTel_BtnTip_BringWgtToFrontLine; }
    		set 
    		{
    			_txtTel_BtnTip_BringWgtToFrontLine = value; 
    			OnPropertyChanged("txtTel_BtnTip_BringWgtToFrontLine");
    		}
    	}
	
    	string _txtTel_BtnTip_DeleteWgt;
    	public string txtTel_BtnTip_DeleteWgt 
    	{ 
    		get { return _txtTel_BtnTip_DeleteWgt; }
    		set 
    		{
    			_txtTel_BtnTip_DeleteWgt = value; 
    			OnPropertyChanged("txtTel_BtnTip_DeleteWgt");
    		}
    	}
	
    	string _txtTel_BtnTip_LoadLayout;
    	public string txtTel_BtnTip_LoadLayout 
    	{ 
    		get { return _txtTel_BtnTip_LoadLayout; }
    		set 
    		{
    			_txtTel_BtnTip_LoadLayout = value; 
    			OnPropertyChanged("txtTel_BtnTip_LoadLayout");
    		}
    	}
	
    	string _txtTel_BtnTip_OnOffGrid;
    	public string txtTel_BtnTip_OnOffGrid 
    	{ 
    		get { return _txtTel_BtnTip_OnOffGrid; }
    		set 
    		{
    			_txtTel_BtnTip_OnOffGrid = value; 
    			OnPropertyChanged("txtTel_BtnTip_OnOffGrid");
    		}
    	}
	
    	string _txtTel_BtnTip_SaveLayout;
    	public string txtTel_BtnTip_SaveLayout 
    	{ 
    		get { return _txtTel_BtnTip_SaveLayout; }
    		set 
    		{
    			_txtTel_BtnTip_SaveLayout = value; 
    			OnPropertyChanged("txtTel_BtnTip_SaveLayout");
    		}
    	}
	
    	string _txtTel_BtnTip_SaveLoadLayout;
    	public string txtTel_BtnTip_SaveLoadLayout 
    	{ 
    		get { return _txtTel_BtnTip_SaveLoadLayout; }
    		set 
    		{
    			_txtTel_BtnTip_SaveLoadLayout = value; 
    			OnPropertyChanged("txtTel_BtnTip_SaveLoadLayout");
    		}
    	}
	
    	string _txtTel_BtnTip_SendWgtToBackLine;
    	public string txtTel_BtnTip_SendWgtToBackLine 
    	{ 
    		get { return _txtTel_BtnTip_SendWgtToBackLine; }
    		set 
    		{
    			_txtTel_BtnTip_SendWgtToBackLine = value; 
    			OnPropertyChanged("txtTel_BtnTip_SendWgtToBackLine");
    		}
    	}
	
    	string _txtCC_Tools;
    	public string txtCC_Tools 
    	{ 
    		get { return _txtCC_Tools; }
    		set 
    		{
    			_txtCC_Tools = value; 
    			OnPropertyChanged("txtCC_Tools");
    		}
    	}
	
    	string _txtTel_BtnLabel_Load;
    	public string txtTel_BtnLabel_Load 
    	{ 
    		get { return _txtTel_BtnLabel_Load; }
    		set 
    		{
    			_txtTel_BtnLabel_Load = value; 
    			OnPropertyChanged("txtTel_BtnLabel_Load");
    		}
    	}
	
    	string _txtTel_BtnLabel_Save;
    	public string txtTel_BtnLabel_Save 
    	{ 
    		get { return _txtTel_BtnLabel_Save; }
    		set 
    		{
    			_txtTel_BtnLabel_Save = value; 
    			OnPropertyChanged("txtTel_BtnLabel_Save");
    		}
    	}
	
    	string _txtTel_BtnLabel_SaveAll;
    	public string txtTel_BtnLabel_SaveAll 
    	{ 
    		get { return _txtTel_BtnLabel_SaveAll; }
    		set 
    		{
    			_txtTel_BtnLabel_SaveAll = value; 
    			OnPropertyChanged("txtTel_BtnLabel_SaveAll");
    		}
    	}
	
    	string _txtMDP_ContexMenu_DeleteTab;
    	public string txtMDP_ContexMenu_DeleteTab 
    	{ 
    		get { return _txtMDP_ContexMenu_DeleteTab; }
    		set 
    		{
    			_txtMDP_ContexMenu_DeleteTab = value; 
    			OnPropertyChanged("txtMDP_ContexMenu_DeleteTab");
    		}
    	}
	
    	string _txtMDP_ContexMenu_ExportLayout;
    	public string txtMDP_ContexMenu_ExportLayout 
    	{ 
    		get { return _txtMDP_ContexMenu_ExportLayout; }
    		set 
    		{
    			_txtMDP_ContexMenu_ExportLayout = value; 
    			OnPropertyChanged("txtMDP_ContexMenu_ExportLayout");
    		}
    	}
	
    	string _txtMDP_ContexMenu_ImportLayout;
    	public string txtMDP_ContexMenu_ImportLayout 
    	{ 
    		get { return _txtMDP_ContexMenu_ImportLayout; }
    		set 
    		{
    			_txtMDP_ContexMenu_ImportLayout = value; 
    			OnPropertyChanged("txtMDP_ContexMenu_ImportLayout");
    		}
    	}
	
    	string _txtMDP_ContexMenu_RenameTab;
    	public string txtMDP_ContexMenu_RenameTab 
    	{ 
    		get { return _txtMDP_ContexMenu_RenameTab; }
    		set 
    		{
    			_txtMDP_ContexMenu_RenameTab = value; 
    			OnPropertyChanged("txtMDP_ContexMenu_RenameTab");
    		}
    	}
	
    	string _txtTab_DelQuestion;
    	public string txtTab_DelQuestion 
    	{ 
    		get { return _txtTab_DelQuestion; }
    		set 
    		{
    			_txtTab_DelQuestion = value; 
    			OnPropertyChanged("txtTab_DelQuestion");
    		}
    	}
	
    	string _txtWin_DelQuestion;
    	public string txtWin_DelQuestion 
    	{ 
    		get { return _txtWin_DelQuestion; }
    		set 
    		{
    			_txtWin_DelQuestion = value; 
    			OnPropertyChanged("txtWin_DelQuestion");
    		}
    	}
	
    	string _txtTabs_ImportQuestion;
    	public string txtTabs_ImportQuestion 
    	{ 
    		get { return _txtTabs_ImportQuestion; }
    		set 
    		{
    			_txtTabs_ImportQuestion = value; 
    			OnPropertyChanged("txtTabs_ImportQuestion");
    		}
    	}
	
    	string _txtTEL_WidgetProperties;
    	public string txtTEL_WidgetProperties 
    	{ 
    		get { return _txtTEL_WidgetProperties; }
    		set 
    		{
    			_txtTEL_WidgetProperties = value; 
    			OnPropertyChanged("txtTEL_WidgetProperties");
    		}
    	}
	
    	string _txtFilter;
    	public string txtFilter 
    	{ 
    		get { return _txtFilter; }
    		set 
    		{
    			_txtFilter = value; 
    			OnPropertyChanged("txtFilter");
    		}
    	}
	
    	string _txtDel_Que;
    	public string txtDel_Que 
    	{ 
    		get { return _txtDel_Que; }
    		set 
    		{
    			_txtDel_Que = value; 
    			OnPropertyChanged("txtDel_Que");
    		}
    	}
	
    	string _txtBtn_EditMode;
    	public string txtBtn_EditMode 
    	{ 
    		get { return _txtBtn_EditMode; }
    		set 
    		{
    			_txtBtn_EditMode = value; 
    			OnPropertyChanged("txtBtn_EditMode");
    		}
    	}
	
    	string _txtBtn_MainMenu;
    	public string txtBtn_MainMenu 
    	{ 
    		get { return _txtBtn_MainMenu; }
    		set 
    		{
    			_txtBtn_MainMenu = value; 
    			OnPropertyChanged("txtBtn_MainMenu");
    		}
    	}
	
    	string _txtBtn_MuteAll;
    	public string txtBtn_MuteAll 
    	{ 
    		get { return _txtBtn_MuteAll; }
    		set 
    		{
    			_txtBtn_MuteAll = value; 
    			OnPropertyChanged("txtBtn_MuteAll");
    		}
    	}
	
    	string _txtBtn_MuteAllMic;
    	public string txtBtn_MuteAllMic 
    	{ 
    		get { return _txtBtn_MuteAllMic; }
    		set 
    		{
    			_txtBtn_MuteAllMic = value; 
    			OnPropertyChanged("txtBtn_MuteAllMic");
    		}
    	}
	
    	string _txtBtn_UnmuteAll;
    	public string txtBtn_UnmuteAll 
    	{ 
    		get { return _txtBtn_UnmuteAll; }
    		set 
    		{
    			_txtBtn_UnmuteAll = value; 
    			OnPropertyChanged("txtBtn_UnmuteAll");
    		}
    	}
	
    	string _txtBtn_UnmuteAllMic;
    	public string txtBtn_UnmuteAllMic 
    	{ 
    		get { return _txtBtn_UnmuteAllMic; }
    		set 
    		{
    			_txtBtn_UnmuteAllMic = value; 
    			OnPropertyChanged("txtBtn_UnmuteAllMic");
    		}
    	}
	
    	string _txtBtn_Audio;
    	public string txtBtn_Audio 
    	{ 
    		get { return _txtBtn_Audio; }
    		set 
    		{
    			_txtBtn_Audio = value; 
    			OnPropertyChanged("txtBtn_Audio");
    		}
    	}
	
    	string _txt_ExitEditMode;
    	public string txt_ExitEditMode 
    	{ 
    		get { return _txt_ExitEditMode; }
    		set 
    		{
    			_txt_ExitEditMode = value; 
    			OnPropertyChanged("txt_ExitEditMode");
    		}
    	}
	
    	string _txt_Pin;
    	public string txt_Pin 
    	{ 
    		get { return _txt_Pin; }
    		set 
    		{
    			_txt_Pin = value; 
    			OnPropertyChanged("txt_Pin");
    		}
    	}
	
    	string _txt_Unpin;
    	public string txt_Unpin 
    	{ 
    		get { return _txt_Unpin; }
    		set 
    		{
    			_txt_Unpin = value; 
    			OnPropertyChanged("txt_Unpin");
    		}
    	}
	
    	string _txt_Toolbox;
    	public string txt_Toolbox 
    	{ 
    		get { return _txt_Toolbox; }
    		set 
    		{
    			_txt_Toolbox = value; 
    			OnPropertyChanged("txt_Toolbox");
    		}
    	}
	
    	string _txtConsoleSettings;
    	public string txtConsoleSettings 
    	{ 
    		get { return _txtConsoleSettings; }
    		set 
    		{
    			_txtConsoleSettings = value; 
    			OnPropertyChanged("txtConsoleSettings");
    		}
    	}
	
    	string _txtBtn_ChangeTheme;
    	public string txtBtn_ChangeTheme 
    	{ 
    		get { return _txtBtn_ChangeTheme; }
    		set 
    		{
    			_txtBtn_ChangeTheme = value; 
    			OnPropertyChanged("txtBtn_ChangeTheme");
    		}
    	}
	
    	string _txt_DiscardChanges;
    	public string txt_DiscardChanges 
    	{ 
    		get { return _txt_DiscardChanges; }
    		set 
    		{
    			_txt_DiscardChanges = value; 
    			OnPropertyChanged("txt_DiscardChanges");
    		}
    	}
	
    	string _txtWin_AskDiscardChanges;
    	public string txtWin_AskDiscardChanges 
    	{ 
    		get { return _txtWin_AskDiscardChanges; }
    		set 
    		{
    			_txtWin_AskDiscardChanges = value; 
    			OnPropertyChanged("txtWin_AskDiscardChanges");
    		}
    	}
	
    	string _txt_Close;
    	public string txt_Close 
    	{ 
    		get { return _txt_Close; }
    		set 
    		{
    			_txt_Close = value; 
    			OnPropertyChanged("txt_Close");
    		}
    	}
	
    	string _txtWin_CloseApplication;
    	public string txtWin_CloseApplication 
    	{ 
    		get { return _txtWin_CloseApplication; }
    		set 
    		{
    			_txtWin_CloseApplication = value; 
    			OnPropertyChanged("txtWin_CloseApplication");
    		}
    	}
	
    	string _txt_Footer_AppVersion;
    	public string txt_Footer_AppVersion 
    	{ 
    		get { return _txt_Footer_AppVersion; }
    		set 
    		{
    			_txt_Footer_AppVersion = value; 
    			OnPropertyChanged("txt_Footer_AppVersion");
    		}
    	}
	
    	string _txt_Footer_DaysLeft;
    	public string txt_Footer_DaysLeft 
    	{ 
    		get { return _txt_Footer_DaysLeft; }
    		set 
    		{
    			_txt_Footer_DaysLeft = value; 
    			OnPropertyChanged("txt_Footer_DaysLeft");
    		}
    	}
	
    	string _txt_Footer_DemoLicenseExpires;
    	public string txt_Footer_DemoLicenseExpires 
    	{ 
    		get { return _txt_Footer_DemoLicenseExpires; }
    		set 
    		{
    			_txt_Footer_DemoLicenseExpires = value; 
    			OnPropertyChanged("txt_Footer_DemoLicenseExpires");
    		}
    	}
	
    	string _txt_Footer_LicensedTo;
    	public string txt_Footer_LicensedTo 
    	{ 
    		get { return _txt_Footer_LicensedTo; }
    		set 
    		{
    			_txt_Footer_LicensedTo = value; 
    			OnPropertyChanged("txt_Footer_LicensedTo");
    		}
    	}
	
    	string _txt_Footer_SupportExpired;
    	public string txt_Footer_SupportExpired 
    	{ 
    		get { return _txt_Footer_SupportExpired; }
    		set 
    		{
    			_txt_Footer_SupportExpired = value; 
    			OnPropertyChanged("txt_Footer_SupportExpired");
    		}
    	}
	
    	string _txt_Footer_SupportExpires;
    	public string txt_Footer_SupportExpires 
    	{ 
    		get { return _txt_Footer_SupportExpires; }
    		set 
    		{
    			_txt_Footer_SupportExpires = value; 
    			OnPropertyChanged("txt_Footer_SupportExpires");
    		}
    	}
	
    	string _txt_Footer_Tasks;
    	public string txt_Footer_Tasks 
    	{ 
    		get { return _txt_Footer_Tasks; }
    		set 
    		{
    			_txt_Footer_Tasks = value; 
    			OnPropertyChanged("txt_Footer_Tasks");
    		}
    	}
	
    	string _txtImportDesktopError_Incompatible;
    	public string txtImportDesktopError_Incompatible 
    	{ 
    		get { return _txtImportDesktopError_Incompatible; }
    		set 
    		{
    			_txtImportDesktopError_Incompatible = value; 
    			OnPropertyChanged("txtImportDesktopError_Incompatible");
    		}
    	}
	
    	string _txtImportDesktopError_IvalidFormat;
    	public string txtImportDesktopError_IvalidFormat 
    	{ 
    		get { return _txtImportDesktopError_IvalidFormat; }
    		set 
    		{
    			_txtImportDesktopError_IvalidFormat = value; 
    			OnPropertyChanged("txtImportDesktopError_IvalidFormat");
    		}
    	}
	
    	string _txtError_Unexpected;
    	public string txtError_Unexpected 
    	{ 
    		get { return _txtError_Unexpected; }
    		set 
    		{
    			_txtError_Unexpected = value; 
    			OnPropertyChanged("txtError_Unexpected");
    		}
    	}
	
    	string _txtImportError;
    	public string txtImportError 
    	{ 
    		get { return _txtImportError; }
    		set 
    		{
    			_txtImportError = value; 
    			OnPropertyChanged("txtImportError");
    		}
    	}
	
    	string _txtWin_LayoutError;
    	public string txtWin_LayoutError 
    	{ 
    		get { return _txtWin_LayoutError; }
    		set 
    		{
    			_txtWin_LayoutError = value; 
    			OnPropertyChanged("txtWin_LayoutError");
    		}
    	}
	
        }
 
        private static LocalizationReader localizationReader;
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        private static void UpdateProperties()
        {
            if (System.Windows.Threading.Dispatcher.CurrentDispatcher.Thread == Thread.CurrentThread)
            {
                UpdatePropertyiesSync();
            }
            else
            {
                System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    UpdatePropertyiesSync();
                }));
            }
        }

        private static void UpdatePropertyiesSync()
        {
            Resources_DO instance = Resources.Instance as Resources_DO;
            if (instance == null)
            {
                return;
            }
        instance.txtVersion = txtVersion;
        instance.txtVR_Recording = txtVR_Recording;
        instance.test1 = test1;
        instance.txtTel_BtnTip_BringWgtToFrontLine = txtTel_BtnTip_BringWgtToFrontLine;
        instance.txtTel_BtnTip_DeleteWgt = txtTel_BtnTip_DeleteWgt;
        instance.txtTel_BtnTip_LoadLayout = txtTel_BtnTip_LoadLayout;
        instance.txtTel_BtnTip_OnOffGrid = txtTel_BtnTip_OnOffGrid;
        instance.txtTel_BtnTip_SaveLayout = txtTel_BtnTip_SaveLayout;
        instance.txtTel_BtnTip_SaveLoadLayout = txtTel_BtnTip_SaveLoadLayout;
        instance.txtTel_BtnTip_SendWgtToBackLine = txtTel_BtnTip_SendWgtToBackLine;
        instance.txtCC_Tools = txtCC_Tools;
        instance.txtTel_BtnLabel_Load = txtTel_BtnLabel_Load;
        instance.txtTel_BtnLabel_Save = txtTel_BtnLabel_Save;
        instance.txtTel_BtnLabel_SaveAll = txtTel_BtnLabel_SaveAll;
        instance.txtMDP_ContexMenu_DeleteTab = txtMDP_ContexMenu_DeleteTab;
        instance.txtMDP_ContexMenu_ExportLayout = txtMDP_ContexMenu_ExportLayout;
        instance.txtMDP_ContexMenu_ImportLayout = txtMDP_ContexMenu_ImportLayout;
        instance.txtMDP_ContexMenu_RenameTab = txtMDP_ContexMenu_RenameTab;
        instance.txtTab_DelQuestion = txtTab_DelQuestion;
        instance.txtWin_DelQuestion = txtWin_DelQuestion;
        instance.txtTabs_ImportQuestion = txtTabs_ImportQuestion;
        instance.txtTEL_WidgetProperties = txtTEL_WidgetProperties;
        instance.txtFilter = txtFilter;
        instance.txtDel_Que = txtDel_Que;
        instance.txtBtn_EditMode = txtBtn_EditMode;
        instance.txtBtn_MainMenu = txtBtn_MainMenu;
        instance.txtBtn_MuteAll = txtBtn_MuteAll;
        instance.txtBtn_MuteAllMic = txtBtn_MuteAllMic;
        instance.txtBtn_UnmuteAll = txtBtn_UnmuteAll;
        instance.txtBtn_UnmuteAllMic = txtBtn_UnmuteAllMic;
        instance.txtBtn_Audio = txtBtn_Audio;
        instance.txt_ExitEditMode = txt_ExitEditMode;
        instance.txt_Pin = txt_Pin;
        instance.txt_Unpin = txt_Unpin;
        instance.txt_Toolbox = txt_Toolbox;
        instance.txtConsoleSettings = txtConsoleSettings;
        instance.txtBtn_ChangeTheme = txtBtn_ChangeTheme;
        instance.txt_DiscardChanges = txt_DiscardChanges;
        instance.txtWin_AskDiscardChanges = txtWin_AskDiscardChanges;
        instance.txt_Close = txt_Close;
        instance.txtWin_CloseApplication = txtWin_CloseApplication;
        instance.txt_Footer_AppVersion = txt_Footer_AppVersion;
        instance.txt_Footer_DaysLeft = txt_Footer_DaysLeft;
        instance.txt_Footer_DemoLicenseExpires = txt_Footer_DemoLicenseExpires;
        instance.txt_Footer_LicensedTo = txt_Footer_LicensedTo;
        instance.txt_Footer_SupportExpired = txt_Footer_SupportExpired;
        instance.txt_Footer_SupportExpires = txt_Footer_SupportExpires;
        instance.txt_Footer_Tasks = txt_Footer_Tasks;
        instance.txtImportDesktopError_Incompatible = txtImportDesktopError_Incompatible;
        instance.txtImportDesktopError_IvalidFormat = txtImportDesktopError_IvalidFormat;
        instance.txtError_Unexpected = txtError_Unexpected;
        instance.txtImportError = txtImportError;
        instance.txtWin_LayoutError = txtWin_LayoutError;
        }
    
    	public static string txtVersion 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtVersion", resourceCulture);
    		}
    	}
	
    	public static string txtVR_Recording 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtVR_Recording", resourceCulture);
    		}
    	}
	
    	public static string test1 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("test1", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_BringWgtToFrontLine 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_BringWgtToFrontLine", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_DeleteWgt 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_DeleteWgt", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_LoadLayout 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_LoadLayout", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_OnOffGrid 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_OnOffGrid", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_SaveLayout 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_SaveLayout", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_SaveLoadLayout 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_SaveLoadLayout", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnTip_SendWgtToBackLine 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnTip_SendWgtToBackLine", resourceCulture);
    		}
    	}
	
    	public static string txtCC_Tools 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtCC_Tools", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnLabel_Load 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnLabel_Load", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnLabel_Save 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnLabel_Save", resourceCulture);
    		}
    	}
	
    	public static string txtTel_BtnLabel_SaveAll 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTel_BtnLabel_SaveAll", resourceCulture);
    		}
    	}
	
    	public static string txtMDP_ContexMenu_DeleteTab 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtMDP_ContexMenu_DeleteTab", resourceCulture);
    		}
    	}
	
    	public static string txtMDP_ContexMenu_ExportLayout 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtMDP_ContexMenu_ExportLayout", resourceCulture);
    		}
    	}
	
    	public static string txtMDP_ContexMenu_ImportLayout 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtMDP_ContexMenu_ImportLayout", resourceCulture);
    		}
    	}
	
    	public static string txtMDP_ContexMenu_RenameTab 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtMDP_ContexMenu_RenameTab", resourceCulture);
    		}
    	}
	
    	public static string txtTab_DelQuestion 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTab_DelQuestion", resourceCulture);
    		}
    	}
	
    	public static string txtWin_DelQuestion 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtWin_DelQuestion", resourceCulture);
    		}
    	}
	
    	public static string txtTabs_ImportQuestion 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTabs_ImportQuestion", resourceCulture);
    		}
    	}
	
    	public static string txtTEL_WidgetProperties 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtTEL_WidgetProperties", resourceCulture);
    		}
    	}
	
    	public static string txtFilter 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtFilter", resourceCulture);
    		}
    	}
	
    	public static string txtDel_Que 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtDel_Que", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_EditMode 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_EditMode", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_MainMenu 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_MainMenu", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_MuteAll 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_MuteAll", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_MuteAllMic 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_MuteAllMic", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_UnmuteAll 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_UnmuteAll", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_UnmuteAllMic 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_UnmuteAllMic", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_Audio 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_Audio", resourceCulture);
    		}
    	}
	
    	public static string txt_ExitEditMode 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_ExitEditMode", resourceCulture);
    		}
    	}
	
    	public static string txt_Pin 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Pin", resourceCulture);
    		}
    	}
	
    	public static string txt_Unpin 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Unpin", resourceCulture);
    		}
    	}
	
    	public static string txt_Toolbox 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Toolbox", resourceCulture);
    		}
    	}
	
    	public static string txtConsoleSettings 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtConsoleSettings", resourceCulture);
    		}
    	}
	
    	public static string txtBtn_ChangeTheme 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtBtn_ChangeTheme", resourceCulture);
    		}
    	}
	
    	public static string txt_DiscardChanges 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_DiscardChanges", resourceCulture);
    		}
    	}
	
    	public static string txtWin_AskDiscardChanges 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtWin_AskDiscardChanges", resourceCulture);
    		}
    	}
	
    	public static string txt_Close 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Close", resourceCulture);
    		}
    	}
	
    	public static string txtWin_CloseApplication 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtWin_CloseApplication", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_AppVersion 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_AppVersion", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_DaysLeft 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_DaysLeft", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_DemoLicenseExpires 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_DemoLicenseExpires", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_LicensedTo 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_LicensedTo", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_SupportExpired 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_SupportExpired", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_SupportExpires 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_SupportExpires", resourceCulture);
    		}
    	}
	
    	public static string txt_Footer_Tasks 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txt_Footer_Tasks", resourceCulture);
    		}
    	}
	
    	public static string txtImportDesktopError_Incompatible 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtImportDesktopError_Incompatible", resourceCulture);
    		}
    	}
	
    	public static string txtImportDesktopError_IvalidFormat 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtImportDesktopError_IvalidFormat", resourceCulture);
    		}
    	}
	
    	public static string txtError_Unexpected 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtError_Unexpected", resourceCulture);
    		}
    	}
	
    	public static string txtImportError 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtImportError", resourceCulture);
    		}
    	}
	
    	public static string txtWin_LayoutError 
    	{ 
    		get 
    		{
    			return ResourceManager.GetString("txtWin_LayoutError", resourceCulture);
    		}
    	}
	

    }
}
