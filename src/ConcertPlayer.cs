/*
 * Moves a character between four stage spots with the arrow keys. When Space is pressed at a spot
 * whose instrument enterConsole has flagged as degraded, it shows one of four bars at random and
 * restarts it through ProSlider.Again. Spot 0 matches the bass flag, 1 drums, 2 guitar and 3 keys.
 * BarAct blocks a second bar until an arrow press hides all bars and clears it. The bar and target
 * arrays need at least four entries, and an enterConsole must sit on the same object.
 */
using UnityEngine;

public class ConcertPlayer : MonoBehaviour
{
    public Animator animator;
    /// <summary>
    /// Index of the current spot in target, kept between 0 and 3 by Move.
    /// </summary>
    public int currentP;
    private float speed;
    public float horizontal;
    public float vertical;
    private float step;
    public GameObject[] bar;
    public bool BarAct;
    public Transform[] target;


    private int barN;

    void Start()
    {
        currentP = 0;
        BarAct = false;
        speed = 18f;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && !BarAct)
        {
            // The flag and the spot must match: a degraded guitar only opens a bar while the
            // player stands at spot 2.
            if(this.gameObject.GetComponent<enterConsole>().gf && currentP==2)
            {
                // The int overload of Random.Range excludes its upper bound, so barN is 0 to 3.
                barN = Random.Range(0, 4);
                bar[barN].SetActive(true);
                bar[barN].gameObject.GetComponent<ProSlider>().Again();
                BarAct = true;
            }
            else if (this.gameObject.GetComponent<enterConsole>().bf && currentP == 0)
            {
                barN = Random.Range(0, 4);
                bar[barN].SetActive(true);
                bar[barN].gameObject.GetComponent<ProSlider>().Again();
                BarAct = true;
            }
            else if (this.gameObject.GetComponent<enterConsole>().df && currentP == 1)
            {
                barN = Random.Range(0, 4);
                bar[barN].SetActive(true);
                bar[barN].gameObject.GetComponent<ProSlider>().Again();
                BarAct = true;
            }
            else if (this.gameObject.GetComponent<enterConsole>().kf && currentP == 3)
            {
                barN = Random.Range(0, 4);
                bar[barN].SetActive(true);
                bar[barN].gameObject.GetComponent<ProSlider>().Again();
                BarAct = true;
            }
        }

        step = speed * Time.deltaTime;
        if (!BarAct)
        {
            // Move runs before the step so that an arrow press retargets the walk in the same
            // frame.
            Move();
            // The step is scaled by frame time: 18 units a second, 0.3 a frame at 60 frames a second.
            transform.position = Vector3.MoveTowards(transform.position, target[currentP].position, step);
            // MoveTowards lands exactly on the target once it is within one step, so this
            // comparison becomes true on arrival and the walk animation stops.
            if (transform.position == target[currentP].position)
            {
                animator.SetBool("isWalking", false);
            }
            else
            {
                animator.SetBool("isWalking", true);
            }
        }
        else if (BarAct)
        {
            Move();
            transform.position = Vector3.MoveTowards(transform.position, target[currentP].position, step);
            if (transform.position == target[currentP].position)
            {
                animator.SetBool("isWalking", false);
            }
            else
            {
                animator.SetBool("isWalking", true);
            }
        }
    }

    private void Move()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (currentP == 3)
            {
            }
            else
            {
                currentP++;
            }
            // Any move cancels the open bar, hiding all four bars and letting Space open a new one
            // at the new spot.
            bar[0].gameObject.SetActive(false);
            bar[1].gameObject.SetActive(false);
            bar[2].gameObject.SetActive(false);
            bar[3].gameObject.SetActive(false);
            BarAct = false;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (currentP == 0)
            {
            }
            else
            {
                currentP--;
            }
            bar[0].gameObject.SetActive(false);
            bar[1].gameObject.SetActive(false);
            bar[2].gameObject.SetActive(false);
            bar[3].gameObject.SetActive(false);
            BarAct = false;
        }
    }

}
