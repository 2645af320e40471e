/*
 * Rebuilds the scene under a given LANG value and checks the chosen language index, its save to
 * the prefs file, line spacing, the font on every Text field of Localizations, and which entry of
 * the chosen wording list each label shows.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : GameTest
{
    [Theory]
    [InlineData(null, 0, 1f, "others")]
    [InlineData("fr_FR.UTF-8", 1, 0.7f, "others")]
    [InlineData("zh_CN.UTF-8", 2, 1f, "chinese")]
    [InlineData("pt_BR.UTF-8", 4, 0.7f, "others")]
    public void LanguageFromLang(string lang, int expected, float spacing, string font)
    {
        Environment.SetEnvironmentVariable("LANG", lang);
        Engine.Reset();
        Scene.Build();
        Localizations l = Scene.Localizations;
        // Each list gets its own wording, as when translations exist.
        var lists = new[] { l.english, l.french, l.chinese, l.portuguese, l.BrazilianPortuguese, l.lithuanian };
        // Each of the 16 entries becomes "list:entry", so a label reading "4:13" shows that list 4
        // and entry 13 were used.
        for (int k = 0; k < lists.Length; k++) for (int i = 0; i < 16; i++) lists[k][i] = k + ":" + i;
        Host.Frame();

        Assert.Equal(expected, Localizations.lang);
        Assert.Contains("lang\t" + expected, File.ReadAllText(Path.Combine(folder, "playerprefs.txt")));
        Assert.Equal(spacing, l.collectGems.lineSpacing);
        // pt_BR maps to list 4, BrazilianPortuguese, not to list 3, and a null LANG gives English
        // at 0.
        Assert.Equal(new[] { 0, 2, 4, 5, 6, 7, 12, 12, 13, 13, 14, 15 }.Select(i => expected + ":" + i),
            new[] { l.store, l.score, l.getGift, l.winDrillers, l.shareScore, l.nextGift, l.bestScore, l.bestScore1,
                l.tapToJumpTutorial, l.tapToJumpGame, l.collectGems, l.dontTouchLava }.Select(t => t.text));
        Assert.All(typeof(Localizations).GetFields().Where(f => f.FieldType == typeof(Text)),
            f => Assert.Equal(font, ((Text)f.GetValue(l)).font.name));
    }
}
