namespace IM.Zego.AVRoom
{
    /// <summary>
    /// One user in a voice room, as the native side reports it.
    /// </summary>
    public class RoomUser
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public RoomUser(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return string.Format("{0}({1})", Name, Id);
        }
    }
}
