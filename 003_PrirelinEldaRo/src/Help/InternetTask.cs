/*
 * Holds the description of one network task: its name, related ID, integer size, URL and TaskType,
 * plus a key that the constructor builds from the type and related ID. Every member is a plain
 * read-write property over a private field.
 */
namespace Prirelin.EldaRo.Help
{
    public class InternetTask
    {
        private string _TaskKey;
        private string _TaskName;
        private string _TaskRelID;
        private int _TaskSize;
        private string _TaskUrl;
        private TaskType _TaskT = TaskType.None;

        public InternetTask(string tkey, string relID, string tname, int tsize, string turl, TaskType t)
        {
            this._TaskName = tname;
            this._TaskRelID = relID;
            this._TaskSize = tsize;
            this._TaskUrl = turl;
            this._TaskT = t;
            // Format "D" writes the enum's numeric value, so a type whose value is 2 with relID
            // "15" gives the key "2_15", and a null relID gives "2_". The key is not rebuilt when
            // TaskT or TaskRelID are set later.
            this._TaskKey = this._TaskT.ToString("D") + "_" + this._TaskRelID;
        }
        public string TaskKey
        {
            get { return _TaskKey; }
            set { _TaskKey = value; }
        }
        public string TaskName
        {
            get { return _TaskName; }
            set { _TaskName = value; }
        }
        public string TaskRelID
        {
            get { return _TaskRelID; }
            set { _TaskRelID = value; }
        }
        public int TaskSize
        {
            get { return _TaskSize; }
            set { _TaskSize = value; }
        }
        public string TaskUrl
        {
            get { return _TaskUrl; }
            set { _TaskUrl = value; }
        }

        public TaskType TaskT
        {
            get { return _TaskT; }
            set { _TaskT = value; }
        }
    }
}
