using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts and the engine stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's own scene through its commands, and reads what the stand-in recorded.</summary>
public class AppTests {

	public AppTests () {
		Engine.Reset();
		// xUnit makes a new instance for each test, so this constructor runs before each one.
		// Static fields keep whatever the previous test left in them, such as a raised changeMenu
		// or a picked toy, unless they are reset here.
		_TheGame.autoB = _TheGame.flashB = _TheGame.vibrateB = _TheGame.changeMenu = false;
		_TheGame.MenuInt = _TheGame.ToyInt = 0;
		// Build must come after Reset, because each new GameObject adds itself to Engine.objects,
		// and Reset empties that list.
		ToyApp.Build();
	}

	static void Go (params string[] lines) {
		foreach (string line in lines) {
			ToyApp.Do(line);
		}
	}

	/// <summary>Closes the splash, pages the menu with the buttons given and picks the toy with the last.</summary>
	static void Open (params string[] menuButtons) {
		// The 1.2 seconds of game time is what SplashClosesOntoTheToyMenu shows is enough for the
		// splash to go and panel1 to appear.
		Go("tap splash", "wait 1.2");
		Go(menuButtons.Select(b => "button " + b).ToArray());
	}

	static GameObject Obj (string name) => GameObject.Find(name);

	/// <summary>
	/// The counter is read as text, so rounds are compared as strings such as "14".
	/// </summary>
	static string Counter => Obj("counter").GetComponent<Text>().text;

	static string State (string name) => Obj(name).GetComponent<Animator>().state;

	static bool Shown (string name) => Obj(name).GetComponent<Renderer>().enabled;

	static int Plays (string name) => Obj(name).GetComponent<AudioSource>().plays;

	/// <summary>
	/// This counts every advert request the phone recorded, since each request is logged as the
	/// activity method name alone.
	/// </summary>
	static int Adverts => Engine.phone.Count(c => c == "reklama_Home_NoAdmob");

	[Fact]
	public void SplashClosesOntoTheToyMenu () {
		Go("tap splash");
		Assert.Equal("splashExit", State("splash"));
		Go("wait 1.2");
		Assert.Null(Obj("splash"));
		Assert.NotNull(Obj("panel1"));
		Assert.Null(Obj("panel2"));
	}

	[Fact]
	public void ShareRateAndMoreReachThePhoneFromTheSplashAndTheMenu () {
		Go("tap splashShare", "tap splashRate", "tap splashMore", "tap splash", "wait 1.2", "button share", "button rate", "button more");
		// Engine.phone keeps the calls in order, so the splash's three buttons must come before
		// the menu's three.
		Assert.Equal(new[] { "Share", "Rate", "More", "Share", "Rate", "More" }, Engine.phone);
	}

	[Fact]
	public void PagingWrapsBothWays () {
		Go("tap splash", "wait 1.2", "button left");
		// Paging left from the first panel wraps around to the last, which is panel3.
		Assert.NotNull(Obj("panel3"));
		Assert.Null(Obj("panel1"));
		Go("button right");
		Assert.NotNull(Obj("panel1"));
		Assert.Null(Obj("panel3"));
	}

	[Fact]
	public void AddressButtonOpensItsAddress () {
		Go("tap splash", "wait 1.2", "button url");
		Assert.Equal(new[] { "OpenURL https://example.com/more-toys" }, Engine.phone);
	}

	[Fact]
	public void ToyButtonOpensThatToyAloneOnTheToyScreen () {
		Open("left", "lampBtn");
		Assert.Null(Obj("menu"));
		string[] toys = { "pistolToy", "singleToy", "pistol14Toy", "ballistaToy", "bowToy", "lampToy" };
		// Where keeps only the toys that Find can see, so exactly one active toy must remain.
		Assert.Equal(new[] { "lampToy" }, toys.Where(t => Obj(t) != null));
	}

	[Fact]
	public void LampFadesInAndOutAndTheLaserToggles () {
		Open("left", "lampBtn");
		Go("tap lamp", "wait 0.5");
		Assert.True(Obj("spot").GetComponent<SpriteRenderer>().color.a >= 0.9f);
		Go("tap lamp", "wait 0.5");
		Assert.True(Obj("spot").GetComponent<SpriteRenderer>().color.a <= 0);
		// A second tap 0.1 s into the fade-in must turn it back, so after a further second the
		// spot is fully faded out again.
		Go("tap lamp", "wait 0.1", "tap lamp", "wait 1");
		Assert.True(Obj("spot").GetComponent<SpriteRenderer>().color.a <= 0);
		Go("tap laser");
		Assert.True(Shown("laser") && Shown("laserSp"));
		Go("tap laser");
		Assert.False(Shown("laser") || Shown("laserSp"));
	}

