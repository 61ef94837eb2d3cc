// Stand-in for the Windows Script Host shell object (IWshRuntimeLibrary.WshShell), which no package
// registry serves. Only what PathProvider calls: CreateShortcut, whose shortcut reads its TargetPath
// from the .lnk file itself (Shell Link binary format).
namespace IWshRuntimeLibrary
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Stand-in for the Windows Script Host shell object; it only opens existing shortcuts.
    /// </summary>
    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        /// <summary>
        /// A shortcut read from its .lnk file: the header is 0x4C bytes with LinkFlags at 0x14, an
        /// ID list follows when flag 0x1 is set, then the LinkInfo when flag 0x2 is set, whose
        /// LocalBasePathOffset at 0x10 points at the zero-ended local path.
        /// </summary>
        private class WshShortcut : IWshShortcut
        {
            private const int HeaderSize = 0x4C;
            private const int LinkFlagsOffset = 0x14;
            private const int HasLinkTargetIDList = 0x1;
            private const int HasLinkInfo = 0x2;
            private const int LocalBasePathOffsetOffset = 0x10;

            public WshShortcut(string fullName)
            {
                FullName = fullName;
                TargetPath = string.Empty;

                byte[] link = File.ReadAllBytes(fullName);
                int linkFlags = BitConverter.ToInt32(link, LinkFlagsOffset);
                int offset = HeaderSize;
                if ((linkFlags & HasLinkTargetIDList) != 0)
                {
                    offset += sizeof(ushort) + BitConverter.ToUInt16(link, offset);
                }

                if ((linkFlags & HasLinkInfo) != 0)
                {
                    int pathStart = offset + BitConverter.ToInt32(link, offset + LocalBasePathOffsetOffset);
                    int pathEnd = Array.IndexOf(link, (byte)0, pathStart);
                    TargetPath = Encoding.Default.GetString(link, pathStart, pathEnd - pathStart);
                }
            }

            public string FullName { get; private set; }

            public void _VtblGap1_9()
            {
            }

            public string TargetPath { get; set; }
        }
    }
}
