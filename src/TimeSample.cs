using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows seconds since this component started on a UI Text on the same GameObject. It has no pause
/// or reset.
/// </summary>
public class TimeSample : MonoBehaviour
{

    /// <summary>
    /// Add Time.deltaTime each frame, so the count follows Time.timeScale and stops while timeScale
    /// is 0.
    /// </summary>
    private float timeCounter = 0f;

    // Use this for initialization
    void Start()
    {
        // Show "0" until the first Update writes the two-decimal form.
        GetComponent<Text>().text = "0";
    }

    // Update is called once per frame
    void Update()
    {
        // Add every frame. A float loses fraction precision as the total grows very large.
        timeCounter += Time.deltaTime;
        // "F2" rounds to two decimals, e.g. 3.14159 shows as "3.14". A Text component must be on
        // this GameObject, or GetComponent returns null.
        GetComponent<Text>().text = timeCounter.ToString("F2");
    }
}
