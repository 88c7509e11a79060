/*
 * Local SQLite row for the signed-in user, filled from UserResp by UserController; the enums below
 * hold the gender and location codes.
 */
using SQLite;
using System;

namespace NordaRio.Core.DAL
{
    public class UserInfo
    {
        [PrimaryKey, AutoIncrement]
        public long Id { get; set; }

        public string UUID { get; set; }

        public string UserName { get; set; }

        public string NickName { get; set; }

        public string UserLogo { get; set; }

        public Gender Gender { get; set; }
        public string MobilePhone { get; set; }

        public DateTime Birth { get; set; }
        
        public string Education { get; set; }

        /// <summary>
        /// Holds the location's display text, not its numeric code.
        /// </summary>
        public string UserLocation { get; set; }
    }

    public enum Gender
    {
        Unknown = 0, Male = 1, Female = 2
    }

    public enum UserLocation
    {
        /// <summary>
        /// The tens digit groups the codes: 1x are cities and 2x are villages, with x0 the unknown
        /// value of each group.
        /// </summary>
        UnknownCity = 10,
        BigCity = 11, SmallCity = 12, //城市
        UnknownVillage = 20,
        TypeAVillage = 21, TypeBVillage = 22, TypeCVillage = 23, TypeDVillage = 24 //乡村
    }
}
