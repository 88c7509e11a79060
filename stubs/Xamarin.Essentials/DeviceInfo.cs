// Stand-in for the Xamarin.Essentials package (not the package itself): DeviceInfo describes the Android
// phone that the Mono.Android stand-in reports (Android.OS.Build); DeviceDisplay a display of density 1.
using System;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => name == other.name;

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name?.GetHashCode() ?? 0;

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string Manufacturer => global::Android.OS.Build.Manufacturer;

        public static string Model => global::Android.OS.Build.Model;

        public static string Name => Environment.MachineName;

        public static string VersionString => global::Android.OS.Build.VERSION.Release;

        public static Version Version =>
            Version.TryParse(VersionString.Contains('.') ? VersionString : VersionString + ".0", out var version) ? version : new Version(0, 0);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double density) => Density = density;

        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>
        /// Density is fixed at 1 here, unlike Xamarin.Essentials, which reports the real screen's
        /// density.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1);
    }
}
