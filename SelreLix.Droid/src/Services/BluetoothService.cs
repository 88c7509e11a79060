/*
 * Reports and toggles the default Bluetooth adapter and asks for Bluetooth permissions through the
 * current activity. IsEnabled only tells whether the device has an adapter, and IsOpen whether
 * that adapter is also switched on. Open and Close return true when the adapter is already in the
 * wanted state. Otherwise they return the adapter's own Enable or Disable result, and Open returns
 * false when there is no adapter.
 */
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content.PM;
using Android.Runtime;

using SelreLix.Core.Services;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Essentials;

namespace SelreLix.Droid.Services
{
    public class BluetoothService : IBluetoothService
    {
        #region IBluetoothService 멤버
        public bool IsEnabled
        {
            get
            {
                return BluetoothAdapter.DefaultAdapter != null;
            }
        }

        public bool IsOpen
        {
            get
            {
                return IsEnabled && BluetoothAdapter.DefaultAdapter.IsEnabled;
            }
        }

        public bool Close()
        {
            BluetoothAdapter _adapter = BluetoothAdapter.DefaultAdapter;

            // When there is no adapter, _adapter is null and Bluetooth counts as already off.
            if (_adapter == null || _adapter.IsEnabled == false)
            {
                return true;
            }

            return _adapter.Disable();
        }

        public bool Open()
        {
            BluetoothAdapter _adapter = BluetoothAdapter.DefaultAdapter;

            if (_adapter == null)
            {
                return false;
            }

            if (_adapter.IsEnabled)
            {
                return true;
            }

            //프롬프트
            return _adapter.Enable();
        }

        public async Task<bool> RequestPermissions()
        {
            List<string> _permissionList = new List<string>();

            // 블루투스 권한 획득
            Activity _activity = Platform.CurrentActivity;
            
            // The request is made only when both permissions are missing. If either one is already
            // granted, nothing is requested, and the final check can still return false.
            if (_activity.PackageManager.CheckPermission(Manifest.Permission.Bluetooth, _activity.PackageName) != Permission.Granted
                && _activity.PackageManager.CheckPermission(Manifest.Permission.BluetoothAdmin, _activity.PackageName) != Permission.Granted)
            {
                _permissionList.Add(Manifest.Permission.Bluetooth);
                _permissionList.Add(Manifest.Permission.BluetoothAdmin);
            }

            if (_permissionList.Count > 0)
            {
                // Request code 1 is used, and the user's answer goes to the activity's permission
                // callback, not to this method.
                _activity.RequestPermissions(_permissionList.ToArray(), 1);
            }

            // This fixed delay does not wait for the user's answer, so the result is the grant
            // state 500 ms after the request.
            await Task.Delay(500);
            
            return _activity.PackageManager.CheckPermission(Manifest.Permission.Bluetooth, _activity.PackageName) == Permission.Granted
                && _activity.PackageManager.CheckPermission(Manifest.Permission.BluetoothAdmin, _activity.PackageName) == Permission.Granted;
        } 
        #endregion
    }
}
