/*
 * Keeps its object alive across scene loads. While IsAdReady is false, each frame counts the
 * shared TimeObject down by the frame time; at zero it resets the count to 60 and sets IsAdReady,
 * which stops the countdown.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.Instance.IsAdReady)
        {
            GameManager.Instance.TimeObject -= Time.deltaTime;
            if (GameManager.Instance.TimeObject <= 0)
            {
                GameManager.Instance.TimeObject = 60;
                if (!GameManager.Instance.IsAdReady)
                {
                    GameManager.Instance.IsAdReady = true;
                }
            }

        }
    }
}
