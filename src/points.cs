using UnityEngine;
using UnityEngine.UI;

public class points : MonoBehaviour
{
    public Text p;
    public int puntos;
    // Start is called before the first frame update
    void Start()
    {
        // puntos is a public counter that repairs add to; the label is rebuilt every frame, so
        // nothing else has to refresh it.
        puntos = 0;
    }

    // Update is called once per frame
    void Update()
    {
        p.text = puntos + " Points";
    }
}
