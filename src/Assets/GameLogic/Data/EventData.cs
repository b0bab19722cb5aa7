/*
 * Decodes an event record from the stream's current position: a 16-bit ID, two length-prefixed
 * UTF-16 strings (widget, then gizmo) and a trailing 16-bit trait, read in that order.
 */
using Assets.Core.DataManager;
using System;
using System.IO;
using System.Text;
using Object = System.Object;


namespace Assets.GameLogic.Data
{
    public class EventData : DataBase
    {
        public Int16 ID;
        public String widget;
        public String gizmo;
        public Int16 trait;
        public Int16 Key() { return ID; }

        public void Decode(MemoryStream s)
        {
            Byte[] b1 = new Byte[1];
            Byte[] b2 = new Byte[2];
            Byte[] b4 = new Byte[4];
            s.Read(b2, 0, 2);
            ID = BitConverter.ToInt16(b2, 0);
            // Each string is stored as a 16-bit character count followed by count × 2 bytes of
            // UTF-16 little-endian text. A count of 3 reads 6 bytes, and a count of 0 gives an
            // empty string.
            s.Read(b2, 0, 2);
            Int16 b21_l = BitConverter.ToInt16(b2, 0);
            Byte[] b21 = new Byte[b21_l * 2];
            s.Read(b21, 0, b21_l * 2);
            widget = Encoding.GetEncoding("unicode").GetString(b21);
            s.Read(b2, 0, 2);
            Int16 b22_l = BitConverter.ToInt16(b2, 0);
            Byte[] b22 = new Byte[b22_l * 2];
            s.Read(b22, 0, b22_l * 2);
            gizmo = Encoding.GetEncoding("unicode").GetString(b22);
            // trait is read only after both strings, so its offset in the record depends on their
            // lengths.
            s.Read(b2, 0, 2);
            trait = BitConverter.ToInt16(b2, 0);
        }
    }
}
