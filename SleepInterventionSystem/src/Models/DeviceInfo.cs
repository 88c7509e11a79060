/*
 * Observable description of a device: its DeviceType, display name and Guid string, each raising
 * change notification through SetProperty when assigned.
 */
using SelreLix.Core.Mvvm;
using SleepInterventionSystem.Enums;

namespace SleepInterventionSystem.Models
{
    public class DeviceInfo : NotifyPropertyChanged
    {
        private DeviceType _type;
        public DeviceType Type
        {
            get => _type;
            set => SetProperty(ref _type, value);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// Guid is kept as a plain string, so no format is checked here.
        /// </summary>
        private string _guid;
        public string Guid
        {
            get => _guid;
            set => SetProperty(ref _guid, value);
        }
    }
}
