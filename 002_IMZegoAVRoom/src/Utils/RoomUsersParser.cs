using System;
using System.Collections.Generic;
using System.Text.Json;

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
                using (var doc = JsonDocument.Parse(json))
                {
                    return parseUsers(doc.RootElement);
                }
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
        public static RoomUser[] parseUsers(JsonElement array)
        {
            var users = new List<RoomUser>();
            if (array.ValueKind == JsonValueKind.Array)
            {
                foreach (var item in array.EnumerateArray())
                {
                    var user = parseUser(item);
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
        public static RoomUser parseUser(JsonElement obj)
        {
            if (obj.ValueKind != JsonValueKind.Object)
            {
                return null;
            }

            var id = readString(obj, "userId");
            if (id == null)
            {
                return null;
            }
            return new RoomUser(id, readString(obj, "userName") ?? string.Empty);
        }

        private static string readString(JsonElement obj, string name)
        {
            JsonElement value;
            if (!obj.TryGetProperty(name, out value))
            {
                return null;
            }
            // Ids may come as numbers as well as strings.
            if (value.ValueKind == JsonValueKind.String)
            {
                return value.GetString();
            }
            if (value.ValueKind == JsonValueKind.Number)
            {
                return value.GetRawText();
            }
            return null;
        }
    }
}
