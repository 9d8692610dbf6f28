/*
 * Builds small scenes for each game script, drives them with Host.Trigger and Host.Frame, and
 * asserts on panels, branch colliders, positions, sounds, colours and Rigidbody values. Time.time
 * and pending Invokes carry over between tests, so timing checks count frames from when a test
 * acts. Each Player call makes its controller the one TrainController.instance holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the engine's stand-in keeps static state.
public class JobTests
{
    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static T Zone<T>(string name) where T : Component, new() => Make<BoxCollider>(name).gameObject.AddComponent<T>();

    /// <summary>
    /// Each call adds another named collider to the scene. Only EngineCollider is expected to set
    /// off help, junction and marker zones.
    /// </summary>
    static void Enter(Component zone, string name, string message = "OnTriggerEnter") =>
        Host.Trigger(message, zone.GetComponent<BoxCollider>(), Make<BoxCollider>(name));

    static void Run(int frames) { for (var i = 0; i < frames; i++) Host.Frame(); }

    static GameObject Hidden(string name) { var o = new GameObject(name); o.SetActive(false); return o; }

    static string[] Shown(params GameObject[] objects) => objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();

    static TrainController Player()
    {
        var player = Make<TrainController>("Player");
        player.BrakePanel = Hidden("Brake");
        player.SwipePanel = Hidden("Swipe");
        player.TurnPanel = Hidden("turn");
        player.HornXPPanel = Hidden("HornXP");
        player.SignalPanel = Hidden("Signal");
        return player;
    }

    /// <summary>
    /// A Wagon must show nothing and the engine exactly one panel. HelpType.Camera is expected to
    /// show the brake panel.
    /// </summary>
    [Theory]
    [InlineData(HelpType.Brake, "Brake")]
    [InlineData(HelpType.Camera, "Brake")]
    [InlineData(HelpType.Swipe, "Swipe")]
    [InlineData(HelpType.turn, "turn")]
    [InlineData(HelpType.HornXP, "HornXP")]
    [InlineData(HelpType.Signal, "Signal")]
    public void HelpZoneShowsItsHintToTheEngineOnly(HelpType type, string panel)
    {
        var p = Player();
        var panels = new[] { p.BrakePanel, p.SwipePanel, p.TurnPanel, p.HornXPPanel, p.SignalPanel };
        var zone = Zone<HelpEnabler>("HelpZone");
        zone.Type = type;
        Enter(zone, "Wagon");
        Assert.Empty(Shown(panels));
        Enter(zone, "EngineCollider");
        Assert.Equal(new[] { panel }, Shown(panels));
    }

    /// <summary>
    /// With ShowTime at 0.5 s, Run(20) covers 0.4 s, and the object named after the HelpType value
    /// is still shown. Ten more frames reach 0.6 s, past its Invoke time, so it is hidden.
    /// </summary>
    [Theory]
    [InlineData(HelpType.combo1)]
    [InlineData(HelpType.combo2)]
    public void ComboZoneShowsItsOwnHelpUntilShowTimeHasPassed(HelpType type)
    {
        var zone = Zone<HelpEnabler>("ComboZone");
        zone.Type = type;
        zone.ComboObj1 = Hidden("combo1");
        zone.ComboObj2 = Hidden("combo2");
        zone.ComboObj1.AddComponent<ComboHelp>().ShowTime = zone.ComboObj2.AddComponent<ComboHelp>().ShowTime = 0.5f;
        Enter(zone, "Wagon");
        Assert.Empty(Shown(zone.ComboObj1, zone.ComboObj2));
        Enter(zone, "EngineCollider");
        Run(20);
        Assert.Equal(new[] { type.ToString() }, Shown(zone.ComboObj1, zone.ComboObj2));
        Run(10);
        Assert.Empty(Shown(zone.ComboObj1, zone.ComboObj2));
    }

    /// <summary>
    /// The track object itself holds only a Transform, so
    /// GetComponentsInChildren&lt;Collider&gt;()[0] is its rail.
    /// </summary>
    static Transform Track(string name)
    {
        var track = new GameObject(name).transform;
        Make<BoxCollider>("Rail").transform.SetParent(track);
        return track;
    }

    /// <summary>
    /// One frame gives the new junction its Start before any check, and the DefaultLeft branch is
    /// then expected to be open.
    /// </summary>
    static TurnManager Junction(bool defaultLeft)
    {
        var junction = Zone<TurnManager>("Junction");
        junction.DefaultLeft = defaultLeft;
        junction.LeftTrack = Track("Left");
        junction.RightTrack = Track("Right");
        Host.Frame();
        return junction;
    }

    static string Open(TurnManager junction) =>
        string.Join(" ", new[] { junction.LeftTrack, junction.RightTrack }.Where(t => t.GetComponentsInChildren<Collider>()[0].enabled).Select(t => t.gameObject.name));

    /// <summary>
    /// Right opens by default and a Wagon changes nothing. The engine with LeftTurn opens left, and
    /// a later pass with both flags set keeps it. A left-default junction seeing both flags opens
    /// right, the tie's winner.
    /// </summary>
    [Fact]
    public void JunctionOpensThePlayersBranchOnceAndRightWinsATie()
    {
        var player = Player();
        var junction = Junction(false);
        Assert.Equal("Right", Open(junction));
        player.LeftTurn = true;
        Enter(junction, "Wagon", "OnTriggerStay");
        Assert.Equal("Right", Open(junction));
        Enter(junction, "EngineCollider", "OnTriggerStay");
        player.RightTurn = true;
        Enter(junction, "EngineCollider", "OnTriggerStay");
        Assert.Equal("Left", Open(junction));
        junction = Junction(true);
        Assert.Equal("Left", Open(junction));
        Enter(junction, "EngineCollider", "OnTriggerStay");
        Assert.Equal("Right", Open(junction));
    }

    /// <summary>
    /// GameObject.Find would match any TurnMarker, so this test relies on no earlier test leaving
    /// one.
    /// </summary>
    [Fact]
    public void TurnMarkerLeavesTheSceneWhenTheEngineEnters()
    {
        var marker = Zone<TurnReset>("TurnMarker");
        Enter(marker, "Wagon");
        Assert.NotNull(GameObject.Find("TurnMarker"));
        Enter(marker, "EngineCollider");
        Assert.Null(GameObject.Find("TurnMarker"));
    }

    /// <summary>
    /// moving plays before TrainSound is added. Its Awake is expected to stop it and set both
    /// volumes and moving's pitch to 0.3. changeTrainSound then gives moving the rain clip and idle
    /// none.
    /// </summary>
    [Fact]
    public void TrainSoundSwitchesBetweenIdleAndMoving()
    {
        var speaker = new GameObject("Sound");
        var idle = speaker.AddComponent<AudioSource>();
        var moving = speaker.AddComponent<AudioSource>();
        moving.Play();
        var sound = speaker.AddComponent<TrainSound>();
        Assert.Equal((0.3f, 1f, 0.3f, 0.3f, false), (idle.volume, idle.pitch, moving.volume, moving.pitch, moving.isPlaying));
        sound.StartMovingSound();
        Assert.Equal((1f, 0.5f, true), (moving.pitch, moving.spatialBlend, moving.isPlaying));
        sound.StopMovingSound();
        Assert.Equal((true, false), (idle.isPlaying, moving.isPlaying));
        sound.trainWithRain = new AudioClip();
        sound.changeTrainSound();
        Assert.Equal((null, sound.trainWithRain), (idle.clip, moving.clip));
    }

    /// <summary>
    /// One frame runs before the check. Bright expects 1 in each colour channel and dim expects
    /// 0.4, with alpha 1 in both.
    /// </summary>
    [Theory]
    [InlineData(true, 1f)]
    [InlineData(false, 0.4f)]
    public void BodyColourFollowsTheWeather(bool bright, float shade)
    {
        ChangingWeather.brightnessHigh = bright;
        var body = Make<colorhandling>("Body");
        body.myMat = new Material();
        Host.Frame();
        Assert.Equal(new Color(shade, shade, shade, 1f), body.myMat.color);
    }

    /// <summary>
    /// seen[i] follows frame i + 1 after the script is added: no texture by frame 9, texture1 by
    /// 12, texture2 by 27, and texture1 again by 42.
    /// </summary>
    [Fact]
    public void SignalTextureBlinks()
    {
        var renderer = Make<MeshRenderer>("Signal");
        var blink = renderer.gameObject.AddComponent<materialChanging>();
        blink.texture1 = new Texture();
        blink.texture2 = new Texture();
        var seen = Enumerable.Range(0, 42).Select(_ => { Host.Frame(); return renderer.material.mainTexture; }).ToArray();
        Assert.Equal(new[] { null, blink.texture1, blink.texture2, blink.texture1 }, new[] { seen[8], seen[11], seen[26], seen[41] });
    }

    /// <summary>
    /// The engine leaves the dummy alone. AIFront moves only X, so (90, 2, 3) becomes (-40, 2, 3).
    /// </summary>
    [Fact]
    public void LoopEndPutsTheDummyBackAtXPos()
    {
        var loop = Zone<repeatTrain>("LoopEnd");
        loop.dummyTrain = new GameObject("DummyTrain");
        loop.dummyTrain.transform.position = new Vector3(90f, 2f, 3f);
        loop.XPos = -40f;
        Enter(loop, "EngineCollider");
        Assert.Equal(90f, loop.dummyTrain.transform.position.x);
        Enter(loop, "AIFront");
        Assert.Equal(new Vector3(-40f, 2f, 3f), loop.dummyTrain.transform.position);
    }

    /// <summary>
    /// SelTrain 2 expects power 40 and 3 expects 80. The first frame should zero the speed slider,
    /// lift the spin cap from 7 to 50, and ignore layers 0–8, 8–10 and 10–0, which Pair stores as
    /// 0–10.
    /// </summary>
    [Theory]
    [InlineData(2, 40)]
    [InlineData(3, 80)]
    public void DummySetsUpAndSpinsPastTheDefaultCap(int selTrain, int power)
    {
        PlayerPrefs.SetInt("SelTrain", selTrain);
        vSliderRam.TrainSpeedValue = 5f;
        var dummy = Make<Rigidbody>("Dummy").gameObject.AddComponent<testmoveDummy>();
        var body = dummy.GetComponent<Rigidbody>();
        Host.Frame();
        Assert.Equal((power, 0f, 50f, 0.8f), (dummy.power, vSliderRam.TrainSpeedValue, body.maxAngularVelocity, body.angularDrag));
        Assert.Equal(new[] { true, true, true, false, false }, new[] { (0, 8), (8, 10), (10, 0), (8, 8), (10, 10) }
            .Select(p => Physics.GetIgnoreLayerCollision(p.Item1, p.Item2)));
        dummy.FreezTrain();
        Run(5);
        Assert.Equal(0f, body.angularVelocity.x);
        dummy.unFreezTrain();
        dummy.LimitedFreez();
        // LimitedFreez sets both drags to 10. A frame later, drag is expected back at 1,
        // angularDrag still at 10, and the body turning.
        Assert.Equal((10f, 10f), (body.drag, body.angularDrag));
        Run(1);
        Assert.Equal((1f, 10f), (body.drag, body.angularDrag));
        Assert.True(body.angularVelocity.x > 0f);
    }
}
