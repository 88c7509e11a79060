/*
 * Maps UserLocation codes to their display text and back. UserController uses GetAddressCode to
 * turn the chosen text into the code sent to the server, and GetAddress to turn a returned code
 * into text for the local row. Lookups use AddressCity and AddressVillage; Address holds the same
 * six pairs in one table.
 */
using NordaRio.Core.DAL;
using System.Collections.Generic;

namespace NordaRio.Core.Helpers
{
    public static class AddressHelper
    {
        public static readonly Dictionary<UserLocation, string> Address = new Dictionary<UserLocation, string>()
        {
            { UserLocation.BigCity, "大城市" },
            { UserLocation.SmallCity, "中小城市" },
            { UserLocation.TypeAVillage, "一类农村" },
            { UserLocation.TypeBVillage, "二类农村" },
            { UserLocation.TypeCVillage, "三类农村" },
            { UserLocation.TypeDVillage, "四类农村" },
        };

        public static readonly Dictionary<UserLocation, string> AddressCity = new Dictionary<UserLocation, string>()
        {
            { UserLocation.BigCity, "大城市" },
            { UserLocation.SmallCity, "中小城市" }
        };

        public static readonly Dictionary<UserLocation, string> AddressVillage = new Dictionary<UserLocation, string>()
        {
            { UserLocation.TypeAVillage, "一类农村" },
            { UserLocation.TypeBVillage, "二类农村" },
            { UserLocation.TypeCVillage, "三类农村" },
            { UserLocation.TypeDVillage, "四类农村" }
        };

        public static string GetAddress(UserLocation userLocation)
        {
            // UnknownCity, UnknownVillage and undefined values have no entry, so they return an
            // empty string.
            if (AddressCity.ContainsKey(userLocation)) return AddressCity[userLocation];
            if (AddressVillage.ContainsKey(userLocation)) return AddressVillage[userLocation];
            return string.Empty;
        }

        /// <summary>
        /// Searches the entries one by one by text; text that matches no entry, null included,
        /// falls back to UnknownCity (10).
        /// </summary>
        public static UserLocation GetAddressCode(string address)
        {
            // For example, SmallCity's text returns SmallCity (12), which UserController sends as
            // "12".
            if (AddressCity.ContainsValue(address))
            {
                foreach (var item in AddressCity)
                {
                    if (item.Value == address) return item.Key;
                }
            }

            if (AddressVillage.ContainsValue(address))
            {
                foreach (var item in AddressVillage)
                {
                    if (item.Value == address)
                        return item.Key;
                }
            }

            return UserLocation.UnknownCity;
        }
    }
}
