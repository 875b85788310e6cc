// Stand-in for DevExpress WinForms (DevExpress.XtraPrinting export options and the grid's .xls export): only the members this program uses, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting
{
    public class XlsExportOptions
    {
        public string SheetName { get; set; } = "Sheet1";
        public bool ShowGridLines { get; set; } = true;
        public bool UseNativeFormat { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    // Writes one sheet as an Excel 97-2003 workbook: BIFF8 records in a compound file.
    internal static class XlsFile
    {
        public static void Write(string path, string sheetName, bool gridLines, IList<object[]> rows)
        {
            int cols = 0;
            foreach (object[] r in rows) cols = Math.Max(cols, r.Length);
            var sheet = new MemoryStream();
            var w = new BinaryWriter(sheet);
            Rec(w, 0x0809, Bof(0x10));
            Rec(w, 0x0200, Cat(BitConverter.GetBytes(0), BitConverter.GetBytes(rows.Count), U16(0), U16(cols), U16(0)));
            Rec(w, 0x023E, Cat(U16(gridLines ? 0x06B6 : 0x06B4), U16(0), U16(0), U16(0x40), new byte[10]));
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < rows[r].Length; c++)
                {
                    object v = rows[r][c];
                    if (v == null) continue;
                    byte[] cell = Cat(U16(r), U16(c), U16(15));
                    // Only double values become numeric cells. Any other value, ints and dates
                    // included, is written as text, whereas the DevExpress export keeps numbers
                    // and dates as such.
                    if (v is double d) Rec(w, 0x0203, Cat(cell, BitConverter.GetBytes(d)));
                    else Rec(w, 0x0204, Cat(cell, Str(Convert.ToString(v), true)));
                }
            Rec(w, 0x000A, new byte[0]);

            var globals = new MemoryStream();
            var g = new BinaryWriter(globals);
            Rec(g, 0x0809, Bof(0x05));
            Rec(g, 0x0042, U16(1200));
            Rec(g, 0x003D, Cat(U16(0), U16(0), U16(0x4000), U16(0x2000), U16(0x38), U16(0), U16(0), U16(1), U16(0x258)));
            for (int i = 0; i < 5; i++) Rec(g, 0x0031, Cat(U16(200), U16(0), U16(0x7FFF), U16(400), U16(0), new byte[4], Str("Arial", false)));
            for (int i = 0; i < 16; i++)
                Rec(g, 0x00E0, Cat(U16(0), U16(0), U16(i < 15 ? 0xFFF5 : 0x0001), new byte[] { 0x20, 0, 0, (byte)(i < 15 ? 0xF4 : 0) }, new byte[8], U16(0x20C0)));
            Rec(g, 0x0293, new byte[] { 0x00, 0x80, 0x00, 0xFF });
            byte[] name = Str(SafeSheetName(sheetName), false);
            long sheetPos = globals.Length + 4 + 6 + name.Length + 4;
            Rec(g, 0x0085, Cat(BitConverter.GetBytes((int)sheetPos), new byte[2], name));
            Rec(g, 0x000A, new byte[0]);
            sheet.WriteTo(globals);
            File.WriteAllBytes(path, Compound(globals.ToArray()));
        }

        static string SafeSheetName(string s)
        {
            var b = new StringBuilder();
            foreach (char ch in s ?? "") b.Append("[]:*?/\\".IndexOf(ch) >= 0 ? '_' : ch);
            string n = b.ToString().Trim();
            return n.Length == 0 ? "Sheet1" : n.Length > 31 ? n.Substring(0, 31) : n;
        }

        static byte[] Bof(int type) { return Cat(U16(0x0600), U16(type), U16(0x0DBB), U16(0x07CC), new byte[8]); }
        static byte[] U16(int v) { return BitConverter.GetBytes((ushort)v); }
        static byte[] Cat(params byte[][] parts)
        {
            var m = new MemoryStream();
            foreach (byte[] p in parts) m.Write(p, 0, p.Length);
            return m.ToArray();
        }
        // A UTF-16 string with an 8-bit (short) or 16-bit length.
        static byte[] Str(string s, bool longLength)
        {
            if (s.Length > 4000) s = s.Substring(0, 4000);
            return Cat(longLength ? U16(s.Length) : new[] { (byte)s.Length }, new byte[] { 1 }, Encoding.Unicode.GetBytes(s));
        }
        static void Rec(BinaryWriter w, int id, byte[] body) { w.Write((ushort)id); w.Write((ushort)body.Length); w.Write(body); }

        // Wraps the stream "Workbook" in a compound file (version 3, 512-byte sectors; a stream under 4096 bytes goes in the mini stream).
        static byte[] Compound(byte[] wb)
        {
            const uint Free = 0xFFFFFFFF, End = 0xFFFFFFFE, FatSect = 0xFFFFFFFD;
            bool mini = wb.Length < 4096;
            int miniSectors = (wb.Length + 63) / 64;
            byte[] data = new byte[mini ? miniSectors * 64 : wb.Length];
            Buffer.BlockCopy(wb, 0, data, 0, wb.Length);
            int dataSecs = (data.Length + 511) / 512, other = 2 + dataSecs + (mini ? 1 : 0), fat = 1;
            while (fat * 128 < fat + other) fat++;
            if (fat > 109) throw new IOException("Export too large.");
            int dir = fat, miniFat = fat + 1, first = fat + 1 + (mini ? 1 : 0);
            var fatE = new uint[fat * 128];
            for (int i = 0; i < fatE.Length; i++) fatE[i] = i < fat ? FatSect : Free;
            fatE[dir] = End;
            if (mini) fatE[miniFat] = End;
            for (int i = 0; i < dataSecs; i++) fatE[first + i] = i == dataSecs - 1 ? End : (uint)(first + i + 1);

            var o = new MemoryStream();
            var w = new BinaryWriter(o);
            w.Write(new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }); w.Write(new byte[16]);
            w.Write((ushort)0x3E); w.Write((ushort)3); w.Write((ushort)0xFFFE); w.Write((ushort)9); w.Write((ushort)6); w.Write(new byte[6]);
            w.Write(0); w.Write(fat); w.Write(dir); w.Write(0); w.Write(4096);
            w.Write(mini ? (uint)miniFat : End); w.Write(mini ? 1 : 0); w.Write(End); w.Write(0);
            for (int i = 0; i < 109; i++) w.Write(i < fat ? (uint)i : Free);
            foreach (uint e in fatE) w.Write(e);
            Entry(w, "Root Entry", 5, 1, mini ? (uint)first : End, mini ? data.Length : 0);
            Entry(w, "Workbook", 2, Free, mini ? 0 : (uint)first, wb.Length);
            Entry(w, "", 0, Free, Free, 0); Entry(w, "", 0, Free, Free, 0);
            if (mini) for (int i = 0; i < 128; i++) w.Write(i < miniSectors ? (i == miniSectors - 1 ? End : (uint)(i + 1)) : Free);
            w.Write(data); w.Write(new byte[dataSecs * 512 - data.Length]);
            return o.ToArray();
        }

        static void Entry(BinaryWriter w, string name, byte type, uint child, uint start, int size)
        {
            byte[] n = new byte[64];
            Encoding.Unicode.GetBytes(name, 0, name.Length, n, 0);
            w.Write(n); w.Write((ushort)(name.Length == 0 ? 0 : name.Length * 2 + 2)); w.Write(type); w.Write((byte)1);
            w.Write(0xFFFFFFFF); w.Write(0xFFFFFFFF); w.Write(child); w.Write(new byte[16]); w.Write(0); w.Write(new byte[16]);
            w.Write(start); w.Write(size); w.Write(0);
        }
    }
}
