using ZenraRo.Core.MVVM;

namespace ZenraRo.ViewModel
{
    /// <summary>
    /// The models of the add-account-set page's lists, moved here unchanged from PageAddAccountSetViewModel.cs,
    /// which stays out of the build (it reads hidden values); PageAddAccountSet.xaml.cs reads them.
    /// </summary>
    partial class PageAddAccountSetViewModel : ViewModelBase
    {
        /// <summary>
        /// One entry in the database dropdown. Id 0 is also used by the "请选择" placeholder.
        /// </summary>
        public class GraspDbModel
        {
            public GraspDbModel()
            {

            }

            /// <summary>
            /// 主键
            /// </summary>
            public int Id { get; set; }

            public string DbName { get; set; }
        }

        /// <summary>
        /// One license version row. Its Id is its position in WLTVersionnDataList and is the value
        /// held in SelectedWLTVersionData.
        /// </summary>
        public class WLTVersionDataModel
        {
            public WLTVersionDataModel()
            {

            }

            public int Id { get; set; }

            public int Num { get; set; }

            public int TypeNum { get; set; }

            public string ProEdition { get; set; }

            public string Edition { get; set; }

            public string oldedition { get; set; }

            public string FullName { get; set; }

            public int Deleted { get; set; }

            public int Sort { get; set; }

            public string Commend { get; set; }
        }
    }
}
