using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as the engine's scene files would: every object, component,
/// material, prefab, tag and collider that the scripts' fields and tags name. No art: an effect
/// prefab is a blank object that removes itself.
/// </summary>
public static class Scenes
{
    /// <summary>The menu.</summary>
    public static void Star()
    {
        StartUI startUI = new GameObject("StartUI").AddComponent<StartUI>();
        startUI.theInformation = new GameObject("Information");
        startUI.theHelp = new GameObject("Help");
        startUI.sanjiao = new GameObject("Sanjiao");
        startUI.sanjiao.AddComponent<SanjiaoController>().SanjiaoMaterial = new Material();
        startUI.cloudSet1 = new GameObject("CloudSet1");
        startUI.cloudSet2 = new GameObject("CloudSet2");

        Label("StartLabel", "开始", "Start", "スタート");
        Label("InformationLabel", "信息", "Information", "情報");
        Label("HelpLabel", "帮助", "Help", "ヘルプ");

        CGsetting setting = new GameObject("CGsetting").AddComponent<CGsetting>();
        setting.star2 = new GameObject("Star2");
        setting.star3 = new GameObject("Star3");
        setting.star4 = new GameObject("Star4");
        setting.xingyun = new GameObject("Xingyun");

        new GameObject("Camera").AddComponent<EnableCameraDepthInForward>().transform.position = new Vector3(0, 0, -10);
    }

    static void Label(string name, string chinese, string english, string japanese)
    {
        GameObject label = new GameObject(name);
        MyText myText = label.AddComponent<MyText>();
        myText.theText = label.AddComponent<Text>();
        myText.chinese = chinese;
        myText.english = english;
        myText.japanese = japanese;
    }

    /// <summary>The game, played around the origin.</summary>
    public static void Space()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        PlayerManager manager = player.AddComponent<PlayerManager>();
        PlayerController controller = player.AddComponent<PlayerController>();
        player.AddComponent<Rigidbody>();
        Collider playerCollider = player.AddComponent<CapsuleCollider>();

