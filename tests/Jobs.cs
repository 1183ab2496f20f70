/*
 * Plays the game's jobs end to end through Play. Every test starts with Begin, which deletes the
 * prefs file, fixes the random seed at 7 and starts a scene. Run then feeds the host click, drag
 * and wait lines and fails on any answer that is not empty, and Find, Get and Shown read back
 * objects, components and texts. Most tests set PlayerManager or GameManager fields directly to
 * reach a state quickly, then wait so the scene's own frames react. A ReStart, StartGame or Back
 * click builds another scene, so a component is fetched again after one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test a job, played from the start as a player would.</summary>
public class Jobs : Play
{
    [Fact]
    public void MenuPanelsOpenAndTheBackButtonsCloseThem()
    {
        Begin("Star");
        Run("click Infotmation");
        Assert.True(Find("Information").activeSelf);
        Assert.False(Find("Sanjiao").activeSelf);
        Run("click InfotmationBack", "click Help");
        Assert.False(Find("Information").activeSelf);
        Assert.True(Find("Help").activeSelf);
        Assert.False(Find("Sanjiao").activeSelf);
        Run("click HelpBack");
        Assert.False(Find("Help").activeSelf);
        Assert.True(Find("Sanjiao").activeSelf);
    }

    [Fact]
    public void MenuSettingsAreSavedAndShownWhenTheMenuReloads()
    {
        Begin("Star");
        // Begin deleted the prefs file, so these are the menu's starting settings: English text, a
        // graphics level that shows Star3 but not Star4, no Xingyun, and a depth texture on the
        // camera.
        Assert.Equal("Start", Shown("StartLabel"));
        Assert.True(Find("Star3").activeSelf);
        Assert.False(Find("Star4").activeSelf);
        Assert.False(Find("Xingyun").activeSelf);
        Assert.Equal(DepthTextureMode.Depth, Get<Camera>().depthTextureMode);
        Material triangle = Get<SanjiaoController>().SanjiaoMaterial;
        // Only the green channel of the emission is sampled, once now and once after a second of
        // play, so the check needs a rise and no particular rate or colour.
        float dim = triangle.GetColor("_Emission").g;
        Run("wait 1");
        Assert.True(triangle.GetColor("_Emission").g > dim);

        // Run passes each click to the host as its own event, in order. Afterwards the label is
        // Japanese, the low level hides Star2, and CloudOpen picks CloudSet2 over CloudSet1.
        Run("click SetJapanese", "click SetCgLow", "click CloudOpen");
        Assert.Equal("スタート", Shown("StartLabel"));
        Assert.False(Find("Star2").activeSelf);
        Assert.True(Find("Xingyun").activeSelf);
        Assert.True(Find("CloudSet2").activeSelf);
        Assert.False(Find("CloudSet1").activeSelf);
    }

    [Fact]
    public void StartGameLoadsSpaceWithRecordsMusicAndNoDiePanel()
    {
        Begin("Star");
        // The records go into prefs after the menu loads but before StartGame, so they are the
        // values the Space scene finds when it is built.
        PlayerPrefs.SetInt("Record1", 250);
        PlayerPrefs.SetInt("Record2", 120);
        Run("click StartGame");
        Assert.Equal("Space", SceneManager.GetActiveScene().name);
        Assert.Equal("250", Shown("Record1"));
        Assert.True(Find("RecordObject12").activeSelf);
        Assert.False(Find("RecordObject11").activeSelf);
        Assert.Equal("120", Shown("Record2"));
        Assert.True(Find("RecordObject21").activeSelf);
        // An unset Record3 shows a single space rather than a zero, and hides both of its objects.
        Assert.Equal(" ", Shown("Record3"));
        Assert.False(Find("RecordObject31").activeSelf || Find("RecordObject32").activeSelf);
        Assert.True(Find("Music1").GetComponent<AudioSource>().isPlaying);
        Assert.False(Find("DiePanel").activeSelf);
    }

    [Fact]
    public void ADragLaunchesThePlanet()
    {
        Begin("Space");
        // The drag moves 100 pixels in x and 50 in y, and the expected velocity (10, 5, 0) is that
        // move divided by ten. One second later an x between 9.5 and 10.5 fits that speed.
        Run("drag 100 100 200 150", "wait 1");
        // Both vectors are compared through ToString, so they need only match in the digits that
        // formatting keeps.
        Assert.Equal(new Vector3(10, 5, 0).ToString(), Find("Player").GetComponent<Rigidbody>().velocity.ToString());
        Assert.InRange(Find("Player").transform.position.x, 9.5f, 10.5f);
    }

    [Fact]
    public void AMeteorShowerComesAndAHitGrowsAndHurtsThePlanet()
    {
        Begin("Space");
        // The count of active objects tagged Mete may be any of the eight nonzero sizes that
        // AShowerHasTheSizeItsRollGives tabulates, so the check holds whatever the roll.
        Run("wait 2");
        int shower = Engine.scene.Count(gameObject => gameObject.tag == "Mete" && gameObject.activeSelf);
        Assert.Contains(shower, new[] { 3, 7, 15, 20, 25, 30, 37, 45 });

        PlayerManager planet = Get<PlayerManager>();
        // Quality and population are set just before the hit to fix the worked numbers. Quality 3
        // becomes 4, which shows Ring1 and slows the planet to a moveSpeed of 0.07. Population 10
        // falls to 7, a loss of thirty percent.
        planet.quality = 3;
        planet.population = 10;
        OnPlanet(Get<GameManager>().mete1);
        Assert.False(Get<GameManager>().mete1.gameObject.activeSelf);
        Assert.Equal(4, planet.quality);
        Assert.True(Find("Ring1").activeSelf);
        Assert.Equal(0.07f, Get<PlayerController>().moveSpeed);
        Assert.Equal(0.7f, planet.health, 3);
        Assert.Equal(7, planet.population, 3);
        Assert.Equal(70, planet.resource, 3);
        // The planet grows over time rather than at once, so its scale passes 1.6 only after half
        // a second.
        Run("wait 0.5");
        Assert.True(planet.transform.localScale.x > 1.6f);

        // A meteor that hit and is born again keeps to its new ten seconds.
        Get<GameManager>().mete1.Birth();
        // Ten seconds after Birth the reborn meteor is still active and is the only one counted.
        Run("wait 10");
        Assert.True(Get<GameManager>().mete1.gameObject.activeSelf);
        Assert.Equal(1, Get<GameManager>().meteNumber);
    }

    [Fact]
    public void ALifeSeedBringsLifeOnlyAtAFitTemperature()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        // Health 10 keeps the planet alive through the long waits, and eleven seconds is enough
        // for the life seed to appear.
        planet.health = 10;
        Run("wait 11");
        Lifeseed seed = Get<GameManager>().lifeSeed;
        Assert.True(seed.gameObject.activeSelf);
        // At -150 the seed is caught but brings no land, only the hint that the temperature does
        // not fit.
        planet.temperature = -150;
        OnPlanet(seed);
        Assert.Equal("Temperature is not fit", Shown("Information"));
        Assert.False(planet.theLandController.haveLand);

        // Another 10.5 seconds bring the same seed back. At 0 degrees it brings land, science
        // level 1 and the Primitive label.
        Run("wait 10.5");
        Assert.True(seed.gameObject.activeSelf);
        planet.temperature = 0;
        OnPlanet(seed);
        Assert.Equal("Suitable for survival", Shown("Information"));
        Assert.True(planet.theLandController.haveLand);
        Assert.Equal(1, planet.scienceLevel);
        Assert.Equal("Primitive", Shown("ScienceLevel"));

        // A seed caught while it shrinks is counted once.
        Run("wait 20.5");
        Assert.True(seed.gameObject.activeSelf);
        OnPlanet(seed);
        Run("wait 1");
        Assert.Equal(0, Get<GameManager>().lifeSeedNumber);
    }

    [Fact]
    public void CivilisationGrowsLevelsUpBuildsTheStationAndDiesOut()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        planet.health = 10;
        Run("wait 11");
        // A temperature of 50 fits as well. One second after the seed lands, population and
        // science are above zero and resource is below 50.
        planet.temperature = 50;
        OnPlanet(Get<GameManager>().lifeSeed);
        Run("wait 1");
        Assert.True(planet.population > 0);
        Assert.True(planet.science > 0);
        Assert.True(planet.resource < 50);

        // Science is set just under 100 so that the 0.05-second wait carries it over and the level
        // steps up by one. Level 1 goes to 2 and shows Agricultural; level 3 goes to 4 and shows
        // Cosmic. The station then needs up to three more seconds to show.
        planet.science = 99.99f;
        Run("wait 0.05");
        Assert.Equal(2, planet.scienceLevel);
        Assert.Equal("Agricultural", Shown("ScienceLevel"));
        planet.scienceLevel = 3;
        planet.science = 99.99f;
        Run("wait 0.05");
        Assert.Equal("Cosmic", Shown("ScienceLevel"));
        Run("wait 3");
        Assert.True(Find("SpaceStation").activeSelf);

        // A negative population ends the civilisation. Within three seconds the level is 0,
        // science is nearly gone, the label reads None and the station is hidden.
        planet.population = -1;
        Run("wait 3");
        Assert.Equal(0, planet.scienceLevel);
        Assert.InRange(planet.science, 0, 0.02f);
        Assert.Equal("None", Shown("ScienceLevel"));
        Assert.False(Find("SpaceStation").activeSelf);

        // People who starved out come back with the next seed.
        Lifeseed seed = Get<GameManager>().lifeSeed;
        planet.temperature = 0;
        // With resource 0, a seed at a fit temperature brings no level back; with 50 it brings
        // level 1 within half a second. Birth is called each time so that the same seed can be
        // caught twice in a row.
        planet.resource = 0;
        seed.Birth();
        OnPlanet(seed);
        Run("wait 0.1");
        Assert.Equal(0, planet.scienceLevel);
        planet.resource = 50;
        seed.Birth();
        OnPlanet(seed);
        Run("wait 0.5");
        Assert.Equal(1, planet.scienceLevel);
    }

    [Fact]
    public void TheSunPullsHeatsFeedsAndBurnsThePlanet()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        Transform sun = Find("Sun").transform;
        // With the sun moved 20 units along +x, its pull shows within a second as an x velocity
        // above 1, together with warming.
        sun.position = new Vector3(20, 0, 0);
        Run("wait 1");
        Assert.True(planet.GetComponent<Rigidbody>().velocity.x > 1);
        Assert.True(planet.temperature > 0);

        // The planet is stopped and parked 7 units from the sun, so nothing changes the distance
        // during the 0.1-second check. That check sees a rise of more than 40 degrees and resource
        // above 60.
        planet.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        planet.transform.position = sun.position + new Vector3(7, 0, 0);
        float temperature = planet.temperature;
        Run("wait 0.1");
        Assert.True(planet.temperature > temperature + 40);
        Assert.True(planet.resource > 60);

        // Touching the sun itself takes health to 0.5, cuts population from 10 to 1 and pushes the
        // temperature past 500.
        planet.population = 10;
        OnPlanet(sun);
        Assert.Equal(0.5f, planet.health, 3);
        Assert.Equal(1, planet.population, 3);
        Assert.True(planet.temperature > 500);
    }

    [Fact]
    public void ADeathStarInRangeShootsAndFlattensThePlanet()
    {
        Begin("Space");
        // Ten units below DeathStar1 is within its range. In 2.5 seconds the shot flattens the
        // planet into its 2D state and kills it, at an age that still reads 0 billion.
        Find("Player").transform.position = Find("DeathStar1").transform.position + new Vector3(0, -10, 0);
        Run("wait 2.5");
        Assert.True(Get<PlayerManager>().be2d);
        Assert.True(Get<PlayerController>().die);
        Assert.Equal("Your planet died at the age of 0 billion", Shown("DieText"));
    }

    [Fact]
    public void TheHudShowsTheStateAndTheHints()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        // At -260 and far from the sun, two seconds later the HUD reads -270℃ and a lifetime of 1,
        // and shows the hint to search for the sun with the ZhiZheng mesh on.
        planet.temperature = -260;
        Run("wait 2");
        Assert.Equal("-270℃", Shown("Temperature"));
        Assert.Equal("0billion", Shown("Population"));
        Assert.Equal("1", Shown("LifeTime"));
        Assert.Equal("Search for the sun", Shown("Information"));
        Assert.True(Get<ZhiZheng>().theMesh.enabled);

        // Each short wait lets the HUD read the new values. At 150 it shows Too hot and hides the
        // mesh. The second hint line follows the science level, or the lifetime when the level is
        // 0.
        planet.temperature = 150;
        planet.scienceLevel = 2;
        Run("wait 0.1");
        Assert.Equal("Too hot", Shown("Information"));
        Assert.False(Get<ZhiZheng>().theMesh.enabled);
        Assert.Equal("I'm here! I'm here!", Shown("Information2"));
        planet.scienceLevel = 4;
        Run("wait 0.1");
        Assert.Equal("Only barbarism can beat barbarism", Shown("Information2"));
        planet.scienceLevel = 0;
        planet.theLifeTime = 200;
        Run("wait 0.1");
        Assert.Equal("Give time the civilization", Shown("Information2"));

        // The language goes into prefs before ReStart so that the new scene starts in Chinese, and
        // PlayerManager is fetched again from that scene.
        PlayerPrefs.SetInt("languageID", 1);
        Run("click ReStart");
        Get<PlayerManager>().temperature = 150;
        Run("wait 0.1");
        Assert.Equal("过热", Shown("Information"));
        Assert.Equal("无", Shown("ScienceLevel"));
    }

    [Fact]
    public void DeathShowsThePanelSavesTheRecordAndTheButtonsReload()
    {
        Begin("Space");
        // The records are set before ReStart so that the reloaded scene starts from them.
        PlayerPrefs.SetInt("Record1", 150);
        PlayerPrefs.SetInt("Record2", 90);
        PlayerPrefs.SetInt("Record3", 40);
        Run("click ReStart");
        PlayerManager planet = Get<PlayerManager>();
        planet.theLifeTime = 120;
        // The death text shows at once, but the panel shows only after about three seconds, when
        // DieMusic plays too.
        planet.health = 0;
        Run("wait 0.1");
        Assert.Equal("Your planet died at the age of 120 billion", Shown("DieText"));
        Assert.False(Find("DiePanel").activeSelf);
        Run("wait 3");
        Assert.True(Find("DiePanel").activeSelf);
        Assert.True(Find("DieMusic").GetComponent<AudioSource>().isPlaying);

        // ReStart after the death shows the lifetime 120 placed between 150 and 90, with 90 moved
        // down to third place and 40 dropped.
        Run("click ReStart");
        Assert.Equal("150", Shown("Record1"));
        Assert.Equal("120", Shown("Record2"));
        Assert.Equal("90", Shown("Record3"));
        Run("click Back");
        Assert.Equal("Star", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AtLifetime200TheMusicChangesAndDeathStopsIt()
    {
        Begin("Space");
        AudioSource first = Find("Music1").GetComponent<AudioSource>();
        AudioSource second = Find("Music2").GetComponent<AudioSource>();
        Assert.False(second.isPlaying);
        Get<PlayerManager>().health = 10;
        // Lifetime 199.9 crosses 200 in the first frames. Five seconds is long enough for Music1
        // to fade to 0 and Music2 to reach full volume.
        Get<PlayerManager>().theLifeTime = 199.9f;
        Run("wait 5");
        Assert.Equal(0, first.volume, 2);
        Assert.True(second.isPlaying);
        Assert.Equal(1, second.volume, 2);

        // After the death, 3.1 seconds take Music2 down to silence and start DieMusic.
        Get<PlayerManager>().health = 0;
        Run("wait 3.1");
        Assert.Equal(0, second.volume, 2);
        Assert.True(Find("DieMusic").GetComponent<AudioSource>().isPlaying);
    }
}
