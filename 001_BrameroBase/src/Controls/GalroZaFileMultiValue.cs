namespace Bramero.Base.Controls
{
    /// <summary>
    /// One stored file shown by GalroZaFileMulti: its name, its file id and its size in bytes.
    /// </summary>
    public class GalroZaFileMultiValue
    {
        public string name;
        public string fileID;
        public string fileSize;
    }
}