        GameObject land = new GameObject("Land");
        land.transform.parent = player.transform;
        manager.theLandController = land.AddComponent<LandController>();

        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -100);
        camera.AddComponent<Camera>();
        RFX4_CameraShake shake = camera.AddComponent<RFX4_CameraShake>();

        GameObject[] rings = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            rings[i] = new GameObject("Ring" + (i + 1)) { tag = "Ring" };
            StarRingController ring = rings[i].AddComponent<StarRingController>();
            ring.playrtStar = player;
            ring.number = i + 1;
            ring.rotateSpeed = 10;
            Trigger(rings[i], 3);
        }

        GameObject stationObject = new GameObject("SpaceStation") { tag = "SpaceStation" };
        SpaceStation station = stationObject.AddComponent<SpaceStation>();
        station.stationMaterial1 = new Material();
        station.stationMaterial2 = new Material();
        station.stationMaterial3 = new Material();
        station.dieBoom1 = Effect("DieBoom1");
        station.dieBoom2 = Effect("DieBoom2");
        station.playrtStar = player;
        station.StationCollisionBoom = Effect("StationCollisionBoom");
        Trigger(stationObject, 4);

        GameObject sunObject = new GameObject("Sun") { tag = "Sun" };
        SunController sun = sunObject.AddComponent<SunController>();
        sunObject.AddComponent<SphereCollider>();
        Trigger(sunObject, 5);
        sun.radious = 50;
        sun.power = 10;
        sun.hot = 100;
        sun.boom = Effect("SunCollisionBoom");
        sun.theCamera = shake;
        sun.thePlayerManager = manager;
        GameObject sunParticleObject = new GameObject("SunParticle");
        sunParticleObject.transform.parent = sunObject.transform;
        ParticleSystem particles = sunParticleObject.AddComponent<ParticleSystem>();
        particles.triggerCollider = playerCollider;
        particles.triggerRadius = 8;
        sunParticleObject.AddComponent<SunParticle>().thePlayer = manager;

        GameObject shootObject = new GameObject("DeathShoot") { tag = "Shoot" };
        DeathShoot shoot = shootObject.AddComponent<DeathShoot>();
        shootObject.AddComponent<Rigidbody>();
        Trigger(shootObject, 0.5f);
        shoot.speed = 20;
        shoot.thePlayer = manager;
        shoot.theCamera = shake;
        Material deathStarMaterial = new Material();
        Material deathStarMaterial1 = new Material();
        Material deathStarMaterial2 = new Material();
        Vector3[] deathStarPlaces = { new Vector3(45, 30, 0), new Vector3(-45, 30, 0), new Vector3(45, -30, 0), new Vector3(-45, -30, 0) };
        for (int i = 0; i < 4; i++)
        {
            GameObject deathStarObject = new GameObject("DeathStar" + (i + 1)) { tag = "DeathStar" };
            deathStarObject.transform.position = deathStarPlaces[i];
            deathStarObject.transform.localScale = new Vector3(3, 3, 3);
            DeathStar deathStar = deathStarObject.AddComponent<DeathStar>();
            deathStarObject.AddComponent<Rigidbody>();
            deathStar.theCollider = deathStarObject.AddComponent<SphereCollider>();
            Trigger(deathStarObject, 5);
            deathStar.theShooter = deathStarObject;
            deathStar.theShoot = shoot;
            deathStar.deathStarMaterial = deathStarMaterial;
            deathStar.deathStarMaterial1 = deathStarMaterial1;
            deathStar.deathStarMaterial2 = deathStarMaterial2;
            deathStar.thePlayer = player;
            deathStar.thePlayerManager = manager;
            deathStar.dieParticle = Effect("DeathStarDieParticle");
            deathStar.followTime = 3;
            deathStar.id = i + 1;
            shoot.theDeathStar = shoot.theDeathStar ?? deathStar;
        }

        GameObject managerObject = new GameObject("GameManager");
        GameManager gameManager = managerObject.AddComponent<GameManager>();
        gameManager.thePlayerController = controller;
        GameObject meteBoom = Effect("StarCollisionBoom2");
        for (int i = 1; i <= 45; i++)
        {
            GameObject meteObject = new GameObject("Mete" + i) { tag = "Mete" };
            MeteController mete = meteObject.AddComponent<MeteController>();
            meteObject.AddComponent<Rigidbody>();
            meteObject.AddComponent<SphereCollider>();
            mete.theTrail = meteObject.AddComponent<TrailRenderer>();
            mete.meteMusic = meteObject.AddComponent<AudioSource>();
            mete.theGameManager = gameManager;
            mete.thePlayerManager = manager;
            mete.thePlayer = player;
            mete.StarCollisionBoom2 = meteBoom;
            typeof(GameManager).GetField("mete" + i).SetValue(gameManager, mete);
        }

        GameObject seedObject = new GameObject("LifeSeed") { tag = "LifeSeed" };
        Lifeseed seed = seedObject.AddComponent<Lifeseed>();
        seedObject.AddComponent<Rigidbody>();
        seedObject.AddComponent<SphereCollider>();
        seed.LifeSeedMusic = seedObject.AddComponent<AudioSource>();
        seed.theGameManager = gameManager;
        seed.thePlayerManager = manager;
        seed.thePlayer = player;
        gameManager.lifeSeed = seed;

        UI ui = new GameObject("UI").AddComponent<UI>();
        ui.thePlayer = manager;
        ui.temperatureText = Show<Text>("Temperature");
        ui.hpSlider = Show<Slider>("Health");
        ui.resourceSlider = Show<Slider>("Resource");
        ui.populationText = Show<Text>("Population");
        ui.scienceSlider = Show<Slider>("Science");
        ui.scienceText = Show<Text>("ScienceLevel");
        ui.diePanel = new GameObject("DiePanel");
        ui.dieText = Show<Text>("DieText");
        ui.inforMation = Show<Text>("Information");
        ui.inforMation2 = Show<Text>("Information2");
        ui.lifeTimeText = Show<Text>("LifeTime");
        ui.recordObject11 = new GameObject("RecordObject11");
        ui.recordObject12 = new GameObject("RecordObject12");
        ui.recordObject21 = new GameObject("RecordObject21");
        ui.recordObject22 = new GameObject("RecordObject22");
        ui.recordObject31 = new GameObject("RecordObject31");
        ui.recordObject32 = new GameObject("RecordObject32");
        ui.recordText1 = Show<TextMesh>("Record1");
        ui.recordText2 = Show<TextMesh>("Record2");
        ui.recordText3 = Show<TextMesh>("Record3");
        ui.dieMusic = Show<AudioSource>("DieMusic");
        ui.playingMusic1 = Music("Music1");
        ui.playingMusic1.GetComponent<AudioSource>().Play();
        ui.PlayingMusic2 = Music("Music2");
        ui.adText = new GameObject("AdText");

        GameObject pointer = new GameObject("ZhiZheng");
        pointer.transform.parent = player.transform;
        ZhiZheng zhiZheng = pointer.AddComponent<ZhiZheng>();
        zhiZheng.theSun = sunObject;
        zhiZheng.thePlayer = controller;
        zhiZheng.thePlayerManager = manager;
        zhiZheng.theMesh = pointer.AddComponent<MeshRenderer>();
        zhiZheng.theui = ui;

        manager.collisionboom1 = Effect("CollisionBoom1");
        manager.theCamera = shake;
        manager.ring1 = rings[0];
        manager.ring2 = rings[1];
        manager.ring3 = rings[2];
        manager.lifeSeedBoom1 = Effect("LifeSeedBoom1");
        manager.deathShootBoom = Effect("DeathShootBoom");
        manager.thePlayerController = controller;
        manager.starMaterial = new Material();
        manager.theSpaceStation = station;
        manager.theui = ui;
    }

    static void Trigger(GameObject owner, float radius)
    {
        Collider trigger = owner.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = radius;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = GameObject.Prefab(name);
        effect.AddComponent<SunBoom>();
        return effect;
    }

    static T Show<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static MusicController Music(string name)
    {
        MusicController music = new GameObject(name).AddComponent<MusicController>();
        music.gameObject.AddComponent<AudioSource>();
        music.stopTime = 2;
        music.startTime = 2;
        return music;
    }
}
