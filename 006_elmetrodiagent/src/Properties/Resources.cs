/*
 * Lazily builds one application icon in memory and caches it in a static field. Every form derived
 * from CommonForm assigns this same Icon object. The bytes are written into a fixed-size buffer
 * laid out as described below, and System.Drawing.Icon then reads them back.
 */
using System.Drawing;
using System.IO;

namespace Elmetro.Di.Agent.Properties
{
    /// <summary>
    /// 에이전트 리소스. 원본 아이콘 그림이 없어 EformElmetro 는 코드로 만든 단색 16x16 아이콘이다 (placeholder).
    /// </summary>
    internal static class Resources
    {
        private static Icon eformElmetro;

        internal static Icon EformElmetro
        {
            get
            {
                if (eformElmetro == null)
                {
                    // ICONDIR(6) + ICONDIRENTRY(16) + BITMAPINFOHEADER(40) + 16x16x32bpp(1024) + AND mask(64)
                    byte[] ico = new byte[6 + 16 + 40 + 1024 + 64];
                    // Disposing the writer also closes its MemoryStream, so a second stream over
                    // the same array is created for the Icon.
                    using (BinaryWriter w = new BinaryWriter(new MemoryStream(ico)))
                    {
                        w.Write((short)0); w.Write((short)1); w.Write((short)1);
                        w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
                        w.Write((short)1); w.Write((short)32); w.Write(40 + 1024 + 64); w.Write(6 + 16);
                        w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
                        // Seek skips ahead to the pixel area. The bytes it passes over and the
                        // mask after the pixels stay zero from the array's allocation.
                        w.Seek(6 + 16 + 40, SeekOrigin.Begin);
                        // 256 pixels of 4 bytes each fill exactly the 1024-byte pixel area.
                        for (int i = 0; i < 256; i++)
                        {
                            w.Write(unchecked((int)0xFF2060C0)); // ARGB: 파란색, 불투명
                        }
                    }
                    eformElmetro = new Icon(new MemoryStream(ico));
                }
                return eformElmetro;
            }
        }
    }
}
