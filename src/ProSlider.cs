using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The timing challenge on each bar: the marker sweeps between 0 and 1, and Space with the marker
/// inside the zone repairs the instrument where the player stands.
/// </summary>
public class ProSlider : MonoBehaviour
{
    public ConcertPlayer player;
    public Slider slider;
    public float zoneStart;
    public float zoneEnd;
    public float speed;
    public GameObject hit;

    private float direction;
    private bool opened;

    public void Again()
    {
        slider.value = 0;
        direction = 1;
        opened = true;
    }

    void Update()
    {
        slider.value += direction * speed * Time.deltaTime;
        if (slider.value >= 1)
        {
            slider.value = 1;
            direction = -1;
        }
        else if (slider.value <= 0)
        {
            slider.value = 0;
            direction = 1;
        }
        // The press that opened the bar is not also its answer.
        if (Input.GetKeyDown(KeyCode.Space) && !opened)
        {
            if (slider.value >= zoneStart && slider.value <= zoneEnd)
            {
                player.GetComponent<enterConsole>().arreglarSonidos(player.currentP);
                hit.SetActive(true);
            }
            gameObject.SetActive(false);
            player.BarAct = false;
        }
        opened = false;
    }
}
