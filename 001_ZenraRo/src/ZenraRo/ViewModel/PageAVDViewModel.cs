/*
 * View model for a page that binds to an IISModel given at construction and offers a command that
 * returns to virtual directory management. Setting the model raises a property change notification
 * for binding.
 */
using System.Windows;
using System.Windows.Input;
using ZenraRo.Command;
using ZenraRo.Core.MVVM;
using ZenraRo.Model;

namespace ZenraRo.ViewModel
{
    /// <summary>
    /// 功能：
    /// 添加虚拟目录
    /// </summary>
    public class PageAVDViewModel : ViewModelBase
    {
        private IISModel iISModel;

        public PageAVDViewModel(IISModel Model)
        {
            // Assigns through the property rather than the field, so listeners are notified even
            // for the initial model.
            IISModel = Model;
        }

        public IISModel IISModel
        {
            get { return iISModel; }
            set
            {
                iISModel = value;
                OnPropertiesChanged(GetType(), nameof(IISModel));
            }
        }

        /// <summary>
        /// 添加虚拟目录
        /// </summary>
        public ICommand AddVirtualDirectoryCommand => new DelegateCommand((obj) =>
        {

        });

        /// <summary>
        /// 管理虚拟目录
        /// </summary>
        public ICommand BackVDMCommand => new DelegateCommand((obj) =>
        {
            // Each read of this expression-bodied command property builds a new DelegateCommand
            // around this navigation call.
            WindowHelper.ShowPageVirtualDirectoryManagement();
        });
    }
}
