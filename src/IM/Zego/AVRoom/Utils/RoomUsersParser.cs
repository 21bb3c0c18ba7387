using System;
using System.Collections.Generic;
using LitJson;

namespace IM.Zego.AVRoom.Utils
{
    /// <summary>
    /// Reads the users the Java side sends as JSON: a user is {"userId":"1001","userName":"Bob"},
    /// a user list is an array of them.
    /// </summary>
    public static class RoomUsersParser
    {
        private static string TAG = "RoomUsersParser==>>>";

        /// <summary>
        /// A JSON array of users; null, empty or malformed text gives an empty array.
        /// </summary>
        public static RoomUser[] parseUsersFromString(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return new RoomUser[0];
            }

            try
            {
                return parseUsers(JsonMapper.ToObject(json));
            }
            catch (Exception ex)
            {
                LogUtil.logError(TAG, "bad user list: " + json + " (" + ex.Message + ")");
                return new RoomUser[0];
            }
        }

        /// <summary>
        /// A JSON array element of users; anything but an array gives an empty array.
        /// </summary>
        public static RoomUser[] parseUsers(JsonData usersJson)
        {
            var users = new List<RoomUser>();
            if (usersJson != null && usersJson.IsArray)
            {
                for (int i = 0; i < usersJson.Count; i++)
                {
                    var user = parseUser(usersJson[i]);
                    if (user != null)
                    {
                        users.Add(user);
                    }
                }
            }
            return users.ToArray();
        }

        /// <summary>
        /// One user object; null when it is not an object or has no userId.
        /// </summary>
        public static RoomUser parseUser(JsonData userJson)
        {
            if (userJson == null || !userJson.IsObject)
            {
                return null;
            }

            var id = readString(userJson, "userId");
            if (id == null)
            {
                return null;
            }
            return new RoomUser(id, readString(userJson, "userName") ?? string.Empty);
        }

        private static string readString(JsonData userJson, string name)
        {
            JsonData value = userJson.ContainsKey(name) ? userJson[name] : null;
            // Ids may come as numbers as well as strings.
            if (value != null && (value.IsString || value.IsInt || value.IsLong || value.IsDouble))
            {
                return value.ToString();
            }
            return null;
        }
    }
}
