/*
 * Runs Main on a generated image in a temporary folder, then checks the output file's fixed header
 * bytes and the copied image.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests {
    [Fact]
    public void MainWritesPartitionTableThenImage() {
        var folder = Directory.CreateTempSubdirectory().FullName;
        // Bytes vary with position, so a shifted or truncated copy fails the last comparison.
        var image = Enumerable.Range(0, 1000000).Select(i => (byte)(i * 7 + i / 256)).ToArray();
        File.WriteAllBytes(Path.Combine(folder, "SprinterHDD.img"), image);
        Directory.SetCurrentDirectory(folder);

        // Main is static and non-public, so only reflection reaches it; the null argument list
        // means it takes no parameters.
        Assembly.Load("Program").GetType("Program")!.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, null);

        var hdd = File.ReadAllBytes(Path.Combine(folder, "SprinterHDD-Mod2.hdd"));
        Assert.Equal(new byte[] { 0x80, 0x01, 0x01, 0x00, 0x06, 0xFE, 0x3F, 0x81, 0x01, 0x00, 0x00, 0x00, 0xA1, 0x07, 0x00, 0x00 },
            hdd[0x1BE..0x1CE]);
        Assert.Equal(new byte[] { 0x55, 0xAA }, hdd[0x1FE..0x200]);
        // The image must follow the 0x200-byte header unchanged.
        Assert.Equal(image, hdd[0x200..]);
    }
}
