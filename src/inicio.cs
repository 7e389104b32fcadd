using UnityEngine;

public class inicio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Freezes scaled time until Space is pressed; realtimeSinceStartup keeps running
        // meanwhile.
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            Time.timeScale = 1;
            this.gameObject.SetActive(false);
            // The object is deactivated first so it vanishes that frame, then the component is
            // removed so it cannot freeze time again.
            Destroy(this);
        }
    }
}
