namespace Setup.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class SetupRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetupRes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Setup.Resources.SetupRes", typeof(SetupRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AcceptAgreementText {
            get {
                return ResourceManager.GetString("AcceptAgreementText", resourceCulture);
            }
        }
        
        public static string DataGridDownloadProgressHeader {
            get {
                return ResourceManager.GetString("DataGridDownloadProgressHeader", resourceCulture);
            }
        }
        
        public static string DataGridFileNameHeader {
            get {
                return ResourceManager.GetString("DataGridFileNameHeader", resourceCulture);
            }
        }
        
        public static string DataGridHaveToInstallHeader {
            get {
                return ResourceManager.GetString("DataGridHaveToInstallHeader", resourceCulture);
            }
        }
        
        public static string DataGridMetaStatusHeader {
            get {
                return ResourceManager.GetString("DataGridMetaStatusHeader", resourceCulture);
            }
        }
        
        public static string DataGridMetaTraderHeader {
            get {
                return ResourceManager.GetString("DataGridMetaTraderHeader", resourceCulture);
            }
        }
        
        public static string DonotAcceptAgreementText {
            get {
                return ResourceManager.GetString("DonotAcceptAgreementText", resourceCulture);
            }
        }
        
        public static string DownloadingVersionFileMessage {
            get {
                return ResourceManager.GetString("DownloadingVersionFileMessage", resourceCulture);
            }
        }
        
        public static string EULA_QD {
            get {
                return ResourceManager.GetString("EULA_QD", resourceCulture);
            }
        }
        
        public static string EULAPageView_Text1 {
            get {
                return ResourceManager.GetString("EULAPageView_Text1", resourceCulture);
            }
        }
        
        public static string EULAPageView_Text2 {
            get {
                return ResourceManager.GetString("EULAPageView_Text2", resourceCulture);
            }
        }
        
        public static string FinishPageView_Text1 {
            get {
                return ResourceManager.GetString("FinishPageView_Text1", resourceCulture);
            }
        }
        
        public static string FinishPageView_Text2 {
            get {
                return ResourceManager.GetString("FinishPageView_Text2", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap logoPng {
            get {
                object obj = ResourceManager.GetObject("logoPng", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Message_ErrorDownloadingDistributiveFile {
            get {
                return ResourceManager.GetString("Message_ErrorDownloadingDistributiveFile", resourceCulture);
            }
        }
        
        public static string Message_ErrorDownloadingVersionFile {
            get {
                return ResourceManager.GetString("Message_ErrorDownloadingVersionFile", resourceCulture);
            }
        }
        
        public static string Message_ErrorInstalling {
            get {
                return ResourceManager.GetString("Message_ErrorInstalling", resourceCulture);
            }
        }
        
        public static string MetaQuotesTerminalFolder {
            get {
                return ResourceManager.GetString("MetaQuotesTerminalFolder", resourceCulture);
            }
        }
        
        public static string MQL4Folder {
            get {
                return ResourceManager.GetString("MQL4Folder", resourceCulture);
            }
        }
        
        public static string OriginFileName {
            get {
                return ResourceManager.GetString("OriginFileName", resourceCulture);
            }
        }
        
        public static string PageDisplayName_Downloading {
            get {
                return ResourceManager.GetString("PageDisplayName_Downloading", resourceCulture);
            }
        }
        
        public static string PageDisplayName_DownloadingCompleted {
            get {
                return ResourceManager.GetString("PageDisplayName_DownloadingCompleted", resourceCulture);
            }
        }
        
        public static string PageDisplayName_DownloadingDistributiveFile {
            get {
                return ResourceManager.GetString("PageDisplayName_DownloadingDistributiveFile", resourceCulture);
            }
        }
        
        public static string PageDisplayName_DownloadingVersionFile {
            get {
                return ResourceManager.GetString("PageDisplayName_DownloadingVersionFile", resourceCulture);
            }
        }
        
        public static string PageDisplayName_ErrorDownloadingDistributiveFile {
            get {
                return ResourceManager.GetString("PageDisplayName_ErrorDownloadingDistributiveFile", resourceCulture);
            }
        }
        
        public static string PageDisplayName_ErrorDownloadingVersionFile {
            get {
                return ResourceManager.GetString("PageDisplayName_ErrorDownloadingVersionFile", resourceCulture);
            }
        }
        
        public static string PageDisplayName_EULA {
            get {
                return ResourceManager.GetString("PageDisplayName_EULA", resourceCulture);
            }
        }
        
        public static string PageDisplayName_Finish {
            get {
                return ResourceManager.GetString("PageDisplayName_Finish", resourceCulture);
            }
        }
        
        public static string PageDisplayName_InstallationCompleted {
            get {
                return ResourceManager.GetString("PageDisplayName_InstallationCompleted", resourceCulture);
            }
        }
        
        public static string PageDisplayName_Installing {
            get {
                return ResourceManager.GetString("PageDisplayName_Installing", resourceCulture);
            }
        }
        
        public static string PageDisplayName_NoMetaTraderFound {
            get {
                return ResourceManager.GetString("PageDisplayName_NoMetaTraderFound", resourceCulture);
            }
        }
        
        public static string PageDisplayName_SelectDestination {
            get {
                return ResourceManager.GetString("PageDisplayName_SelectDestination", resourceCulture);
            }
        }
        
        public static string PageDisplayName_Welcome {
            get {
                return ResourceManager.GetString("PageDisplayName_Welcome", resourceCulture);
            }
        }
        
        public static string PleaseWaitMessage {
            get {
                return ResourceManager.GetString("PleaseWaitMessage", resourceCulture);
            }
        }
        
        public static string SelectDestinationPageView_Button_SelectAll {
            get {
                return ResourceManager.GetString("SelectDestinationPageView_Button_SelectAll", resourceCulture);
            }
        }
        
        public static string SelectDestinationPageView_Button_Switch {
            get {
                return ResourceManager.GetString("SelectDestinationPageView_Button_Switch", resourceCulture);
            }
        }
        
        public static string SelectDestinationPageView_Button_UnselectAll {
            get {
                return ResourceManager.GetString("SelectDestinationPageView_Button_UnselectAll", resourceCulture);
            }
        }
        
        public static string SelectDestinationPageView_Text1 {
            get {
                return ResourceManager.GetString("SelectDestinationPageView_Text1", resourceCulture);
            }
        }
        
        public static string SelectDestinationPageView_Text2 {
            get {
                return ResourceManager.GetString("SelectDestinationPageView_Text2", resourceCulture);
            }
        }
        
        public static string SelectFolderLabel {
            get {
                return ResourceManager.GetString("SelectFolderLabel", resourceCulture);
            }
        }
        
        public static string SelectFolderView_Button_Browse {
            get {
                return ResourceManager.GetString("SelectFolderView_Button_Browse", resourceCulture);
            }
        }
        
        public static string SetupMainView_Button_Cancel {
            get {
                return ResourceManager.GetString("SetupMainView_Button_Cancel", resourceCulture);
            }
        }
        
        public static string SetupMainView_Button_Finish {
            get {
                return ResourceManager.GetString("SetupMainView_Button_Finish", resourceCulture);
            }
        }
        
        public static string SetupMainView_Button_MoveNext {
            get {
                return ResourceManager.GetString("SetupMainView_Button_MoveNext", resourceCulture);
            }
        }
        
        public static string SetupMainView_Button_MovePrevious {
            get {
                return ResourceManager.GetString("SetupMainView_Button_MovePrevious", resourceCulture);
            }
        }
        
        public static string SetupMainWindow_Title {
            get {
                return ResourceManager.GetString("SetupMainWindow_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_ConfirmExit {
            get {
                return ResourceManager.GetString("SetupWizard_ConfirmExit", resourceCulture);
            }
        }
        
        public static string SetupWizard_ConfirmExitTitle {
            get {
                return ResourceManager.GetString("SetupWizard_ConfirmExitTitle", resourceCulture);
            }
        }
        
        public static string TimeSpanFormat {
            get {
                return ResourceManager.GetString("TimeSpanFormat", resourceCulture);
            }
        }
        
        public static string WelcomePageView_Text1 {
            get {
                return ResourceManager.GetString("WelcomePageView_Text1", resourceCulture);
            }
        }
        
        public static string WelcomePageView_Text2 {
            get {
                return ResourceManager.GetString("WelcomePageView_Text2", resourceCulture);
            }
        }
        
        public static string WelcomePageView_Text3 {
            get {
                return ResourceManager.GetString("WelcomePageView_Text3", resourceCulture);
            }
        }
        
        public static string WelcomePageView_Text4 {
            get {
                return ResourceManager.GetString("WelcomePageView_Text4", resourceCulture);
            }
        }
    }
}
