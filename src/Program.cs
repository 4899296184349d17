/// <summary>
/// Wraps a raw partition image in a disk image by writing a one-entry MBR sector and then appending
/// the image unchanged, so that the image starts at sector 1.
/// </summary>
internal class Program {
    private static void Main() {
        using (var fileIn = new System.IO.FileStream("SprinterHDD.img", System.IO.FileMode.Open, System.IO.FileAccess.Read,
            System.IO.FileShare.Read)) {
            using (var fileOut = new System.IO.FileStream("SprinterHDD-Mod2.hdd", System.IO.FileMode.Create,
                System.IO.FileAccess.Write, System.IO.FileShare.Read)) {
                var sprinterHddMbr = new byte[0x200];
                // Boot signature; the rest of the new array stays zero, so the other three
                // partition entries are empty.
                sprinterHddMbr[0x1FE] = 0x55;
                sprinterHddMbr[0x1FF] = 0xAA;
                sprinterHddMbr[0x1BE + 0x00] = 0x80;
                sprinterHddMbr[0x1BE + 0x01] = 0x01;
                sprinterHddMbr[0x1BE + 0x02] = 0x01;
                sprinterHddMbr[0x1BE + 0x03] = 0x00;
                sprinterHddMbr[0x1BE + 0x04] = 0x06;
                sprinterHddMbr[0x1BE + 0x05] = 0xFE;
                sprinterHddMbr[0x1BE + 0x06] = 0x3F;
                sprinterHddMbr[0x1BE + 0x07] = 0x81;
                // Starting LBA is 1, little-endian, which matches where the image lands after the
                // single MBR sector.
                sprinterHddMbr[0x1BE + 0x08] = 0x01;
                sprinterHddMbr[0x1BE + 0x09] = 0x00;
                sprinterHddMbr[0x1BE + 0x0A] = 0x00;
                sprinterHddMbr[0x1BE + 0x0B] = 0x00;
                // Sector count, little-endian; a trailing partial sector is dropped, e.g.
                // 0x4000000 bytes give 0x20000, stored as 00 00 02 00.
                sprinterHddMbr[0x1BE + 0x0C] = (byte)((fileIn.Length / 0x200) & 0xFF);
                sprinterHddMbr[0x1BE + 0x0D] = (byte)(((fileIn.Length / 0x200) >> 8) & 0xFF);
                sprinterHddMbr[0x1BE + 0x0E] = (byte)(((fileIn.Length / 0x200) >> 16) & 0xFF);
                sprinterHddMbr[0x1BE + 0x0F] = (byte)(((fileIn.Length / 0x200) >> 24) & 0xFF);

                fileOut.Write(sprinterHddMbr, 0, sprinterHddMbr.Length);

                fileIn.CopyTo(fileOut);
            }
        }
    }
}
