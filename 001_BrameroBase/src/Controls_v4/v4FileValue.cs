namespace Bramero.Base.Controls_v4
{
    /// <summary>
    /// One stored file shown by a v4 file control: its name, its file id and its size in bytes.
    /// </summary>
    public class v4FileValue
    {
        public string name;
        public string fileID;
        public string fileSize;
    }

    public class v4FileCropValue : v4FileValue
    {
    }

    public class v4FileMultiValue : v4FileValue
    {
    }

    /// <summary>
    /// The upload widget of a v4FileMulti: the control's client id, the upload address and the
    /// options, as v4FileData is for v4File.
    /// </summary>
    public class v4FileMultiData
    {
        public string fileMultiID;
        public string URL;
        public v4FileMultiOptions options;
        public bool ReadOnly;
    }
}
