/*
 * Checks the rules that the Jobs tests rely on, grouping related cases in one test. Several tests
 * loop over a table of inputs and compare the scene with the expected value for each row. Game
 * methods such as Bigger, People, Birth and Invoke are often called directly instead of being
 * waited for. Short waits of 0.01 to 0.1 seconds then let a few frames run in between.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, related cases together.</summary>
public class Rules : Play
{
    [Fact]
    public void TheMenuAppliesEachGraphicsLevelCloudAndLanguage()
    {
        Begin("Star");
        // High shows all three star groups, and Mid afterwards hides only Star4; with Low hiding
        // Star2 in the menu job, the three set buttons are covered. CloudClose is the reverse of
        // CloudOpen: no Xingyun, and CloudSet1 rather than CloudSet2.
        Run("click SetCgHigh", "click CloudClose", "click SetChinese");
        Assert.True(Find("Star2").activeSelf && Find("Star3").activeSelf && Find("Star4").activeSelf);
        Assert.False(Find("Xingyun").activeSelf);
        Assert.True(Find("CloudSet1").activeSelf);
        Assert.False(Find("CloudSet2").activeSelf);
        Assert.Equal("开始", Shown("StartLabel"));
        Run("click SetCgMid", "click SetEnglish");
        Assert.False(Find("Star4").activeSelf);
        Assert.True(Find("Star2").activeSelf);
        Assert.Equal("Start", Shown("StartLabel"));
    }

    [Fact]
    public void AShowerHasTheSizeItsRollGives()
    {
        // The shower size for each meteSeed, by index. Seed 0 gives 0, 1 gives 3, 2 to 4 give 7,
        // and 21 and 22 give 45. With 23 entries, a meteSeed above 22 would throw on the index.
        int[] sizes = { 0, 3, 7, 7, 7, 15, 15, 15, 20, 20, 20, 25, 25, 25, 25, 30, 30, 30, 37, 37, 37, 45, 45 };
        Begin("Space");
        Run("wait 1.1");
        GameManager manager = Get<GameManager>();
        HashSet<int> seen = new HashSet<int>();
        // The loop runs at most 300 rolls and stops early once eight different counts have turned
        // up; the final assert needs those eight within the limit.
        for (int i = 0; i < 300 && seen.Count < 8; i++)
        {
            // Before each roll, meteRain and meteNumber are reset and MeteBirth is invoked with no
            // delay, so it runs in the next 0.01-second frame and the count reflects that single
            // roll.
            manager.meteRain = 2;
            manager.meteNumber = 0;
            manager.Invoke("MeteBirth", 0);
            Run("wait 0.01");
            // Traced: a meteSeed of 5 must give a shower of 15 meteors, and a meteSeed of 21 a
            // shower of 45.
            Assert.Equal(sizes[manager.meteSeed], manager.meteNumber);
            seen.Add(manager.meteNumber);
        }
        Assert.Equal(8, seen.Count);
    }

    [Fact]
    public void EachQualityBandGrowsThePlanetAndThe13thMakesItASun()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        PlayerController controller = Get<PlayerController>();
        // Bigger is called right after each quality is set. Quality 3 shows no ring and keeps a
        // moveSpeed of 0.1. Quality 7 shows Ring2 and slows to 0.04, and the scale reaches about
        // 2.1 only after the 2.1-second wait.
        planet.quality = 3;
        planet.Bigger();
        Run("wait 0.1");
        Assert.False(Find("Ring1").activeSelf);
        Assert.Equal(0.1f, controller.moveSpeed);
        planet.quality = 7;
        planet.Bigger();
        Run("wait 2.1");
        Assert.True(Find("Ring2").activeSelf);
        Assert.Equal(0.04f, controller.moveSpeed);
        Assert.Equal(2.1f, planet.transform.localScale.x, 1);
        // At quality 10, Ring3 and moveSpeed 0.01 are checked with no wait, so they change during
        // the Bigger call itself.
        planet.quality = 10;
        planet.Bigger();
        Assert.True(Find("Ring3").activeSelf);
        Assert.Equal(0.01f, controller.moveSpeed);

        // Quality 13 turns the planet into a sun: within half a second it has died, is hotter than
        // 500 and its land is gone.
        planet.quality = 13;
        planet.Bigger();
        Run("wait 0.5");
        Assert.True(controller.die);
        Assert.True(planet.temperature > 500);
        Assert.True(planet.theLandController.landDispear);
        Assert.StartsWith("Your planet died", Shown("DieText"));
    }

    [Fact]
    public void PeopleGrowInsideTheirTemperatureAndDieOutsideItByLevel()
    {
        // Per science level, from 0 to 5: the population share gained per second inside the
        // level's temperature (100 degrees) and lost outside it (-101 degrees).
        float[] growth = { 0, 0.05f, 0.2f, 1f, 0.2f, 0.1f };
        float[] loss = { 0, 0.5f, 0.4f, 0.3f, 0.2f, 0.1f };
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        for (int level = 0; level <= 5; level++)
        {
            planet.scienceLevel = level;
            planet.population = 1;
            planet.temperature = 100;
            // People is called once directly, so each change is one frame's worth, scaled by
            // Time.deltaTime. Traced: at level 3 and 100 degrees, population 1 becomes 1 + 1 ×
            // deltaTime; at level 1 and -101, it becomes 1 - 0.5 × deltaTime. Level 0 neither
            // grows nor dies.
            planet.People();
            Assert.Equal(1 + growth[level] * Time.deltaTime, planet.population, 5);
            planet.population = 1;
            planet.temperature = -101;
            planet.People();
            Assert.Equal(1 - loss[level] * Time.deltaTime, planet.population, 5);
        }
    }

    [Fact]
    public void ScienceLevelsUpToFourAndDownToOne()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        planet.temperature = 0;
        Lifeseed seed = Get<GameManager>().lifeSeed;
        // A seed caught at 0 degrees raises an empty planet to level 1; the short wait inside
        // OnPlanet is enough for that.
        seed.Birth();
        OnPlanet(seed);
        Assert.Equal(1, planet.scienceLevel);

        // Each pair of lines sets a level and out-of-range science, then one 0.01-second wait lets
        // the planet settle. Above 100 at level 4 is clamped to 100 with no fifth level. Below 0
        // at level 3 drops to level 2 with science 0. Below 0 at level 1 stays at level 1.
        planet.scienceLevel = 4;
        planet.science = 150;
        Run("wait 0.01");
        Assert.Equal(4, planet.scienceLevel);
        Assert.Equal(100, planet.science);
        planet.scienceLevel = 3;
        planet.science = -1;
        Run("wait 0.01");
        Assert.Equal(2, planet.scienceLevel);
        Assert.Equal(0, planet.science);
        planet.scienceLevel = 1;
        planet.science = -5;
        Run("wait 0.01");
        Assert.Equal(1, planet.scienceLevel);
        Assert.Equal(0, planet.science);

        // A second seed on a living planet adds about ten science to the 0 left by the last case.
        planet.temperature = 0;
        seed.Birth();
        OnPlanet(seed);
        Assert.InRange(planet.science, 10, 10.1f);
    }

    [Fact]
    public void RingsAndTheStationSoftenAMeteor()
    {
        Begin("Space");
        Run("wait 2");
        PlayerManager planet = Get<PlayerManager>();
        GameManager manager = Get<GameManager>();
        // Quality 4 with Bigger brings Ring1, and population 10 is set so that the hit's loss can
        // be traced: 10 falls to 7.
        planet.quality = 4;
        planet.Bigger();
        planet.population = 10;
        // Placed 2 units off, mete1 has its damage lowered to 0.2 by the ring before it touches
        // the planet.
        manager.mete1.transform.position = planet.transform.position + new Vector3(2, 0, 0);
        Run("wait 0.05");
        Assert.Equal(0.2f, manager.mete1.damage, 3);
        OnPlanet(manager.mete1);
        Assert.Equal(0.8f, planet.health, 3);
        Assert.Equal(7, planet.population, 3);

        // Level 4 with science 50 shows the station. Placed 3.5 units off, mete2 then has no
        // damage. Its hit leaves health and population as they were but takes science from 50 to
        // 20, a cost of thirty points.
        planet.scienceLevel = 4;
        planet.science = 50;
        Run("wait 0.05");
        Assert.True(Find("SpaceStation").activeSelf);
        manager.mete2.transform.position = planet.transform.position + new Vector3(3.5f, 0, 0);
        Run("wait 0.05");
        Assert.Equal(0, manager.mete2.damage);
        OnPlanet(manager.mete2);
        Assert.Equal(0.8f, planet.health, 3);
        Assert.Equal(7, planet.population, 3);
        Assert.Equal(20, planet.science, 3);
    }

    [Fact]
    public void DeathStarsDissolveComeBackFollowAndShootAgain()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        DeathStar star = Find("DeathStar2").GetComponent<DeathStar>();
        Vector3 home = star.transform.position;
        // Moved off its place and onto the planet, DeathStar2 hits for health 0.2 and turns its
        // collider off. 1.1 seconds after the planet leaves, the star is back home with the
        // collider on; the positions are compared as text.
        star.transform.position = new Vector3(0, 20, 0);
        OnPlanet(star);
        Assert.Equal(0.2f, planet.health, 3);
        Assert.False(star.theCollider.enabled);
        planet.transform.position = new Vector3(0, 0, 0);
        Run("wait 1.1");
        Assert.Equal(home.ToString(), star.transform.position.ToString());
        Assert.True(star.theCollider.enabled);

        // At level 4 the hit costs science instead: 150 ends at 50 with health unchanged. The sun
        // placed on DeathStar3 then turns that star's collider off too.
        planet.scienceLevel = 4;
        planet.science = 150;
        OnPlanet(star);
        Assert.Equal(0.2f, planet.health, 3);
        Assert.Equal(50, planet.science, 3);
        Find("Sun").transform.position = Find("DeathStar3").transform.position;
        Run("wait 0.05");
        Assert.False(Find("DeathStar3").GetComponent<DeathStar>().theCollider.enabled);

        // With the sun far off and the planet at the origin at level 2, twelve seconds bring the
        // death stars after it: DeathStar3 to about 5 units above, and DeathStar1 to about (7,
        // -3).
        Find("Sun").transform.position = new Vector3(300, 300, 0);
        planet.scienceLevel = 2;
        planet.transform.position = new Vector3(0, 0, 0);
        Run("wait 12");
        Assert.True((Find("DeathStar3").transform.position - new Vector3(0, 5, 0)).magnitude < 0.5f);
        Assert.True((Find("DeathStar1").transform.position - new Vector3(7, -3, 0)).magnitude < 0.5f);
    }

    [Fact]
    public void TheSharedShotHidesAndTheStarFiresAgain()
    {
        Begin("Space");
        PlayerManager planet = Get<PlayerManager>();
        GameObject shot = Find("DeathShoot");
        Vector3 inRange = Find("DeathStar1").transform.position + new Vector3(0, -10, 0);
        // DeathShoot is a single shared object. In range the shot shows within 1.1 seconds; out of
        // range it is hidden within 5 and the planet stays round. Back in range, it fires again
        // within 2.1 seconds.
        planet.transform.position = inRange;
        Run("wait 1.1");
        Assert.True(shot.activeSelf);
        planet.transform.position = new Vector3(0, 0, 0);
        Run("wait 5");
        Assert.False(shot.activeSelf);
        Assert.False(planet.be2d);
        planet.transform.position = inRange;
        Run("wait 2.1");
        Assert.True(shot.activeSelf);
    }

    [Fact]
    public void EachDeathMovesTheRecordsDownFromItsPlace()
    {
        Begin("Space");
        // Each row is a lifetime at death, followed by the expected Record1, Record2 and Record3.
        // Traced: 200 tops 150 and pushes 150 and 90 down. 50 falls between 90 and 40 and replaces
        // 40. 10 beats none and changes nothing.
        int[][] cases =
        {
            new[] { 200, 200, 150, 90 },
            new[] { 50, 150, 90, 50 },
            new[] { 10, 150, 90, 40 },
        };
        foreach (int[] death in cases)
        {
            // The records are reset and the scene restarted each round, so no row depends on the
            // one before it.
            PlayerPrefs.SetInt("Record1", 150);
            PlayerPrefs.SetInt("Record2", 90);
            PlayerPrefs.SetInt("Record3", 40);
            Run("click ReStart");
            Get<PlayerManager>().theLifeTime = death[0];
            Get<PlayerManager>().health = 0;
            // Only 0.05 seconds pass after the death, so the records are written as the death is
            // noticed, not when the panel shows three seconds later.
            Run("wait 0.05");
            Assert.Equal(death[1], PlayerPrefs.GetInt("Record1", 0));
            Assert.Equal(death[2], PlayerPrefs.GetInt("Record2", 0));
            Assert.Equal(death[3], PlayerPrefs.GetInt("Record3", 0));
        }
    }

    [Fact]
    public void EachHintCodeShowsItsTextOnceInTheChosenLanguage()
    {
        Begin("Space");
        // Language 3 gives Japanese once the scene restarts. Each inforX code from 1 to 4 then
        // shows its hint after one short wait.
        PlayerPrefs.SetInt("languageID", 3);
        Run("click ReStart");
        UI ui = Get<UI>();
        string[] hints = { "太陽を探す", "とても熱い", "温度は不適合", "生存に適し" };
        for (int code = 1; code <= 4; code++)
        {
            ui.inforX = code;
            Run("wait 0.05");
            Assert.Equal(hints[code - 1], Shown("Information"));
        }
        // Once the text is cleared, another frame with the same code leaves it empty, so a hint is
        // written when its code is set, not every frame.
        ui.inforMation.text = "";
        Run("wait 0.05");
        Assert.Equal("", Shown("Information"));
        // The inforY codes 1 to 3 work the same way for the second hint line.
        string[] hints2 = { "私はここにいて!", "これは希望です", "文明万歳" };
        for (int code = 1; code <= 3; code++)
        {
            ui.inforY = code;
            Run("wait 0.05");
            Assert.Equal(hints2[code - 1], Shown("Information2"));
        }
    }

    [Fact]
    public void MusicFadesOverItsTimesAndDeathStopsThePlayingOne()
    {
        Begin("Space");
        UI ui = Get<UI>();
        // Stopping Music1 and starting Music2 sets off a cross-fade: one second later both stand
        // near half volume.
        ui.playingMusic1.Stop();
        ui.PlayingMusic2.Play();
        Run("wait 1");
        Assert.Equal(0.5f, ui.playingMusic1.GetComponent<AudioSource>().volume, 1);
        Assert.Equal(0.5f, ui.PlayingMusic2.GetComponent<AudioSource>().volume, 1);

        // After a fresh start and a death, Music1 is near half volume one second into its fade,
        // and Music2, never started, is not playing.
        Run("click ReStart");
        Get<PlayerManager>().health = 0;
        Run("wait 1");
        Assert.Equal(0.5f, Get<UI>().playingMusic1.GetComponent<AudioSource>().volume, 1);
        Assert.False(Get<UI>().PlayingMusic2.GetComponent<AudioSource>().isPlaying);
    }
}
