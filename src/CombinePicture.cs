/*
 * Builds a shareable picture. generateImage picks a random background and the overlay indexed by
 * PlayerControl.lastLostWith. CombineTextures then copies the background into a new texture and
 * alpha-blends onto it, in order: the overlay, ss_logo, one locale-chosen band of the score
 * texture, and the digits of Refs.score cut from the numbers strip. Every paste uses the same
 * per-pixel blend, and the result is saved as a PNG. CombineTextures reads BackgroundTex for the
 * digit layout, so generateImage must set it first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class CombinePicture : MonoBehaviour {
    public List<Texture2D> backgrounds;
    /// <summary>
    /// Indexed by PlayerControl.lastLostWith rather than picked at random, so that value must be a
    /// valid index here.
    /// </summary>
    public List<Texture2D> drillers;
    public Texture2D ss_logo;
    public Texture2D score;
    Texture2D BackgroundTex;
    Texture2D ForegroundTex;
    /// <summary>
    /// A strip of digit cells, each 57 pixels wide; the cell for digit d starts at column d × 57.
    /// </summary>
    public Texture2D numbers;
    Texture2D newTex;
    public void generateImage()
    {
        // Integer Random.Range excludes the upper bound, so any index from 0 to Count − 1 can be
        // chosen.
        BackgroundTex = backgrounds[Random.Range(0, backgrounds.Count)];
        ForegroundTex = drillers[PlayerControl.lastLostWith];
        // The output matches the background's size; false means no mipmaps, so the blends below
        // write the only level.
        newTex = new Texture2D(BackgroundTex.width, BackgroundTex.height, TextureFormat.ARGB32, false);
        CombineTextures(newTex, BackgroundTex, ForegroundTex);
    }

    // Combines the textures
    // Backgrounds are not allowed to have transparency
    void CombineTextures(Texture2D newTexture, Texture2D Background, Texture2D Overlay)
    {
        // Combine the 2 textures
        // Get pixels from both and mix them

        newTexture.SetPixels(Background.GetPixels());
        // Overlay pixel (x, y) lands at (x + 81, y + 64); GetPixel and SetPixel count from the
        // bottom-left corner.
        for (int y = 0; y < Overlay.height; y++)
        {
            for (int x = 0; x < Overlay.width; x++)
            {
                // Premultiplying by alpha and then restoring alpha makes the sum below fg·a +
                // bg·(1 − a) per channel, with alpha a + bgAlpha·(1 − a); red at a = 0.25 over
                // opaque blue gives (0.25, 0, 0.75, 1).
                Color ForeColour = Overlay.GetPixel(x, y) * Overlay.GetPixel(x, y).a;
                ForeColour.a = Overlay.GetPixel(x, y).a;
                Color BackColour = newTexture.GetPixel(x+81, y+64) * (1 - ForeColour.a);
                newTexture.SetPixel(x + 81, y + 64, BackColour + ForeColour);
            }
        }
        // The logo has no offset, so it sits at the bottom-left; it is pasted after the overlay,
        // so it wins where they overlap.
        for (int y = 0; y < ss_logo.height; y++)
        {
            for (int x = 0; x < ss_logo.width; x++)
            {
                Color ForeColour = ss_logo.GetPixel(x, y) * ss_logo.GetPixel(x, y).a;
                ForeColour.a = ss_logo.GetPixel(x, y).a;
                Color BackColour = newTexture.GetPixel(x, y) * (1 - ForeColour.a);
                newTexture.SetPixel(x, y, BackColour + ForeColour);
            }
        }
        // Reads the default java.util.Locale through JNI, so this path needs the Android player.
        AndroidJavaObject androidLocale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
        // Gives language, underscore, country, e.g. "fr_FR", or "fr_" when the country is empty;
        // the Contains tests rely on that underscore.
        string phoneLanguage = androidLocale.Call<string>("getLanguage") + "_" + androidLocale.Call<string>("getCountry");
        // Only the first matching branch runs, and each pastes one band of score rows at x + 561;
        // here source row 193 + 35 lands on row 228.
        if (phoneLanguage == "fr" || phoneLanguage == "fr_FR" || phoneLanguage.Contains("fr_"))
        {
            for (int y = 193; y < score.height; y++)
            {
                for (int x = 0; x < score.width; x++)
                {
                    Color ForeColour = score.GetPixel(x, y) * score.GetPixel(x, y).a;
                    ForeColour.a = score.GetPixel(x, y).a;
                    Color BackColour = newTexture.GetPixel(x + 561, y + 35) * (1 - ForeColour.a);
                    newTexture.SetPixel(x + 561, y + 35, BackColour + ForeColour);
                }
            }
        }
        else if (phoneLanguage == "zh_Hans" || phoneLanguage.Contains("zh_") || phoneLanguage == "zh_Hans_CN" || phoneLanguage.Contains("zh_Hans_"))
        {
            // Inclusive bounds: rows 6–64 move by 227 to rows 233–291.
            for (int y = 6; y <= 64; y++)
            {
                for (int x = 0; x < score.width; x++)
                {
                    Color ForeColour = score.GetPixel(x, y) * score.GetPixel(x, y).a;
                    ForeColour.a = score.GetPixel(x, y).a;
                    Color BackColour = newTexture.GetPixel(x + 561, y + 227) * (1 - ForeColour.a);
                    newTexture.SetPixel(x + 561, y + 227, BackColour + ForeColour);
                }
            }
        }
        else if (phoneLanguage == "pt_PT" || phoneLanguage.Contains("pt_PT") || phoneLanguage == "pt_BR" || phoneLanguage == "pt" || phoneLanguage.Contains("pt_BR"))
        {
            // Rows 129–192 move by 99 to rows 228–291, the same target rows as the
            // Lithuanian-locale branch.
            for (int y = 129; y <= 192; y++)
            {
                for (int x = 0; x < score.width; x++)
                {
                    Color ForeColour = score.GetPixel(x, y) * score.GetPixel(x, y).a;
                    ForeColour.a = score.GetPixel(x, y).a;
                    Color BackColour = newTexture.GetPixel(x + 561, y + 99) * (1 - ForeColour.a);
                    newTexture.SetPixel(x + 561, y + 99, BackColour + ForeColour);
                }
            }
        }
        else if (phoneLanguage == "lt" || phoneLanguage == "lt_LT" || phoneLanguage.Contains("lt_"))
        {
            // Rows 65–128 move by 163 to rows 228–291.
            for (int y = 65; y <= 128; y++)
            {
                for (int x = 0; x < score.width; x++)
                {
                    Color ForeColour = score.GetPixel(x, y) * score.GetPixel(x, y).a;
                    ForeColour.a = score.GetPixel(x, y).a;
                    Color BackColour = newTexture.GetPixel(x + 561, y + 163) * (1 - ForeColour.a);
                    newTexture.SetPixel(x + 561, y + 163, BackColour + ForeColour);
                }
            }
        }
        else // en, es, it
        {
            // Same rows and offset as the French branch.
            for (int y = 193; y < score.height; y++)
            {
                for (int x = 0; x < score.width; x++)
                {
                    Color ForeColour = score.GetPixel(x, y) * score.GetPixel(x, y).a;
                    ForeColour.a = score.GetPixel(x, y).a;
                    Color BackColour = newTexture.GetPixel(x + 561, y + 35) * (1 - ForeColour.a);
                    newTexture.SetPixel(x + 561, y + 35, BackColour + ForeColour);
                }
            }
        }
        // Each character of the score's decimal text selects one digit cell.
        string scoreString = Refs.score.ToString();
        // Centres the digit run between x = 352 and the right edge: for width 1000 and score "42",
        // 352 + (1000 − 352 − 114) / 2 = 619, so the digits fill columns 619–732.
        int digitX = 352+ (BackgroundTex.width- 352 - 57*scoreString.Length)/2; // start
        for (int k = 0; k < scoreString.Length; k++)
        {
            // For digit 7, scorePos is 399 and the cell spans columns 399–455.
            int scorePos = int.Parse(scoreString[k].ToString()) * 57;
            int scoreEnd = scorePos + 57;
            for (int y = 0; y < numbers.height; y++)
            {
                for (int x = scorePos; x < scoreEnd; x++)
                {
                    Color ForeColour = numbers.GetPixel(x, y) * numbers.GetPixel(x, y).a;
                    ForeColour.a = numbers.GetPixel(x, y).a;
                    // x − scorePos maps the cell column back to 0–56 before shifting to digitX;
                    // rows land at y + 109.
                    Color BackColour = newTexture.GetPixel(digitX + x - scorePos, y + 109) * (1 - ForeColour.a);
                    newTexture.SetPixel(digitX+(x - scorePos), y + 109, BackColour + ForeColour);
                }
            }
            // Advances one cell width, so the digits sit edge to edge.
            digitX += 57;
        }
        // Apply all the pixel color changes we set above
        newTexture.Apply();

        byte[] bytes = newTexture.EncodeToPNG();
        // Writes DrillUp.png under persistentDataPath, overwriting any earlier file of that name.
        File.WriteAllBytes(Application.persistentDataPath + "/DrillUp.png", bytes);
    }
}
