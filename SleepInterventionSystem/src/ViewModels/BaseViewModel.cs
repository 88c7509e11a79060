/*
 * Minimal INotifyPropertyChanged base. When no name is passed, CallerMemberName fills in the
 * calling property's name, and Preserve keeps all members from being linked away.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SleepInterventionSystem.ViewModels
{
    [System.Runtime.Serialization.DataContract]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class BaseViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }	
}
