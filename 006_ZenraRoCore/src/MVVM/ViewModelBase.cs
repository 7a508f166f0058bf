using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace ZenraRo.Core.MVVM
{
    /// <summary>
    /// 视图模型的基类：属性改变通知
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // A local copy is taken so an unsubscribe between the check and the call cannot leave
            // a null handler.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// 以属性表达式（() => this.X）给出属性名
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // The cast throws if Body is not a member access. For example, a value-type property
            // passed as Func<object> is wrapped in a Convert node.
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// 类型 type 上名为 propertyName 的属性改变
        /// </summary>
        public void OnPropertiesChanged(Type type, string propertyName)
        {
            // An unknown name is raised as null, which by the INotifyPropertyChanged convention
            // means all properties changed.
            OnPropertyChanged(type.GetProperty(propertyName) == null ? null : propertyName);
        }
    }

    /// <summary>
    /// 执行给定动作的命令，总可执行
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public DelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go to CommandManager.RequerySuggested, which holds them weakly, so
            // subscribers must keep their own reference.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A null execute fails here, not in the constructor.
            execute(parameter);
        }
    }
}
