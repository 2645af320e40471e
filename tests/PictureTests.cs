/*
 * Gives CombinePicture solid-colour textures and runs generateImage. It then decodes the single
 * PNG written to the test folder and checks the pixels where the logo, the character, the language
 * label band and the score digits land.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

public class PictureTests : GameTest
{
    static Texture2D Tex(int w, int h, Func<int, int, int> rgb)
    {
        Texture2D t = new Texture2D(w, h);
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
            {
                int c = rgb(x, y);
                // Unpacks 0xRRGGBB into a Color; for example, 0x808080 gives 128/255 on each
                // channel.
                t.SetPixel(x, y, new Color((c >> 16) / 255f, (c >> 8 & 255) / 255f, (c & 255) / 255f));
            }
        return t;
    }

    /// <summary>
    /// Digit d becomes red d*20 with blue 255, so 3 gives 0x3C00FF and each digit strip has its own
    /// colour.
    /// </summary>
    static int Digit(int d) => d * 20 << 16 | 255;

    // Label bands: rows up to 64 Chinese, to 128 Lithuanian, to 192 Portuguese, then the rest.
    [Theory]
    [InlineData("en_US.UTF-8", 228, 0x00FF00)]
    [InlineData("fr_FR.UTF-8", 228, 0x00FF00)]
    [InlineData("zh_CN.UTF-8", 233, 0xFFFF00)]
    [InlineData("pt_BR.UTF-8", 228, 0xFF00FF)]
    [InlineData("lt_LT.UTF-8", 228, 0x00FFFF)]
    public void PictureHoldsCharacterLabelAndDigitsAtTheirOffsets(string lang, int labelY, int label)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        CombinePicture c = Scene.CombinePicture;
        c.backgrounds = new List<Texture2D> { Tex(1024, 512, (x, y) => 0xFFFFFF) };
        c.drillers = new List<Texture2D> { Tex(8, 8, (x, y) => 0x0000FF), Tex(8, 8, (x, y) => 0xFF0000) };
        c.ss_logo = Tex(4, 4, (x, y) => 0x808080);
        c.score = Tex(4, 257, (x, y) => y < 65 ? 0xFFFF00 : y < 129 ? 0x00FFFF : y < 193 ? 0xFF00FF : 0x00FF00);
        // Ten strips, each 57 pixels wide, one for each digit from 0 to 9, from left to right.
        c.numbers = Tex(570, 4, (x, y) => Digit(x / 57));
        PlayerControl.lastLostWith = 1;
        Refs.score = 305;
        c.generateImage();

        ImageResult png = ImageResult.FromMemory(File.ReadAllBytes(Directory.GetFiles(folder, "*.png").Single()), ColorComponents.RedGreenBlueAlpha);
        Assert.Equal((1024, 512), (png.Width, png.Height));
        int Px(int x, int y)
        {
            // y counts up from the bottom, so the row is flipped against the decoded data, at four
            // bytes per pixel.
            int i = ((511 - y) * 1024 + x) * 4;
            return png.Data[i] << 16 | png.Data[i + 1] << 8 | png.Data[i + 2];
        }
        Assert.Equal(0x808080, Px(3, 3));
        // Character 1, the red 8x8 texture, covers x 81 to 88 and y 64 to 71, while the pixels
        // just outside it stay white.
        Assert.Equal((0xFF0000, 0xFF0000, 0xFFFFFF, 0xFFFFFF), (Px(81, 64), Px(88, 71), Px(80, 64), Px(89, 72)));
        Assert.Equal((label, label, 0xFFFFFF, 0xFFFFFF), (Px(561, labelY), Px(564, 291), Px(561, labelY - 1), Px(560, labelY)));
        // Score 305: 57 px digits from x = 352 + (1024 - 352 - 3 * 57) / 2 = 602, at y 109.
        Assert.Equal((Digit(3), Digit(0), Digit(5), Digit(5)), (Px(602, 109), Px(659, 109), Px(716, 112), Px(772, 109)));
        Assert.Equal((0xFFFFFF, 0xFFFFFF), (Px(601, 109), Px(602, 108)));
    }
}
