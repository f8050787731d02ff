// The start: does the engine's part and no more. It builds in code what the app's scene holds, on
// the engine stand-in in stubs/UnityEngine, then runs frames and takes typed commands:
// tap NAME, button NAME, wait SECONDS, look NAME.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build must run before Do, because Do finds objects through Engine.objects and through the
/// buttons table that Build fills.
/// </summary>
public static class ToyApp {

	/// <summary>
	/// These are the component types passed to Make, named short so that each Parts call can list a
	/// part's colliders, animators, sounds, sprites or particles compactly.
	/// </summary>
	static readonly Type C = typeof(Collider), A = typeof(Animator), S = typeof(AudioSource), R = typeof(SpriteRenderer), P = typeof(ParticleSystem);
	// The on-screen UI buttons, by name, with what a click on each calls.
	static readonly Dictionary<string, (GameObject go, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
	/// <summary>
	/// This is the x of the last object made. Make adds 2 before placing, so the first object sits
	/// at x=2 and the next at x=4. Build never resets it, so a second Build goes on from where the
	/// first stopped.
	/// </summary>
	static float nextX;

	static void Main () {
		Build();
		Console.WriteLine("commands: tap NAME, button NAME, wait SECONDS, look NAME");
		// Console.ReadLine returns null at the end of input, which ends the program.
		for (string line; (line = Console.ReadLine()) != null; ) {
			Do(line);
		}
	}

	/// <summary>Lays out a new object beside the last one, so that no two colliders overlap.</summary>
	static GameObject Make (string name, GameObject parent, params Type[] parts) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		// The first object of a run lands at x=2 and the second at x=4.
		go.transform.position = new Vector3(nextX += 2, 0, 0);
		foreach (Type t in parts) {
			go.AddComponent(t);
		}
		return go;
	}

	static T Script<T> (string name, GameObject parent) where T : MonoBehaviour => Make(name, parent).AddComponent<T>();

	/// <summary>Sets the script's GameObject fields of these names, as the scene does, each to a new part.</summary>
	static void Parts (MonoBehaviour script, string names, params Type[] parts) {
		// Each name must match a public field on the script's runtime type. Otherwise GetField
		// returns null and SetValue throws. Every part becomes a child of the script's object and
		// gets all the listed components.
		foreach (string n in names.Split(' ')) {
			script.GetType().GetField(n).SetValue(script, Make(n, script.gameObject, parts));
		}
	}

	/// <summary>
	/// Rounds(3) gives "metak1 metak2 metak3".
	/// </summary>
	static string Rounds (int count) => string.Join(" ", Enumerable.Range(1, count).Select(i => "metak" + i));

	/// <summary>
	/// A later button with the same name replaces the earlier entry.
	/// </summary>
	static void Button (string name, GameObject parent, Action click) => buttons[name] = (Make(name, parent), click);

