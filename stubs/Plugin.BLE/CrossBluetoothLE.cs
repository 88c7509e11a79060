// Stand-in for the Plugin.BLE package (not the package itself): the phone's Bluetooth LE radio,
// replaced by simulated devices (see Simulation/SimulatedDeviceSettings.cs for how to name them).
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Simulation;

namespace Plugin.BLE
{
    public static class CrossBluetoothLE
    {
        static readonly IBluetoothLE _current = new SimulatedBluetoothLE();

        public static IBluetoothLE Current => _current;
    }
}