	[Fact]
	public void DecorationsMoveAndTheSpiralGrows () {
		Go("wait 2");
		// The first count is taken after 2 seconds, so the assertion holds only if clones keep
		// appearing during the following second.
		int points = Engine.objects.Count(g => g.name == "point(Clone)");
		Go("wait 1");
		Assert.True(points > 0 && Engine.objects.Count(g => g.name == "point(Clone)") > points);
		Go("tap splash", "wait 2.2");
		Assert.Equal("hexStart", State("hexDeco"));
		// A rotation quaternion's z is sin(angle/2) times the axis's z. A value over 0.1 therefore
		// means a turn of more than about 11.5 degrees about z, since asin(0.1) is 5.74 degrees at
		// the half angle.
		Assert.True(Obj("rotor").transform.rotation.z > 0.1f);
		Assert.True(Obj("lock").transform.rotation.x > 0.1f);
	}

	[Fact]
	public void PistolOpensLoadsClosesRacksFiresAndRefillsFromTheMoon () {
		Open("pistolBtn");
		Go("tap magacin", "tap metak", "wait 0.8");
		Assert.Equal("1", Counter);
		Assert.True(Shown("metakD1"));
		Go("tap magacin", "tap repetir", "tap okidac", "wait 0.5");
		Assert.Equal("0", Counter);
		Assert.False(Shown("metakD1"));
		Assert.Equal(1, Plays("shoot"));
		Go("tap magacin", "tap moon", "wait 1.1");
		Assert.Equal("4", Counter);
		Assert.True(Shown("metakD4"));
	}

	[Fact]
	public void SingleShotGunLoadsAndFires () {
		Open("singleBtn");
		Go("tap magacin", "tap metak", "wait 0.6");
		Assert.Equal("1", Counter);
		Go("tap magacin", "tap okidac", "wait 0.3");
		Assert.Equal("0", Counter);
		Assert.Equal(1, Plays("shoot"));
	}

	[Fact]
	public void FourteenRoundPistolFiresAndItsMagazineDropRefills () {
		Open("right", "pistol14Btn");
		Go("wait 0.6");
		Assert.Equal("14", Counter);
		Go("tap magacin", "tap repetir", "tap okidac", "wait 0.6");
		Assert.Equal("13", Counter);
		Assert.Equal(1, Plays("shoot"));
		Go("tap magacin", "wait 0.6");
		Assert.Equal("14", Counter);
	}

	[Fact]
	public void BallistaFiresAndReloads () {
		Open("right", "ballistaBtn");
		Go("wait 1.1");
		Assert.Equal("10", Counter);
		Go("tap repetir", "tap okidac", "wait 0.5");
		Assert.Equal("9", Counter);
		Assert.False(Shown("metak10"));
		Go("tap metak", "wait 1.1");
		Assert.Equal("10", Counter);
		Assert.True(Shown("metak10"));
	}

	[Fact]
	public void BowNocksDrawsAndFiresAndInAutoTheDrawNocks () {
		Open("left", "bowBtn");
		Go("tap arrow", "tap repetir", "wait 0.1");
		Assert.Equal("telo", State("bow"));
		Assert.Equal(1, Plays("arrow"));
		Go("wait 1", "button auto", "tap repetir", "wait 0.1");
		Assert.Equal(2, Plays("arrow"));
	}

	[Fact]
	public void AutoFiresWithoutRackingAndFlashAndVibrateReachThePhone () {
		Open("pistolBtn");
		// With auto on, no repetir tap comes before okidac, so the shot here shows that auto fires
		// without racking.
		Go("button auto", "button flash", "button vibrate", "tap magacin", "tap metak", "wait 0.8", "tap magacin", "tap okidac", "wait 0.6");
		Assert.Equal("0", Counter);
		// Only the one shot reaches the phone, in the order Vibrate then Flash. Toggling the
		// settings records nothing.
		Assert.Equal(new[] { "Vibrate", "Flash" }, Engine.phone);
		Go("tap magacin", "tap metak", "wait 0.8", "tap magacin", "tap okidac", "tap okidac", "wait 0.6");
		// One round and two trigger taps still leave 0, so the second trigger tap must not fire or
		// count below zero.
		Assert.Equal("0", Counter);
	}

	[Fact]
	public void PistolAsksForAnAdvertOnTheSixteenthOpening () {
		Open("pistolBtn");
		// Fifteen open-and-close pairs make fifteen openings. The advert is expected only on the
		// sixteenth, in the next step.
		for (int i = 0; i < 15; i++) {
			Go("tap magacin", "tap magacin");
		}
		Assert.Equal(0, Adverts);
		Go("tap magacin");
		Assert.Equal(1, Adverts);
	}

