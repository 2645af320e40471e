/*
 * Activates prizeText when showText is called.
 */
using UnityEngine;

public class ShowText : MonoBehaviour {
    public GameObject prizeText;

    public void showText()
    {
        prizeText.SetActive(true);
    }
}
