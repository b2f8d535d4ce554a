// The start: does Unity's part for one delivery scene, through the stand-in engine in stubs/. It
// builds the scene from the game's own scripts, clicks and drags as a player would, sends the
// animation events as Unity's Animator would, and prints what comes back.
// Usage: dotnet run --project example [single|twin|triplet]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game's earlier scene sets the kind of delivery.
PlayerPrefs.SetString ("baby", args.Length > 0 ? args [0] : "single");

GameObject particle = Make ("Task_Complition", 0, 0, false);
particle.AddComponent<ParticleSystem> ();
particle.AddComponent<DestoryParticles> ().OnlyDeactivate = true;

GameObject manager = Make ("ProjectManager", 0, 0, false);
ProjectManager projectManager = manager.AddComponent<ProjectManager> ();
projectManager.sounds = Enum.GetValues<SoundName> ().Select (sound => manager.AddComponent<AudioSource> ()).ToArray ();
projectManager.particles = new[] { particle };
manager.AddComponent<VungleScript> ();
manager.SetActive (true);

GameObject ads = Make ("Ads", 0, 0, false);
ads.AddComponent<ChartBoostGeneric> ().CallTypeName = ChartBoostGeneric.CallType.MainMenu;
ads.SetActive (true);

// Each packet is the object that its step's script sits on; only the first one shows.
GameObject packet1 = Packet ("Packet 1, button", -3);
GameObject packet2 = Packet ("Packet 2, bandage", 0);
GameObject packet3 = Packet ("Packet 3, belly", 0);
GameObject packet4 = Packet ("Packet 4, injection", 0);
GameObject stitches = Make ("Stitches", 0, 0, false);
GameObject sparkle = Make ("Sparkle", 0, 0, true);
sparkle.AddComponent<ParticleSystem> ();

NextPacket_Script_f button = packet1.AddComponent<NextPacket_Script_f> ();
button.currentPacket = packet1;
button.nextPacket = packet2;

Item_Script_f bandage = packet2.AddComponent<Item_Script_f> ();
bandage.Item = Sprite ("Bandage");
bandage.Item_Icon = Icon ("Bandage icon", 3, -3);
bandage.Hint_Item = Make ("Bandage hint", 3, -2, true);
bandage.currentPacket = packet2;
bandage.nextPacket = packet3;

Baby_Script_f belly = packet3.AddComponent<Baby_Script_f> ();
belly.boy = Sprite ("Boy");
belly.boy2 = Sprite ("Boy 2");
belly.girl = Sprite ("Girl");
belly.stitches_layer = stitches;
belly.currentPacket = packet3;
belly.nextPacket = packet4;

Injection_Completion_f injection = packet4.AddComponent<Injection_Completion_f> ();
injection.CompleteInjection = Make ("Complete injection", 0, 0, false);
injection.CompleteInjection_Icon = Icon ("Syringe icon", -3, -3);
injection.CompleteInjection_Hint = Make ("Syringe hint", -3, -2, true);
packet4.AddComponent<SceneEnded_Asf> ().nextScene = "CheckUp";

packet1.SetActive (true);
Engine.Run (0.5f);

Engine.Press (new Vector2 (-3, 0));
Engine.Release ();
Drag (bandage.Item_Icon, 0, 0);
packet2.SendMessage ("After_Anim");

Engine.Press (new Vector2 (0, 0));
Engine.Release ();
string shown = "";
for (int step = 0; step < 14; step++)
{
	string now = string.Join (", ", new[] { belly.boy, belly.boy2, belly.girl }.Where (baby => baby.GetComponent<SpriteRenderer> ().enabled).Select (baby => baby.name));
	if (now != shown)
	{
		Console.WriteLine ("Shown after " + step * 0.5f + " s: " + now);
		shown = now;
	}
	Engine.Run (0.5f);
}

Drag (injection.CompleteInjection_Icon, 0, 0);
packet4.SendMessage ("AfterAnim");
packet4.SendMessage ("AfterAnim13");
Engine.Run (2f);

foreach (GameObject packet in new[] { packet1, packet2, packet3, packet4, stitches })
{
	Console.WriteLine (packet.name + ": " + (packet.activeSelf ? "shown" : "hidden"));
}
Console.WriteLine ("Scene loaded: " + SceneManager.GetActiveScene ().name);

// An object with scripts is built inactive and shown once its fields are set, so that Awake and
// OnEnable see them.
GameObject Make (string name, float x, float y, bool active)
{
	GameObject made = new GameObject (name);
	made.SetActive (active);
	made.transform.position = new Vector2 (x, y);
	return made;
}

GameObject Packet (string name, float x)
{
	GameObject packet = Make (name, x, 0, false);
	packet.AddComponent<BoxCollider2D> ();
	return packet;
}

// Its renderer and animator start off: the step's script turns them on.
GameObject Sprite (string name)
{
	GameObject sprite = Make (name, 0, 5, true);
	sprite.AddComponent<SpriteRenderer> ().enabled = false;
	sprite.AddComponent<Animator> ().enabled = false;
	return sprite;
}

GameObject Icon (string name, float x, float y)
{
	GameObject icon = Make (name, x, y, false);
	icon.AddComponent<BoxCollider2D> ();
	icon.AddComponent<Rigidbody2D> ();
	icon.AddComponent<Drag_object> ().particles = sparkle;
	icon.SetActive (true);
	return icon;
}

// The player presses the icon and lets it go over the target; Drag_object holds it moveAway above
// the pointer.
void Drag (GameObject icon, float x, float y)
{
	Engine.Press (icon.transform.position);
	Engine.Move (new Vector2 (x, y - icon.GetComponent<Drag_object> ().moveAway));
	Engine.Release ();
}
