using Newtonsoft.Json;

namespace SystemHelpLibrary.Model
{
    /// <summary>
    /// One course, as the course service sends it (JSON names below) and as table FENVEVIO_Class
    /// keeps it.
    /// </summary>
    public class FENVEVIO_Class
    {
        [JsonProperty("id")]
        public int ClassId;
        [JsonProperty("class_name")]
        public string ClassName;
        [JsonProperty("up_class")]
        public int UpClass;
        public string ClassIdStr;
        public string ClassInfo;
        public string ClassIntro;
        [JsonProperty("app_menu")]
        public string AppMenu;
        public int OrderNo;
        public string ClassType;
        public int IfMod;
        [JsonProperty("sign")]
        public string Sign;
        public string SN;
        [JsonProperty("appControlFile")]
        public string AppControlFile;
        public string version;
    }
}
