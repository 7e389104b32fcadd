// The host's part: the concert scene, built in code.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class ConcertScene : Scene
{
    /// <summary>
    /// Show prints each of these mixer parameters as name=value, or name=- while the mixer holds no
    /// value for it.
    /// </summary>
    private static readonly string[] Effects = { "feo-bajo", "feo-bateria", "distorsion-guitarra", "feotecladoprimera" };

    public readonly ConcertPlayer player;
    public readonly enterConsole sound;
    public readonly ProSlider[] bars = new ProSlider[4];
    /// <summary>
    /// The groups of all four audio sources point at this one mixer, so Show reads whatever was set
    /// through any of them.
    /// </summary>
    public readonly AudioMixer mixer = new AudioMixer();
    public readonly GameObject hit;
    public readonly GameObject startScreen;
    public readonly GameObject console;
    public readonly Text score;

    /// <summary>
    /// The base Scene constructor has already reset the frame loop, so each object made here joins
    /// a fresh list. The loop calls Update in the order the objects are created.
    /// </summary>
    public ConcertScene()
    {
        // The player first, so its Space opens a bar before the bar reads that frame's keys.
        GameObject playerObject = new GameObject();
        player = playerObject.AddComponent<ConcertPlayer>();
        sound = playerObject.AddComponent<enterConsole>();
        player.animator = playerObject.AddComponent<Animator>();
        hit = new GameObject();
        startScreen = new GameObject();
        console = new GameObject();
        player.target = new Transform[4];
        player.bar = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            player.target[i] = new GameObject().transform;
            // The four spots stand 4 apart, at x = -6, -2, 2 and 6.
            player.target[i].position = new Vector3(4 * i - 6, 0, 0);
            player.bar[i] = new GameObject();
            bars[i] = player.bar[i].AddComponent<ProSlider>();
            bars[i].player = player;
            bars[i].slider = player.bar[i].AddComponent<Slider>();
            // Bar i gets the zone 0.3+0.1i to 0.5+0.1i and sweeps at 0.5+0.25i per second. Bar 0
            // has 0.3 to 0.5 at 0.5, and bar 3 has 0.6 to 0.8 at 1.25.
            bars[i].zoneStart = 0.3f + 0.1f * i;
            bars[i].zoneEnd = bars[i].zoneStart + 0.2f;
            bars[i].speed = 0.5f + 0.25f * i;
            bars[i].hit = hit;
            // The frame loop skips hidden objects, so a bar sweeps only while it is open.
            player.bar[i].SetActive(false);
        }
        playerObject.transform.position = player.target[0].position;
        hit.AddComponent<deactivate>();
        hit.SetActive(false);

        foreach (string field in new[] { "guitar", "bass", "drums", "keys" })
        {
            AudioSource source = new GameObject().AddComponent<AudioSource>();
            source.outputAudioMixerGroup = new AudioMixerGroup { audioMixer = mixer };
            // Set writes the private field of that name on the enterConsole component by
            // reflection.
            Set(sound, field, source);
        }
        // Fine and broken sprites in pairs: guitar, bass, drums, keys.
        sound.chars = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            sound.chars[i] = new GameObject();
            // Every fine sprite starts shown and every broken one hidden.
            sound.chars[i].SetActive(i % 2 == 0);
        }
        sound.canF = new bool[13];
        GameObject pointsObject = new GameObject();
        sound.reference = pointsObject.AddComponent<points>();
        // One Text serves as the p field of points and as the score that Show prints.
        score = sound.reference.p = pointsObject.AddComponent<Text>();
        sound.other = new GameObject().AddComponent<Image>();
        sound.other2 = new GameObject().AddComponent<Image>();
        sound.winning = new GameObject().AddComponent<Image>();
        sound.winning.gameObject.SetActive(false);

        startScreen.AddComponent<inicio>();
        console.AddComponent<Console>().player = player;
        console.transform.position = new Vector3(-4, 9.5f, -6);
    }

    public override string Show()
    {
        // flags and names line up by index with bass first, unlike the guitar-first order of
        // chars.
        bool[] flags = { sound.bf, sound.df, sound.gf, sound.kf };
        string[] names = { "bass", "drums", "guitar", "keys" };
        // Only the first open bar is reported, and none when every bar is hidden.
        ProSlider open = bars.FirstOrDefault(bar => bar.gameObject.activeSelf);
        string bar = open == null ? "none" : Format($"{Array.IndexOf(bars, open)} marker {open.slider.value:0.00} zone {open.zoneStart:0.00}-{open.zoneEnd:0.00}");
        string effects = string.Join(" ", Effects.Select(name => mixer.GetFloat(name, out float value) ? Format($"{name}={value:0.##}") : name + "=-"));
        // Format uses the invariant culture, so decimals print with a point on any machine.
        return Format($"t={Time.realtimeSinceStartup:0.00}s pos={player.currentP} walking={player.animator.GetBool("isWalking")} broken=[{string.Join(",", names.Where((name, i) => flags[i]))}] bar={bar} hit={hit.activeSelf} score=\"{score.text}\" start={startScreen.activeSelf} other={sound.other.gameObject.activeSelf} other2={sound.other2.gameObject.activeSelf} winning={sound.winning.gameObject.activeSelf} console={console.transform.position} {effects}");
    }
}
