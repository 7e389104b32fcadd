/*
 * After the first Space press, slides the object toward a fixed point by 0.5 units every frame,
 * not scaled by time.
 */
using UnityEngine;

public class Console : MonoBehaviour
{
    public ConcertPlayer player;

    private bool getConsole;
    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            getConsole = true;
        }
        if (getConsole)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(-4, 4.5f, -6), 0.5f);
        }
    }
}
