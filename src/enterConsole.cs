/*
 * Runs a timed schedule that degrades instruments and undoes them through arreglarSonidos, which
 * also adds 100 points. Each degradation swaps a character pair, pushes an audio mixer parameter
 * and raises a flag that ConcertPlayer reads. At 114 seconds of scaled time it shows the winning
 * image, disables the player and freezes time. Instrument indices are 0 bass, 1 drums, 2 guitar
 * and 3 keys, matching the player's spot numbers. In chars, each instrument owns a normal and a
 * degraded entry: guitar 0 and 1, bass 2 and 3, drums 4 and 5, keys 6 and 7.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class enterConsole : MonoBehaviour
{
    [SerializeField]
    private Camera camara;
    [SerializeField]
    private AudioSource guitar;
    [SerializeField]
    private AudioSource bass;
    [SerializeField]
    private AudioSource drums;
    [SerializeField]
    private AudioSource keys;
    [SerializeField]
    private bool holi;

    /// <summary>
    /// Set while the guitar, drums, keys or bass is degraded; ConcertPlayer only opens a bar at a
    /// spot whose flag is true.
    /// </summary>
    public bool gf;
    public bool df;
    public bool kf;
    public bool bf;
    public points reference;
    /// <summary>
    /// True after the first hit, so later hits add to the extra amount instead of setting the base
    /// value.
    /// </summary>
    private bool worstGuitar;
    private bool worstBass;
    private bool worstDrums;
    private bool worstKeys;
    /// <summary>
    /// Extra amount added to a parameter on each repeat hit, cleared on repair.
    /// </summary>
    private float valueguitar;
    private float valuedrums;
    private float valuebass;
    private float valuekeys;
    /// <summary>
    /// Accumulated in Update and read in FixedUpdate, where every check compares its whole-second
    /// value.
    /// </summary>
    private float timer;

    public Image other;
    public Image other2;
    public Image winning;
    public GameObject[] chars;
    /// <summary>
    /// One guard per scheduled event, needing at least 13 entries; each guard stops its event from
    /// firing again on later physics steps in the same second.
    /// </summary>
    public bool[] canF;



    void Update()
    {
        timer += Time.deltaTime;
    }
    private void FixedUpdate()
    {
        // The schedule keys off whole seconds of the level timer, which counts scaled time, so
        // time spent on the start screen is not counted.
        if ((int)timer==10 && !canF[0])
        {
            // Truncation makes the window the whole second from 10.0 to 11.0, during which
            // FixedUpdate runs many times, so canF[0] keeps it to one call. Random.Range(0,2)
            // yields 0 or 1, so the early events hit only the bass or the drums.
            FuckitUp(Random.Range(0,2));
            canF[0] = true;
        }
        if ((int)timer == 15&& !canF[1])
        {
            FuckitUp(Random.Range(0, 2));
            canF[1] = true;
        }
        if ((int)timer == 20 && !canF[2])
        {
            FuckitUp(Random.Range(0, 2));
            canF[2] = true;
        }
        if ((int)timer == 25 && !canF[3])
        {
            FuckitUp(Random.Range(0, 2));
            canF[3] = true;
        }
        if ((int)timer == 30 && !canF[4])
        {
            FuckitUp(Random.Range(0, 2));
            canF[4] = true;
        }
        // Second 30 also passes the previous check, so two random instruments are degraded at that
        // point.
        if ((int)timer == 30 && !canF[5])
        {
            FuckitUp(Random.Range(0, 2));
            canF[5] = true;
        }
        if ((int)timer == 30 && !canF[5])
        {
            FuckitUp(Random.Range(0, 2));
            canF[5] = true;
        }
        if ((int)timer == 35 && !canF[6])
        {
            // A range of 0 to 3 adds the guitar; two draws may hit the same instrument, which then
            // takes a repeat hit.
            FuckitUp(Random.Range(0, 3));
            FuckitUp(Random.Range(0, 3));
            canF[6] = true;
        }
        if ((int)timer == 40 && !canF[7])
        {
            FuckitUp(Random.Range(0, 3));
            FuckitUp(Random.Range(0, 3));
            FuckitUp(Random.Range(0, 3));
            canF[7] = true;
        }
        if ((int)timer == 55&& !canF[8])
        {
            // The keys are only ever degraded by these explicit calls.
            FuckitUp(3);
            canF[8] = true;
        }
        if ((int)timer == 65 && !canF[9])
        {
            FuckitUp(0);
            FuckitUp(2);
            FuckitUp(3);
            canF[9] = true;
        }
        if ((int)timer == 80 && !canF[10])
        {
            FuckitUp(1);
            FuckitUp(0);
            FuckitUp(3);
            canF[10] = true;
        }

        if ((int)timer == 90 && !canF[11])
        {
            FuckitUp(1);
            FuckitUp(0);
            FuckitUp(3);
            canF[11] = true;
        }
        if ((int)timer == 100 && !canF[12])
        {
            FuckitUp(0);
            FuckitUp(2);
            FuckitUp(3);
            canF[12] = true;
        }
        // There is no guard flag here: once time freezes, scaled time stops and FixedUpdate is no
        // longer called, so the timer stays put.
        if ((int)timer == 114)
        {
            other.gameObject.SetActive(false);
            other2.gameObject.SetActive(false);
            winning.gameObject.SetActive(true);
            GetComponent<ConcertPlayer>().enabled = false;
            Time.timeScale = 0;
        }
    }

    public void FuckitUp(int instrument)
    {
        switch (instrument)
        {
            case 0:
                // The first hit sets the parameter to 0.8, and each later hit adds 0.01, so the
                // second gives 0.81 and the third 0.82.
                if (!worstBass)
                {
                    chars[2].gameObject.SetActive(false);
                    chars[3].gameObject.SetActive(true);
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feo-bajo", 0.8f);
                    worstBass = true;
                    bf = true;
                }
                else if (worstBass)
                {
                    chars[2].gameObject.SetActive(false);
                    chars[3].gameObject.SetActive(true);
                    valuebass += 0.01f;
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feo-bajo", 0.8f + valuebass);
                    bf = true;
                }
                break;
            case 1:
                if (!worstDrums)
                {
                    chars[4].gameObject.SetActive(false);
                    chars[5].gameObject.SetActive(true);
                    // The drums work the other way: 6800 at first, then 400 lower per repeat, so
                    // 6400 and then 6000; the repair sets 22000.
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feo-bateria", 6800f);
                    worstDrums = true;
                    df = true;
                }
                else if (worstDrums)
                {
                    chars[4].gameObject.SetActive(false);
                    chars[5].gameObject.SetActive(true);
                    valuedrums += 400;
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feo-bateria", 6800f - valuedrums);
                    df = true;
                }
                break;
            case 2:
                if (!worstGuitar)
                {
                    chars[0].gameObject.SetActive(false);
                    chars[1].gameObject.SetActive(true);
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("distorsion-guitarra", 0.8f);
                    worstGuitar = true;
                    gf = true;
                }
                else if (worstGuitar)
                {
                    chars[0].gameObject.SetActive(false);
                    chars[1].gameObject.SetActive(true);
                    valueguitar += 0.01f;
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("distorsion-guitarra", 0.8f + valueguitar);
                    gf = true;
                }
                break;
            case 3:
                // The keys grow faster, by 0.05 per repeat: 0.85, then 0.9.
                if (!worstKeys)
                {
                    chars[6].gameObject.SetActive(false);
                    chars[7].gameObject.SetActive(true);
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feotecladoprimera", 0.8f);
                    worstKeys = true;
                    kf = true;
                }
                else if (worstKeys)
                {
                    chars[6].gameObject.SetActive(false);
                    chars[7].gameObject.SetActive(true);
                    valuekeys += 0.05f;
                    guitar.outputAudioMixerGroup.audioMixer.SetFloat("feotecladoprimera", 0.8f + valuekeys);
                    kf = true;
                }
                break;
        }
    }
    /// <summary>
    /// Restores the instrument at a position: it shows the normal character, sets the parameter
    /// back, clears the extra amount and flags, and adds 100 points to reference whether or not the
    /// instrument was degraded.
    /// </summary>
    public void arreglarSonidos(int posicion)
    {
        switch (posicion)
        {
            case 0:
                chars[2].gameObject.SetActive(true);
                chars[3].gameObject.SetActive(false);
                bass.outputAudioMixerGroup.audioMixer.SetFloat("feo-bajo", 0);
                valuebass = 0;
                worstBass = false;
                bf = false;
                reference.puntos += 100;
                break;
            case 1:
                chars[4].gameObject.SetActive(true);
                chars[5].gameObject.SetActive(false);
                drums.outputAudioMixerGroup.audioMixer.SetFloat("feo-bateria", 22000);
                valuedrums = 0;
                worstDrums = false;
                df = false;
                reference.puntos += 100;
                break;
            case 2:
                chars[0].gameObject.SetActive(true);
                chars[1].gameObject.SetActive(false);
                guitar.outputAudioMixerGroup.audioMixer.SetFloat("distorsion-guitarra", 0);
                valueguitar = 0;
                worstGuitar = false;
                gf = false;
                reference.puntos += 100;
                break;
            case 3:
                keys.outputAudioMixerGroup.audioMixer.SetFloat("feotecladoprimera", 0);
                kf = false;
                chars[6].gameObject.SetActive(true);
                chars[7].gameObject.SetActive(false);
                // The keys also set a second mixer parameter to 10 on repair.
                keys.outputAudioMixerGroup.audioMixer.SetFloat("feotecladosegundaparte", 10);
                valuekeys = 0;
                worstKeys = false;
                reference.puntos += 100;
                break;
        }
    }
}