	public static void Build () {
		// Clearing the table stops a rebuild from keeping clicks bound to old objects.
		// Engine.objects is not cleared here.
		buttons.Clear();
		// Engine.Press casts its ray through Camera.main, so the camera has to exist before any
		// tap.
		Make("Main Camera", null).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		_TheGame game = Script<_TheGame>("_TheGame", null);
		GameObject menu = Make("menu", null), toyScreen = Make("toyScreen", null);
		// The order matters: _TheGame shows menus[i] when MenuInt is i+1. That makes menu number 1
		// and toyScreen number 2.
		game.menus = new[] { menu, toyScreen };
		// Both menus start hidden, so their scripts get no OnEnable or Start until _TheGame shows
		// one.
		menu.SetActive(false);
		toyScreen.SetActive(false);

		// The splash, with the spiral of points drawn behind it.
		splashSc splash = Make("splash", null, C, A, S).AddComponent<splashSc>();
		splash.ShareObj = Make("splashShare", splash.gameObject, C);
		splash.RateObj = Make("splashRate", splash.gameObject, C);
		splash.MoreObj = Make("splashMore", splash.gameObject, C);
		Make("hex", splash.gameObject, P);
		Make("HexParticle", splash.gameObject, P);
		tesTada spiral = Script<tesTada>("spiral", splash.gameObject);
		spiral.pointObject = Make("point", spiral.gameObject, R);

		// Menu 1, the toy menu: three panels of two toy buttons each.
		menuHolderS holder = menu.AddComponent<menuHolderS>();
		holder.menuHolder = Make("panels", menu);
		string[] toyButtons = { "pistolBtn", "singleBtn", "pistol14Btn", "ballistaBtn", "bowBtn", "lampBtn" };
		GameObject panel = null;
		for (int i = 0; i < toyButtons.Length; i++) {
			// For i=0 and 1 the buttons go on panel1, for 2 and 3 on panel2, and for 4 and 5 on
			// panel3.
			if (i % 2 == 0) {
				panel = Make("panel" + (i / 2 + 1), holder.menuHolder);
			}
			buttonStart b = Script<buttonStart>(toyButtons[i], panel);
			// This index must match the toy's place in toys.toys, because _toyInst shows toys[i]
			// when ToyInt equals i.
			b.thisToyInt = i;
			buttons[toyButtons[i]] = (b.gameObject, b.selectButton);
		}
		Button("left", menu, holder.leftButton);
		Button("right", menu, holder.RightBut);
		Button("share", menu, holder.share);
		Button("rate", menu, holder.rate);
		Button("more", menu, holder.more);
		openurl url = Script<openurl>("url", menu);
		url.URLstring = "https://example.com/more-toys";
		buttons["url"] = (url.gameObject, url._openUrl);
		Make("hexDeco", menu, A).AddComponent<HexAnimator>();
		Script<rotate>("rotor", menu).speed = 90;
		locklerp lockDeco = Script<locklerp>("lock", menu);
		lockDeco.rotateFloat = 0.05f;
		lockDeco.rotateBure = 45;

		// Menu 2, the toy screen: the ammo counter, the settings and the toys, numbered as the buttons are.
		_toyInst toys = toyScreen.AddComponent<_toyInst>();
		toys.brojText = Make("counter", toyScreen).AddComponent<Text>();
		Button("auto", toyScreen, game.autoButton);
		Button("flash", toyScreen, game.flashButton);
		Button("vibrate", toyScreen, game.vibrateButton);
		Make("blowPart", toyScreen, P);

		control pistol = Script<control>("pistolToy", toyScreen);
		Parts(pistol, "magacin repetir okidac hammer metak moon", C, A, S);
		Parts(pistol, "shoot", A, S);
		Parts(pistol, "gun", A);
		Parts(pistol, "metakD1 metakD2 metakD3 metakD4", R);

		control2 single = Script<control2>("singleToy", toyScreen);
		Parts(single, "magacin okidac hammer metak", C, A, S);
		Parts(single, "shoot", A, S);
		Parts(single, "gun", A);

		control3 pistol14 = Script<control3>("pistol14Toy", toyScreen);
		Parts(pistol14, "magacin okidac Hammer repetir", C, A, S);
		Parts(pistol14, "metak rucka", C, A);
		Parts(pistol14, "shoot", A, S);
		Parts(pistol14, "Gun", A);
		Parts(pistol14, Rounds(14), R);

		control6 ballista = Script<control6>("ballistaToy", toyScreen);
		Parts(ballista, "okidac metak repetir", C, A, S);
		Parts(ballista, "shoot", A, S);
		Parts(ballista, "Gun", A);
		Parts(ballista, "shootSprite " + Rounds(10), R);

		bowScript bow = Script<bowScript>("bowToy", toyScreen);
		bow.gameObject.AddComponent<AudioSource>();
		Parts(bow, "repetir arrow", C, A, S);
		Parts(bow, "bow", A);

		lampa lamp = Script<lampa>("lampToy", toyScreen);
		Parts(lamp, "lamp laser", C, R);
		Make("clickSnd", lamp.gameObject, S);
		// The spot starts fully transparent, with alpha 0.
		Make("spot", lamp.gameObject, R).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		Make("laserSp", lamp.gameObject, R).GetComponent<Renderer>().enabled = false;

		// This keeps the same order as toyButtons, so button i shows toy i.
		toys.toys = new[] { pistol.gameObject, single.gameObject, pistol14.gameObject, ballista.gameObject, bow.gameObject, lamp.gameObject };
		// The first frame sends OnEnable and then Start to scripts on active objects. Build has
		// set all fields by this point.
		Engine.Frame();
	}

	static void Names (IEnumerable<GameObject> shown) {
		// Distinct is needed because names repeat, such as magacin or shoot under several toys.
		Console.WriteLine("on screen: " + string.Join(", ", shown.Where(g => g.activeInHierarchy).Select(g => g.name).Distinct()));
	}

	public static void Do (string line) {
		// The limit of 2 keeps the rest of the line as one argument, so a name with a space, like
		// Main Camera, still matches.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GameObject go;
		switch (words[0]) {
		case "tap":
			// A finger presses on the object and lifts a frame later.
			go = Engine.objects.FirstOrDefault(g => g.name == arg && g.activeInHierarchy && g.GetComponent<Collider>() != null);
			if (go == null) {
				Names(Engine.objects.Where(g => g.GetComponent<Collider>() != null));
				break;
			}
			// Press picks the collider under the point and records it. Release only raises the up
			// flag. The following Frame then sends OnMouseUp to that object's scripts if it is
			// still active. Each Frame clears both flags, so each is seen in one frame only.
			Engine.Press(go.transform.position);
			Engine.Frame();
			Engine.Release(go.transform.position);
			Engine.Frame();
			break;
		case "button":
			// A button on a hidden panel or menu doesn't answer.
			if (!buttons.TryGetValue(arg, out var button) || !button.go.activeInHierarchy) {
				Names(buttons.Values.Select(b => b.go));
				break;
			}
			button.click();
			Engine.Frame();
			break;
		case "wait":
			// The seconds are divided by the 0.02 step and rounded, so "wait 1" runs 50 frames.
			// Text that is not a number makes float.Parse throw.
			for (int i = (int)Math.Round(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture) / Engine.step); i > 0; i--) {
				Engine.Frame();
			}
			break;
		case "look":
			// An active object of that name is preferred, otherwise the first inactive one is
			// used.
			go = Engine.objects.FirstOrDefault(g => g.name == arg && g.activeInHierarchy) ?? Engine.objects.FirstOrDefault(g => g.name == arg);
			if (go == null) {
				Names(Engine.objects);
				break;
			}
			Animator anim = go.GetComponent<Animator>();
			Renderer shape = go.GetComponent<Renderer>();
			Console.WriteLine(go.name + (go.activeInHierarchy ? ": active" : ": inactive") + " at " + go.transform.position + ", rotation " + go.transform.rotation
				+ (anim != null ? ", animation " + anim.state : "") + (shape != null ? (shape.enabled ? ", shown" : ", hidden") : ""));
			break;
		default:
			// An empty line also lands here, since its first word is "".
			Console.WriteLine("commands: tap NAME, button NAME, wait SECONDS, look NAME");
			break;
		}
	}
}
