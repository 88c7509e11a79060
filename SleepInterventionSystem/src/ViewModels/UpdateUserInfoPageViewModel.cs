/*
 * Collects nickname, gender, birth date and address for the signed-in user and saves them through
 * WebAPIHelper.UpdateUserInfo. Gender is held as the display string from GenderToStringConverter
 * and converted back to the enum when validating and sending. SaveCommand validates the fields,
 * shows a loading dialog, calls the server and moves on to SimpleQAPage on success. OnNavigatedTo
 * refills the fields from Settings when returning and then raises Navigated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using Acr.UserDialogs;
using SelreLix.Core.Services;
using Prism.Commands;
using Prism.Navigation;
using SleepInterventionSystem.Converters;
using SleepInterventionSystem.Enums;
using SleepInterventionSystem.Helpers;
using SleepInterventionSystem.Models;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class UpdateUserInfoPageViewModel : ViewModelBase
    {
        /// <summary>
        /// One converter instance serves the picker list, validation, saving and refilling, so
        /// gender strings round-trip through the same mapping.
        /// </summary>
        GenderToStringConverter genderToStringConverter;

        string nickName;
        public string NickName { get => nickName; set => SetProperty( ref nickName, value ); }
        string gender;
        public string Gender { get => gender; set => SetProperty( ref gender, value ); }
        public IEnumerable<string> Genders { get; }
        DateTime birth;
        public DateTime Birth { get => birth; set => SetProperty( ref birth, value ); }
        string address;
        public string Address { get => address; set => SetProperty( ref address, value ); }
        public ICommand SaveCommand { get; }

        public event EventHandler Navigated;

        public UpdateUserInfoPageViewModel( INotifyService notifyService,
                                            IUserDialogs userDialogs,
                                            INavigationService navigationService )
            : base( navigationService )
        {
            genderToStringConverter = new GenderToStringConverter();
            // The only picker choices are Male and Female; Unknown has no entry, and Unknown is
            // what validation rejects.
            Genders = new List<string>
            {
                (string)genderToStringConverter.Convert(Enums.Gender.Male, typeof(string), null, null),
                (string)genderToStringConverter.Convert(Enums.Gender.Female, typeof(string), null, null),
            };
            // Birth starts at the current date and time until a stored value replaces it.
            Birth = DateTime.Now;
            SaveCommand = new DelegateCommand( async () =>
            {
                // The whole save runs on the main thread inside RunTask, tagged with ".ctor" as
                // the caller name.
                await RunTask( Device.InvokeOnMainThreadAsync( async () =>
                {
                    string message = string.Empty;

                    // Checks run in the order nickname, gender, address, and only the first
                    // failure is reported; birth date is not validated.
                    if(string.IsNullOrEmpty( NickName ))
                    {
                        message = "请填写昵称";
                    }
                    else if(((Enums.Gender)genderToStringConverter.ConvertBack(Gender, typeof(Enums.Gender), null, null)) == Enums.Gender.Unknown)
                    {
                        message = "请选择性别";
                    }
                    else if(string.IsNullOrEmpty( Address ))
                    {
                        message = "请选择居住地";
                    }

                    if(!string.IsNullOrEmpty( message ))
                    {
                        // A validation failure shows a long notification and stops before any
                        // loading dialog or server call.
                        notifyService.Long( message );
                        return;
                    }

                    userDialogs.ShowLoading( "保存信息中" );
                    // Gender is converted back to the enum and Address is turned into a code by
                    // AddressHelper, then both are sent with the stored UUID.
                    var response = await WebAPIHelper.UpdateUserInfo( Settings.Instance.UUID,
                                                                      NickName,
                                                                      (Enums.Gender)genderToStringConverter.ConvertBack( Gender, typeof( Enums.Gender ), null, null ),
                                                                      Birth,
                                                                      AddressHelper.GetAddressCode( Address ) );

                    // A non-empty Message in the response counts as failure. The loading dialog is
                    // hidden on both paths; on success it is hidden after navigation.
                    if(!string.IsNullOrEmpty( response.Message ))
                    {
                        notifyService.Long( "保存用户信息失败。" + response.Message );
                        userDialogs.HideLoading();
                        return;
                    }

                    await NavigationService.NavigateAsync( "SimpleQAPage" );
                    userDialogs.HideLoading();

                }), caller: ".ctor" );
            }, AllowNavigation );
        }

        /// <summary>
        /// Fields are only refilled on Back navigation. Gender Unknown clears the picker, and a
        /// default birth date keeps the current Birth.
        /// </summary>
        public override void OnNavigatedTo( INavigationParameters parameters )
        {
            base.OnNavigatedTo( parameters );
            if(parameters.GetNavigationMode() == NavigationMode.Back)
            {
                var user = Settings.Instance.User;
                if(user != null)
                {
                    NickName = user.NickName;
                    if(user.Gender == Enums.Gender.Unknown)
                    {
                        Gender = null;
                    }
                    else
                    {
                        Gender = (string)genderToStringConverter.Convert(user.Gender, typeof(string), null, null);
                    }
                    if(user.Birth != default(DateTime))
                    {
                        Birth = user.Birth;
                    }
                    Address = user.Address;
                    // Raised only after a Back navigation with a stored user, once all fields have
                    // been set.
                    Navigated?.Invoke(this, EventArgs.Empty);
                }
            }

        }
    }
}
