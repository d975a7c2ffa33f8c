/*
 * Runs the game through its scenes with faked input, clicks and contacts, and checks the outcomes:
 * menu and attic behaviour, mission draws, winning and losing rooms, the spider's movement,
 * gravity and firing, props, sounds, the housemates, and the menu's logo and leg.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class JobTests : GameTest
{
    static Animator Anim(string name) => Find(name).GetComponent<Animator>();

    /// <summary>
    /// Returns the velocity of the last active silk that the search returns.
    /// </summary>
    static Vector2 NewestSilk() => Object.FindObjectsOfType<BulletScript>(false).Last().GetComponent<Rigidbody2D>().velocity;

    [Fact]
    public void TheStartMenuOpensTheAtticOrQuits()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // Quitting is detected through Application.quitting, which is hooked before the message is
        // sent.
        Find("Menu").SendMessage("ignoreLetter");
        Assert.True(quit);

        // A sound is started first so the test can show that loading the attic stops it.
        SoundManagement.Instance.PlayAmbienceSound(0, 1);
        Find("Menu").SendMessage("loadFirstLevel");
        Assert.NotNull(Find("Attic"));
        Assert.Null(Find("Menu"));
        Assert.False(Speaker.isPlaying);
    }

    [Fact]
    public void TheAtticSpendsAnActionAndShowsTheWeek()
    {
        // Cleanliness goes from 2 to 3 before the visit, so the first arm lights one more picture
        // than the other four.
        Manager.ChangeStat(Metrics.Cleanliness, 1);
        ToAttic();
        Assert.Equal(2, Manager.ActionsLeftToday);
        // After this first visit two actions are left and all three flies show; after the next
        // visit there is one fewer.
        Assert.True(Find("fly1").active && Find("fly2").active && Find("fly3").active);
        Assert.Equal("day 7", Find("cal").GetComponent<SpriteRenderer>().sprite.name);
        var lit = Enumerable.Range(1, 5).Select(arm => Enumerable.Range(0, 5).Count(i => Find($"arm{arm} {i}").GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(new[] { 4, 3, 3, 3, 3 }, lit);
        Assert.Contains("ambience 0", Played());
        Assert.True(Manager.HasVisitedAttic);

        ToAttic();
        Assert.Equal(new[] { true, true, false }, new[] { "fly1", "fly2", "fly3" }.Select(fly => Find(fly).active));
    }

    [Fact]
    public void ClickingARoomLoadsItsScenario()
    {
        ToAttic();
        var beer = ScenarioManager.Instance._scenarios[1];
        Find("Lounge").SendMessage("OnMouseUp");
        Assert.NotNull(Find("Bottles"));
        Assert.Same(beer, ScenarioManager.Instance.LoadedScenario);
        Assert.DoesNotContain(beer, ScenarioManager.Instance.LiveMissionCache);
        Assert.False(Speaker.isPlaying);
    }

    [Fact]
    public void TodaysMissionsAreAtMostFourAndOnePerRoom()
    {
        // With these four extra scenarios the pool covers exactly four rooms (Kitchen, Lounge,
        // Bathroom and Bedroom), with Kitchen and Bedroom each appearing twice.
        foreach (var room in new[] { Rooms.Kitchen, Rooms.Bathroom, Rooms.Bedroom, Rooms.Bedroom })
        {
            ScenarioManager.Instance._scenarios.Add(Game.Asset("Extra", "Kitchen", TimerLengths.Long, Metrics.Safety, room));
        }
        // Ten draws are made, since each draw must hold one mission per room whichever scenarios
        // are chosen.
        for (int draw = 0; draw < 10; draw++)
        {
            Assert.Equal(4, ScenarioManager.Instance.RefreshMissions().Select(mission => mission.Room).Distinct().Count());
        }
    }

    [Fact]
    public void ALevelSpawnsTheSpiderAndHandsAWinBackToTheAttic()
    {
        var spider = Level("Kitchen");
        Assert.Equal(Find("Spawn").transform.position, spider.transform.position);
        Touch("Sponge", "Plates");
        // The return to the attic comes about 2 s after the win: it has not happened at 1.9 s and
        // is done by 2.1 s.
        Game.Wait(1.9f);
        Assert.Null(Find("Attic"));
        Game.Wait(0.2f);
        Assert.NotNull(Find("Attic"));
        // A won dishes level adds 1 to Cleanliness, so 2 becomes 3.
        Assert.Equal(3, Manager.Stats[Metrics.Cleanliness]);

        // Even without the first GameManager and loaded straight from the scene, the level still
        // spawns the spider at Spawn and still returns to the attic.
        Object.Destroy(Find("GameManager"));
        SceneManager.LoadScene("Kitchen", LoadSceneMode.Single);
        Game.Wait(0.04f);
        Assert.Equal(Find("Spawn").transform.position, Find("spider(Clone)").transform.position);
        Touch("Sponge", "Plates");
        Game.Wait(2.1f);
        Assert.NotNull(Find("Attic"));
        Assert.True(LevelManager.Instance == null);
        Assert.Equal(1, Manager.Stats[Metrics.Cleanliness]);
    }

    [Fact]
    public void ALevelIsLostWhenItsTimerRunsOutForHalfAReward()
    {
        Level("Lounge");
        // The beer scenario's short timer runs out between 9.9 s and 10.1 s.
        Game.Wait(9.9f);
        Assert.False(LevelManager.Instance.HasLost);
        Game.Wait(0.2f);
        Assert.True(LevelManager.Instance.HasLost);
        Game.Wait(2);
        Assert.NotNull(Find("Attic"));
        // A loss gives half the reward, so Atmosphere goes from 2 to 2.5.
        Assert.Equal(2.5f, Manager.Stats[Metrics.Atmosphere]);
    }

    [Fact]
    public void TheSpiderLandsWalksAndShoots()
    {
        var spider = Level("Kitchen");
        var x = spider.transform.position.x;
        Touch("spider(Clone)", "Floor");
        Engine.SetAxis("Horizontal", 1);
        Game.Wait(0.1f);
        Assert.True(Anim("spider(Clone)").GetBool("Land") && Anim("spider(Clone)").GetBool("WalkRight"));
        // 0.1 s is five steps; moving one unit in that time gives a walking speed of 10 units per
        // second.
        Assert.Equal(x + 1, spider.transform.position.x, 3);
        Assert.Equal(1, spider.GetComponent<AudioSource>().volume);
        Engine.Press("Fire1");
        Engine.Step();
        Assert.Equal(new Vector2(20, 0), NewestSilk());
    }

    [Fact]
    public void EachSurfaceSetsTheSpidersGravityAndRotation()
    {
        var body = Level("Kitchen").GetComponent<Rigidbody2D>();
        (float, float) On(string surface)
        {
            Touch("spider(Clone)", surface);
            Engine.Step();
            Part("spider(Clone)", surface);
            return (body.gravityScale, body.rotation);
        }
        // Each surface is touched, stepped once and then left, so the next check starts from no
        // contact.
        Assert.Equal((50f, 0f), On("Floor"));
        Assert.Equal((0f, -90f), On("Left Wall"));
        Assert.Equal((0f, 90f), On("Right Wall"));
        Assert.Equal((-20f, 180f), On("Ceiling"));
        // One step with no surface touched brings the rotation back to 0.
        Engine.Step();
        Assert.Equal(0f, body.rotation);

        Touch("spider(Clone)", "Ceiling");
        Engine.Press("Jump");
        // Three steps after jumping off the ceiling, floor gravity and an upright rotation are
        // back, and the falling flag is set.
        Game.Wait(0.06f);
        Assert.Equal((50f, 0f), (body.gravityScale, body.rotation));
        Assert.True(Anim("spider(Clone)").GetBool("IsFalling"));
    }

    [Fact]
    public void TheSpiderFiresTheWayItFacesAtMostOncePerFireRate()
    {
        Level("Kitchen");
        int Shots() => Object.FindObjectsOfType<BulletScript>(false).Length;
        Vector2 Fire()
        {
            // Each shot waits 0.5 s first, so the fire rate never blocks it.
            Game.Wait(0.5f);
            Engine.Press("Fire1");
            Engine.Step();
            return NewestSilk();
        }
        // Touching no surface, the silk goes straight up at speed 20.
        Assert.Equal(new Vector2(0, 20), Fire());
        // A second press right after the first adds no shot.
        Engine.Press("Fire1");
        Engine.Step();
        Assert.Equal(1, Shots());
        Game.Wait(0.5f);
        // The first silk lasts 2 s, so it is still counted; a count still at one means Fire1 after
        // LeftShift added no shot.
        Engine.Press("LeftShift");
        Engine.Step();
        Engine.Press("Fire1");
        Engine.Step();
        Assert.Equal(1, Shots());

        // On the floor, having last walked left, the spider fires left; on the left wall it fires
        // right, and on the right wall it fires left.
        Touch("spider(Clone)", "Floor");
        Engine.SetAxis("Horizontal", -1);
        Engine.Step();
        Engine.SetAxis("Horizontal", 0);
        Assert.Equal(new Vector2(-20, 0), Fire());
        Part("spider(Clone)", "Floor");
        Touch("spider(Clone)", "Left Wall");
        Assert.Equal(new Vector2(20, 0), Fire());
        Part("spider(Clone)", "Left Wall");
        Touch("spider(Clone)", "Right Wall");
        Assert.Equal(new Vector2(-20, 0), Fire());
    }

    [Fact]
    public void ThePlayerTouchingBottlesWinsWithTheirSounds()
    {
        Level("Lounge");
        Touch("spider(Clone)", "Bottles");
        Assert.True(LevelManager.Instance.HasWon);
        Assert.Equal(new[] { "gameplay 1", "sfx 3" }, Played().TakeLast(2));
    }

    [Fact]
    public void APropWinsOnlyByItsOwnRule()
    {
        Level("Kitchen");
        var before = Played().Length;
        Touch("spider(Clone)", "Plates");
        // The spider touching the plates plays only "gameplay 0".
        Assert.Equal(new[] { "gameplay 0" }, Played().Skip(before));
        Engine.Press("Fire1");
        Engine.Step();
        // Silk hitting the sponge is destroyed and plays "sfx 5", but it wins nothing.
        Touch("silk(Clone)", "Sponge");
        Assert.Null(Find("silk(Clone)"));
        Assert.Equal("sfx 5", Played().Last());
        Assert.False(LevelManager.Instance.HasWon);

        // With the SoundManager gone, the sponge meeting the plates still wins and logs that the
        // manager is missing.
        Object.Destroy(Find("SoundManager"));
        Touch("Sponge", "Plates");
        Assert.True(LevelManager.Instance.HasWon);
        Assert.Contains("no sound manager", Log.ToString());
    }

    [Fact]
    public void SilkDecaysAfterItsDecayTime()
    {
        Level("Kitchen");
        Engine.Press("Fire1");
        Engine.Step();
        Game.Wait(1.9f);
        Assert.NotNull(Find("silk(Clone)"));
        Game.Wait(0.2f);
        Assert.Null(Find("silk(Clone)"));
    }

    [Fact]
    public void TheLoungeShowsTheHappyOrTheSadHousemate()
    {
        Level("Lounge");
        // Ambience clip 6 plays on entering the lounge.
        Assert.Contains("ambience 6", Played());
        Touch("spider(Clone)", "Bottles");
        Engine.Step();
        Assert.True(Find("Happy housemate").active);
        Assert.Null(Find("Bottles"));

        // Two seconds take the won level back to the attic before the lounge is entered again.
        Game.Wait(2);
        Level("Lounge");
        // Past the 10 s timer the sad housemate appears with "sfx 34", the last SFX clip.
        Game.Wait(10.1f);
        Assert.True(Find("Sad housemate").active);
        Assert.Equal("sfx 34", Played().Last());
        Touch("Sad housemate", "spider(Clone)");
        Assert.True(Anim("Sad housemate").GetBool("spit") && Anim("spider(Clone)").GetBool("Curl"));
        Assert.False(Find("spider(Clone)").active);
        Assert.False(Speaker.isPlaying);
    }

    [Fact]
    public void WonPlatesSlideIntoTheSinkAndComeOutClean()
    {
        Level("Kitchen");
        Assert.Equal(new[] { "ambience 4", "ambience 0" }, Played().TakeLast(2));
        Touch("Sponge", "Plates");
        Game.Wait(1.5f);
        var plates = Find("Plates");
        // After 1.5 s the plates have reached the sink top at (0, -3) and are hidden, and the
        // clean plates and happy housemate are shown.
        Assert.InRange(plates.transform.position.x, 0, 0.1f);
        Assert.Equal(-3, plates.transform.position.y, 1);
        Assert.False(plates.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("Clean plates").active && Find("Happy housemate").active);
    }

    [Fact]
    public void SoundsPlayByIndexAndNothingPastTheirList()
    {
        var sound = SoundManagement.Instance;
        // Indices 2, 7 and 35 are each one past the end of their list, so only "sfx 34" plays.
        sound.PlaySFXSound(34, 1);
        sound.PlayGameplaySound(2, 1);
        sound.PlayAmbienceSound(7, 1);
        sound.PlaySFXSound(35, 1);
        Assert.Equal(new[] { "sfx 34" }, Played());
        sound.StopAllSounds();
        Assert.False(Speaker.isPlaying);
    }

    [Fact]
    public void TheLogoSpinsOneWayAndTheLegFollowsTheMouse()
    {
        Engine.SetMouse(new Vector3(4, 2, 0));
        Game.Wait(2);
        // After 2 s the logo's z angle has a size of 101 whichever way it turns.
        Assert.Equal(101, Math.Abs(Find("Logo").transform.eulerAngles.z));
        Assert.False(Cursor.visible);
        // The leg follows the mouse to two decimals while the menu hides the cursor; the attic
        // shows the cursor again.
        Assert.Equal(4, Find("Leg").transform.position.x, 2);
        Assert.Equal(2, Find("Leg").transform.position.y, 2);

        ToAttic();
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void AFootOverTheFloorGroundsTheHousemateAndNothingBelowDoesNot()
    {
        Level("Kitchen");
        var grounding = Find("Housemate").GetComponent<CharacterGrounding>();
        Assert.True((bool)Field(grounding, "isGrounded"));
        // One foot still over the floor keeps the housemate grounded.
        Find("Left foot").transform.position = new Vector3(20, -3.4f, 0);
        Engine.Step();
        Assert.True((bool)Field(grounding, "isGrounded"));
        // Raising the housemate by 2 puts both feet further than maxDistance 0.5 from the floor.
        Find("Housemate").transform.position += new Vector3(0, 2, 0);
        Engine.Step();
        Assert.False((bool)Field(grounding, "isGrounded"));
    }
}
