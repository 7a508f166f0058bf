namespace ZenraRo.Model
{
    /// <summary>
    /// 虚拟目录：IIS 中的目录与应用（id、Filepath、VirtualDirectory、App*），网站信息表 Tbl_WebsiteInformation 中的行
    /// （Id、WebSite*），以及新增目录时的网站、版本与单位
    /// </summary>
    public partial class IISModel
    {
        /// <summary>
        /// id and Id differ only in case and have separate fields. id belongs to the IIS directory,
        /// and Id is the Tbl_WebsiteInformation row key. Anything that matches members by
        /// case-insensitive name cannot tell them apart.
        /// </summary>
        private int _idField;
        public int id
        {
            get { return _idField; }
            set
            {
                _idField = value;
                // Every setter here raises the change even when the new value equals the old one.
                OnPropertyChanged("id");
            }
        }

        private int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        private string _filepath;
        public string Filepath
        {
            get { return _filepath; }
            set
            {
                _filepath = value;
                OnPropertyChanged("Filepath");
            }
        }

        private string _virtualDirectory;
        public string VirtualDirectory
        {
            get { return _virtualDirectory; }
            set
            {
                _virtualDirectory = value;
                OnPropertyChanged("VirtualDirectory");
            }
        }

        private string _appActual;
        public string AppActual
        {
            get { return _appActual; }
            set
            {
                _appActual = value;
                OnPropertyChanged("AppActual");
            }
        }

        private string _appRedirect;
        public string AppRedirect
        {
            get { return _appRedirect; }
            set
            {
                _appRedirect = value;
                OnPropertyChanged("AppRedirect");
            }
        }

        private string _appRecode;
        public string AppRecode
        {
            get { return _appRecode; }
            set
            {
                _appRecode = value;
                OnPropertyChanged("AppRecode");
            }
        }

        private string _appVirtual;
        public string AppVirtual
        {
            get { return _appVirtual; }
            set
            {
                _appVirtual = value;
                OnPropertyChanged("AppVirtual");
            }
        }

        private string _webSiteIISDirectory;
        public string WebSiteIISDirectory
        {
            get { return _webSiteIISDirectory; }
            set
            {
                _webSiteIISDirectory = value;
                OnPropertyChanged("WebSiteIISDirectory");
            }
        }

        private string _webSiteIISDomain;
        public string WebSiteIISDomain
        {
            get { return _webSiteIISDomain; }
            set
            {
                _webSiteIISDomain = value;
                OnPropertyChanged("WebSiteIISDomain");
            }
        }

        private string _webSiteIISProt;
        /// <summary>
        /// WebSiteIISProt keeps this spelling in its change name too, so bindings must use it as
        /// written.
        /// </summary>
        public string WebSiteIISProt
        {
            get { return _webSiteIISProt; }
            set
            {
                _webSiteIISProt = value;
                OnPropertyChanged("WebSiteIISProt");
            }
        }

        private string _webSiteEmail;
        public string WebSiteEmail
        {
            get { return _webSiteEmail; }
            set
            {
                _webSiteEmail = value;
                OnPropertyChanged("WebSiteEmail");
            }
        }

        private string _webSiteIISPhysicalPath;
        public string WebSiteIISPhysicalPath
        {
            get { return _webSiteIISPhysicalPath; }
            set
            {
                _webSiteIISPhysicalPath = value;
                OnPropertyChanged("WebSiteIISPhysicalPath");
            }
        }

        private string _webSiteIISName;
        public string WebSiteIISName
        {
            get { return _webSiteIISName; }
            set
            {
                _webSiteIISName = value;
                OnPropertyChanged("WebSiteIISName");
            }
        }

        private string _webSiteName;
        public string WebSiteName
        {
            get { return _webSiteName; }
            set
            {
                _webSiteName = value;
                OnPropertyChanged("WebSiteName");
            }
        }

        private string _version;
        /// <summary>
        /// Version and Unit are written to the registry by CreateVDRegistry, where a null value is
        /// stored as "".
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                _version = value;
                OnPropertyChanged("Version");
            }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                OnPropertyChanged("Unit");
            }
        }
    }
}
