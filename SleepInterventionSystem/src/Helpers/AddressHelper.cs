/*
 * Maps the numeric area codes 11–12 (cities) and 21–24 (villages) to their display names and back,
 * so a stored location can be either a code or a name. GetAddress turns either form into the name,
 * GetAddressCode turns a name into its code string, and both return an empty string when nothing
 * matches.
 */
using System.Collections.Generic;

namespace SleepInterventionSystem.Helpers
{
    /// <summary>
    /// 地址Helper
    /// </summary>
    public static class AddressHelper
    {
        public static Dictionary<int, string> AddressCity = new Dictionary<int, string>
        {
            { 11, "大城市" },
            { 12, "中小城市" }
        };

        public static Dictionary<int, string> AddressVillage = new Dictionary<int, string>
        {
            { 21, "一类农村" },
            { 22, "二类农村" },
            { 23, "三类农村" },
            { 24, "四类农村" }
        };

        public static string GetAddress(string address)
        {
            // A numeric input is decided by code alone: "22" yields "二类农村", while an unknown
            // number such as "99" returns empty and is never compared with the names.
            if (int.TryParse(address, out int code))
            {
                if (AddressCity.ContainsKey(code))
                    return AddressCity[code];
                else if (AddressVillage.ContainsKey(code))
                    return AddressVillage[code];
                return string.Empty;
            }

            // Non-numeric input is returned unchanged only if it already equals one of the display
            // names.
            if (AddressCity.ContainsValue(address))
                return address;

            if (AddressVillage.ContainsValue(address))
                return address;

            return string.Empty;
        }

        public static string GetAddressCode(string address)
        {
            // After the ContainsValue check, a scan finds the key, so "大城市" gives "11". The city
            // and village codes do not overlap, so checking the cities first does not change the
            // result.
            if (AddressCity.ContainsValue(address))
            {
                foreach (var item in AddressCity)
                {
                    if (item.Value == address)
                        return item.Key.ToString();
                }
            }

            if (AddressVillage.ContainsValue(address))
            {
                foreach (var item in AddressVillage)
                {
                    if (item.Value == address)
                        return item.Key.ToString();
                }
            }

            return string.Empty;
        }
    }
}
