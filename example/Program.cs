// Plays the engine's part for one short run, as a scene would, and prints what each script did.
using System;
using System.Linq;
using UnityEngine;

// The object is deactivated at once, so it only counts as shown after a script reactivates it.
// Components added to it later get no Awake call.
static GameObject Hidden(string name) { var o = new GameObject(name); o.SetActive(false); return o; }
static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// The BoxCollider is added first, since Host.Trigger delivers messages through the zone's
// BoxCollider.
static T Zone<T>(string name) where T : Component, new() => Make<BoxCollider>(name).gameObject.AddComponent<T>();
// The final report reads the left track's first collider, which is this child rail, to tell which
// branch is open.
static Transform Track() { var t = new GameObject("Track").transform; Make<BoxCollider>("Rail").transform.SetParent(t); return t; }

var player = Make<TrainController>("Player");
// Each assignment inside the array both wires a panel into the controller and lists it for the
// report.
var panels = new[] { player.BrakePanel = Hidden("brake"), player.SwipePanel = Hidden("swipe"), player.TurnPanel = Hidden("turn"),
    player.HornXPPanel = Hidden("hornXP"), player.SignalPanel = Hidden("signal") };
var engine = Make<BoxCollider>("EngineCollider");
var brakeZone = Zone<HelpEnabler>("BrakeZone");
brakeZone.Type = HelpType.Brake;
var comboZone = Zone<HelpEnabler>("ComboZone");
comboZone.Type = HelpType.combo1;
(comboZone.ComboObj1 = Hidden("combo1")).AddComponent<ComboHelp>();
var junction = Zone<TurnManager>("Junction");
junction.LeftTrack = Track();
junction.RightTrack = Track();
var marker = Zone<TurnReset>("TurnMarker");

var speaker = new GameObject("TrainSound");
// Both sources exist before TrainSound is added, because its Awake runs inside AddComponent.
// Playing reports them by index.
var sources = new[] { speaker.AddComponent<AudioSource>(), speaker.AddComponent<AudioSource>() };
var sound = speaker.AddComponent<TrainSound>();
sound.trainWithRain = new AudioClip { name = "rain" };
ChangingWeather.brightnessHigh = false;
var body = Make<colorhandling>("Body");
body.myMat = new Material();
var lamp = Make<MeshRenderer>("Signal");
var blink = lamp.gameObject.AddComponent<materialChanging>();
blink.texture1 = new Texture { name = "lampOn" };
blink.texture2 = new Texture { name = "lampOff" };
var dummy = Make<Rigidbody>("DummyTrain");
dummy.gameObject.AddComponent<testmoveDummy>();
dummy.transform.position = new Vector3(120f, 0f, 5f);
var loopEnd = Zone<repeatTrain>("LoopEnd");
loopEnd.dummyTrain = dummy.gameObject;
loopEnd.XPos = -60f;

// Fifty frames move Time.time on by 50 × 0.02 = 1 second. Active scripts get Start once, then
// FixedUpdate and Update each frame.
for (var i = 0; i < 50; i++) Host.Frame();
sound.StartMovingSound();
string Playing() => string.Join(" ", sources.Where(s => s.isPlaying).Select(s => Array.IndexOf(sources, s)));
var whileMoving = Playing();
player.LeftTurn = true;
// No frame follows these triggers, so any EndHelp that ComboHelp schedules never fires, and an
// activated combo1 stays shown.
foreach (var zone in new Component[] { brakeZone, comboZone, marker })
    Host.Trigger("OnTriggerEnter", zone.GetComponent<BoxCollider>(), engine);
Host.Trigger("OnTriggerStay", junction.GetComponent<BoxCollider>(), engine);
// The tests expect a collider named AIFront to reset the dummy, so the loop end gets a fresh one
// with that name.
Host.Trigger("OnTriggerEnter", loopEnd.GetComponent<BoxCollider>(), Make<BoxCollider>("AIFront"));
sound.StopMovingSound();
sound.changeTrainSound();

Console.WriteLine("shown: " + string.Join(" ", panels.Append(comboZone.ComboObj1).Where(p => p.activeSelf).Select(p => p.name)));
Console.WriteLine("open branch: " + (junction.LeftTrack.GetComponentsInChildren<Collider>()[0].enabled ? "left" : "right"));
Console.WriteLine("turn marker left: " + (GameObject.Find("TurnMarker") != null));
Console.WriteLine($"body colour: {body.myMat.color.r}, signal texture: {lamp.material.mainTexture.name}");
Console.WriteLine($"dummy spin: {dummy.angularVelocity.x:0.00}, X: {dummy.transform.position.x}");
Console.WriteLine($"sources playing: moving {whileMoving}, stopped {Playing()}; moving clip: {sources[1].clip.name}");
