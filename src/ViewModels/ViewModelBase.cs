/*
 * Captures the current PropertyChanged handlers and passes their call to
 * SmartDispatcher.BeginInvoke rather than invoking them directly; handlers added after the call
 * are not included.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace LocationUIF.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                SmartDispatcher.BeginInvoke(() => handler(this, new PropertyChangedEventArgs(propertyName)));
            }
        }
    }
}
