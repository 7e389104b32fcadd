/*
 * Drives the concert and walk scenes through Scene.Command, the same text commands the console
 * host reads, and checks the state the scenes expose. Each test builds a fresh scene, whose
 * constructor resets the shared frame loop, and Play adds the first Space that leaves the start
 * screen. A wait runs its seconds as whole 1/60 s frames, so a wait of 9.9 (594 frames) followed
 * by one of 0.2 (12 frames) brackets the 10-second mark.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // A concert past its start screen.
    private static ConcertScene Play()
    {
        ConcertScene scene = new ConcertScene();
        scene.Command("space");
        return scene;
    }

    /// <summary>
    /// SingleOrDefault throws when two bars are active, so every use of this helper also checks
    /// that at most one bar is open.
    /// </summary>
    private static ProSlider OpenBar(ConcertScene scene) => scene.bars.SingleOrDefault(bar => bar.gameObject.activeSelf);

    [Fact]
    public void StartScreenWaitsFrozenUntilSpace()
    {
        ConcertScene scene = new ConcertScene();
        // With timeScale at 0 the loop gives deltaTime 0 on every frame, so nothing that counts
        // time moves during this second.
        scene.Command("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(scene.startScreen.activeSelf);
        scene.Command("space");
        Assert.Equal(1, Time.timeScale);
        Assert.False(scene.startScreen.activeSelf);
        // The inicio component is removed from its object, not only hidden.
        Assert.Null(scene.startScreen.GetComponent<inicio>());
    }

    [Fact]
    public void WalkStopsAtTheEndsAndAMoveClosesTheBar()
    {
        ConcertScene scene = Play();
        // At spot 0, Left leaves the player where it is.
        scene.Command("left");
        Assert.Equal(0, scene.player.currentP);
        scene.Command("right");
        Assert.True(scene.player.animator.GetBool("isWalking"));
        // One second is enough to finish the 4-unit walk to the next spot, after which walking
        // turns off.
        scene.Command("wait 1");
        Assert.False(scene.player.animator.GetBool("isWalking"));
        Assert.Equal(scene.player.target[1].position, scene.player.transform.position);
        for (int i = 0; i < 3; i++)
        {
            scene.Command("right");
        }
        Assert.Equal(3, scene.player.currentP);

        scene.Command("left");
        // With both 2 and 3 broken, the bar can be opened at 2, closed by a move to 3, and opened
        // again there.
        scene.sound.FuckitUp(2);
        scene.sound.FuckitUp(3);
        scene.Command("space");
        Assert.NotNull(OpenBar(scene));
        scene.Command("right");
        Assert.Null(OpenBar(scene));
        scene.Command("space");
        Assert.NotNull(OpenBar(scene));
    }

    [Fact]
    public void InstrumentsBreakOnTheSchedule()
    {
        // Time on the start screen is not counted.
        ConcertScene scene = new ConcertScene();
        // These five seconds pass before Space and do not count toward the schedule.
        scene.Command("wait 5");
        scene.Command("space");
        scene.Command("wait 9.9");
        Assert.False(scene.sound.bf || scene.sound.df);
        scene.Command("wait 0.2");
        Assert.True(scene.sound.bf ^ scene.sound.df);
        // The fine sprite of bass sits at index 2 and that of drums at 4, each followed by its
        // broken sprite.
        int fine = scene.sound.bf ? 2 : 4;
        Assert.False(scene.sound.chars[fine].activeSelf);
        Assert.True(scene.sound.chars[fine + 1].activeSelf);
        Assert.True(scene.mixer.GetFloat(scene.sound.bf ? "feo-bajo" : "feo-bateria", out _));
        // By now 101.1 seconds of play have passed.
        scene.Command("wait 91");
        Assert.DoesNotContain(false, scene.sound.canF);
    }

    [Fact]
    public void ARepeatedBreakdownWorsensTheEffectUntilRepaired()
    {
        ConcertScene scene = Play();
        scene.sound.FuckitUp(1);
        scene.sound.FuckitUp(1);
        scene.mixer.GetFloat("feo-bateria", out float drums);
        // After two breakdowns in a row the drum effect reads 6400.
        Assert.Equal(6400, drums);
        scene.sound.arreglarSonidos(1);
        scene.sound.FuckitUp(1);
        scene.mixer.GetFloat("feo-bateria", out drums);
        // A repair does not bring the next breakdown back to the first level: it reads 6800, above
        // the 6400 of two breakdowns.
        Assert.Equal(6800, drums);
    }

    [Fact]
    public void SpaceOpensABarOnlyAtTheBrokenInstrument()
    {
        ConcertScene scene = Play();
        scene.sound.FuckitUp(1);
        scene.Command("space");
        Assert.Null(OpenBar(scene));
        foreach (ProSlider each in scene.bars)
        {
            // Bar 1 sweeps at 0.75 per second, so one frame after its value is reset to 0 it reads
            // about 0.0125. A value below 0.1 therefore shows that the bar was reset, not left at
            // 0.9.
            each.slider.value = 0.9f;
        }
        scene.Command("right");
        scene.Command("space");
        // The bar stays open: the press that opened it is not also its answer.
        ProSlider bar = OpenBar(scene);
        Assert.True(scene.player.BarAct);
        Assert.True(bar.slider.value < 0.1f);
        Assert.True(scene.sound.df);
    }

    [Fact]
    public void AGoodPressRepairsTheInstrument()
    {
        ConcertScene scene = Play();
        scene.sound.FuckitUp(0);
        scene.Command("space");
        ProSlider bar = OpenBar(scene);
        // A wait of 0 still runs one frame (Max(1, 0)). Bar 0 moves 0.5/60 ≈ 0.008 per frame, so
        // it stops near 0.35, inside its 0.3 to 0.5 zone, and stays inside during the Space frame.
        while (bar.slider.value < bar.zoneStart + 0.05f)
        {
            scene.Command("wait 0");
        }
        scene.Command("space");
        Assert.False(scene.sound.bf);
        Assert.True(scene.sound.chars[2].activeSelf);
        Assert.False(scene.sound.chars[3].activeSelf);
        scene.mixer.GetFloat("feo-bajo", out float bass);
        Assert.Equal(0, bass);
        // A repair is worth 100 points.
        Assert.Equal(100, scene.sound.reference.puntos);
        Assert.True(scene.hit.activeSelf);
        Assert.Null(OpenBar(scene));
        Assert.False(scene.player.BarAct);
    }

    [Fact]
    public void AMissRepairsNothingAndSpaceOpensTheNextBar()
    {
        ConcertScene scene = Play();
        scene.sound.FuckitUp(0);
        scene.Command("space");
        // This second Space lands about 0.017 into the sweep, below the zone, so it is a miss that
        // closes the bar.
        scene.Command("space");
        Assert.True(scene.sound.bf);
        Assert.Equal(0, scene.sound.reference.puntos);
        Assert.False(scene.hit.activeSelf);
        Assert.Null(OpenBar(scene));
        // A miss leaves the instrument broken, so Space opens its bar again.
        scene.Command("space");
        Assert.NotNull(OpenBar(scene));
    }

    [Fact]
    public void TheLabelShowsTheScore()
    {
        ConcertScene scene = Play();
        Assert.Equal("0 Points", scene.score.text);
        scene.sound.arreglarSonidos(2);
        // The label shows the new points only after a frame has run.
        scene.Command("wait 0");
        Assert.Equal("100 Points", scene.score.text);
    }

    [Fact]
    public void TheConcertEndsAt114Seconds()
    {
        ConcertScene scene = Play();
        // These 6834 frames, together with the opening Space frame, stay just short of 114
        // seconds, and the next 12 frames cross it.
        scene.Command("wait 113.9");
        Assert.False(scene.sound.winning.gameObject.activeSelf);
        scene.Command("wait 0.2");
        Assert.True(scene.sound.winning.gameObject.activeSelf);
        Assert.False(scene.sound.other.gameObject.activeSelf);
        Assert.False(scene.sound.other2.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        scene.Command("right");
        // Time is stopped, so Right no longer moves the player.
        Assert.Equal(0, scene.player.currentP);
    }

    [Fact]
    public void TheConsoleSlidesInAfterTheFirstSpace()
    {
        ConcertScene scene = new ConcertScene();
        Vector3 start = scene.console.transform.position;
        scene.Command("wait 0.5");
        Assert.Equal(start, scene.console.transform.position);
        scene.Command("space");
        // The console starts moving on the frame of the first Space and drops a further 4.5 during
        // the next second.
        Assert.Equal(new Vector3(-4, 9, -6), scene.console.transform.position);
        scene.Command("wait 1");
        Assert.Equal(new Vector3(-4, 4.5f, -6), scene.console.transform.position);
    }

    [Fact]
    public void TheHitSignHidesItselfEachTimeItIsShown()
    {
        ConcertScene scene = Play();
        for (int shown = 0; shown < 2; shown++)
        {
            scene.hit.SetActive(true);
            // After 27 frames the sign is still shown and after 33 it is gone, so it hides after
            // about half a second. The second pass shows that this works again.
            scene.Command("wait 0.45");
            Assert.True(scene.hit.activeSelf);
            scene.Command("wait 0.1");
            Assert.False(scene.hit.activeSelf);
        }
    }

    [Fact]
    public void ArrowsSetTheVelocityAndFacing()
    {
        WalkScene scene = new WalkScene();
        // 0.1 seconds is 6 frames with the key held. WalkScene set walkSpeed to 5, which is the
        // velocity the test expects.
        scene.Command("hold right 0.1");
        Assert.Equal(new Vector3(5, 0, 0), scene.body.velocity);
        Assert.Equal(1, scene.body.transform.localScale.x);
        Assert.True(scene.animator.GetBool("isWalking"));
        scene.Command("hold left 0.1");
        Assert.Equal(new Vector3(-5, 0, 0), scene.body.velocity);
        Assert.Equal(-1, scene.body.transform.localScale.x);
        scene.Command("hold up 0.1");
        Assert.Equal(new Vector3(0, 0, 5), scene.body.velocity);
        // A wait holds no key, so walking stops.
        scene.Command("wait 0.1");
        Assert.False(scene.animator.GetBool("isWalking"));
    }
}