	[Fact]
	public void FourteenRoundPistolAsksForAnAdvertOnTheFourthDropWithANewCount () {
		Open("right", "pistol14Btn");
		string[] drop = { "tap magacin", "tap magacin", "wait 0.6" };
		// Firing one round makes the count 13, and the drop after it refills the magazine to 14.
		// That drop is the kind the advert counts, unlike a drop that finds the count unchanged.
		string[] fireAndDrop = { "tap magacin", "tap repetir", "tap okidac", "wait 0.6", "tap magacin", "wait 0.6" };
		Go("wait 0.6");
		Go(drop);
		Go(fireAndDrop);
		Go(drop);
		Assert.Equal(0, Adverts);
		Go(fireAndDrop);
		Assert.Equal(1, Adverts);
	}

	[Fact]
	public void BallistaAsksForAnAdvertOnTheThirdRefill () {
		Open("right", "ballistaBtn");
		// The advert is expected after the wait that follows the second round of firing and
		// reloading, which is the third refill counted from the opening one.
		string[] fireAndReload = { "wait 1.1", "tap repetir", "tap okidac", "wait 0.5", "tap metak" };
		Go(fireAndReload);
		Assert.Equal(0, Adverts);
		Go(fireAndReload);
		Go("wait 1.1");
		Assert.Equal(1, Adverts);
	}

	[Fact]
	public void PistolRefusesLoadsAndShotsOutsideItsRules () {
		Open("pistolBtn");
		Go("tap metak", "wait 0.8");
		Assert.Equal("0", Counter);
		Go("tap repetir", "tap okidac", "wait 0.3");
		Assert.Equal(0, Plays("shoot"));
		Go("tap magacin", "tap metak", "tap metak", "tap metak", "tap metak", "tap metak", "wait 0.8");
		Assert.Equal("4", Counter);
		Go("tap repetir", "tap okidac", "wait 0.3");
		Assert.Equal(0, Plays("shoot"));
		Go("tap magacin", "tap okidac", "wait 0.3", "tap okidac", "wait 0.3");
		Assert.Equal(1, Plays("shoot"));
		Assert.Equal("3", Counter);
	}

	[Fact]
	public void BowReleasedOffTheStringDoesNotFire () {
		Open("left", "bowBtn");
		Go("tap arrow");
		Engine.Press(Obj("repetir").transform.position);
		// A frame runs between the press and the release because Frame clears both input flags at
		// its end. Without it, the press and the release would be read in the same frame.
		Engine.Frame();
		// Engine.Frame sends OnMouseUp to the pressed object wherever the finger is let go. The
		// release at x = -100 therefore still reaches repetir, and the test expects no shot and
		// the state to stay "bow".
		Engine.Release(new Vector3(-100, 0, 0));
		Go("wait 0.1");
		Assert.Equal(0, Plays("arrow"));
		Assert.Equal("bow", State("repetir"));
	}

	[Fact]
	public void SingleShotGunAsksForAnAdvertOnTheSeventhOpening () {
		Open("singleBtn");
		for (int i = 0; i < 6; i++) {
			Go("tap magacin", "tap magacin");
		}
		Assert.Equal(0, Adverts);
		Go("tap magacin");
		Assert.Equal(1, Adverts);
	}

	[Fact]
	public void BowAsksForAnAdvertOnTheSeventhManualShot () {
		Open("left", "bowBtn");
		for (int i = 0; i < 6; i++) {
			Go("tap arrow", "tap repetir", "wait 1.1");
		}
		Assert.Equal(0, Adverts);
		Go("tap arrow", "tap repetir", "wait 0.1");
		Assert.Equal(1, Adverts);
	}

	[Fact]
	public void FourteenShotsFromAFullMagazineLeaveNoRoundShown () {
		Open("right", "pistol14Btn");
		Go("wait 0.6", "tap magacin");
		for (int i = 0; i < 14; i++) {
			// Each shot is racked first, so fourteen of them use up the full magazine exactly.
			Go("tap repetir", "tap okidac");
		}
		Go("wait 0.1");
		Assert.Equal("0", Counter);
		// Every round sprite from metak1 to metak14 must be hidden once the magazine is empty.
		Assert.DoesNotContain(Enumerable.Range(1, 14), i => Shown("metak" + i));
	}

	[Fact]
	public void AnAutoShotPastEmptyRefillsTheFourteenRoundPistol () {
		Open("right", "pistol14Btn");
		Go("wait 0.6", "button auto");
		// In auto, fifteen taps on a fourteen-round magazine make the last tap a shot past empty.
		// After the wait, the counter and both end sprites show that this refilled the magazine.
		for (int i = 0; i < 15; i++) {
			Go("tap okidac");
		}
		Go("wait 1.1");
		Assert.Equal("14", Counter);
		Assert.True(Shown("metak1") && Shown("metak14"));
	}
}
