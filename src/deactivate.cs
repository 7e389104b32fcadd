/*
 * Hides its object once it has been active for over half a second, resetting the timer for the
 * next activation.
 */
using UnityEngine;

public class deactivate : MonoBehaviour
{
    private float timer;
    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer>0.5)
        {
            this.gameObject.SetActive(false);
            timer = 0;
        }
    }
}
