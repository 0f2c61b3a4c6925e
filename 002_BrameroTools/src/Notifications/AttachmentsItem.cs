/*
 * Holds one attachment as a value type: a content stream, a name and a Hiden flag.
 */
using System.IO;

namespace Bramero.Tools.Notifications
{
    public struct AttachmentsItem
    {
        public Stream Stream;
        public string Name;
        public bool Hiden;
    }
}
