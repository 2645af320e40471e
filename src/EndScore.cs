using UnityEngine;
using UnityEngine.UI;

public class EndScore : MonoBehaviour
{
    Text score;
    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the Text must be fetched here too.
        score = GetComponent<Text>();
        score.text = Refs.score + "";
    }
}
