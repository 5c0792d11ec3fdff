/*
 * Drives the example scene through Program.Open and Program.Step, one text line per frame, and
 * checks what the scripts leave behind: positions, shown or hidden sprites and texts, played
 * sounds, animator triggers and the time scale. The constructor clears the scripts' static flags,
 * builds the scene and sends the key that leaves the start screen, so each test begins with the
 * game running. The helpers look objects up by name on every call, because a restart replaces all
 * of them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the scripts keep their flags in static fields, so the tests must not run side by side.
public class GameTests {
	public GameTests () {
		// These flags are static, so they would carry over from the previous test; they are
		// cleared before the scene is built.
		Ship.LeftActive = Ship.RightActive = maybay.BombActive = maybay1.BombActive = maybay2.BombActive = false;
		Program.Open();
		Program.Step("key");
	}

	static Transform At (string name) { return GameObject.Find(name).transform; }
	static bool Shown<T> (string name) where T : Behaviour { return GameObject.Find(name).GetComponent<T>().enabled; }
	static bool Played (string name) { return GameObject.Find(name).GetComponent<AudioSource>().isPlaying; }
	static void Steps (int frames) { for (int i = 0; i < frames; i++) Program.Step(""); }

	[Fact]
	public void StartScreenIsFrozenUntilAKey () {
		// Builds the scene again to get back to the start screen that the constructor has already
		// left.
		Program.Open();
		Steps(3);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown<Text>("play"));
		Assert.Equal(4, At("Ship").position.x);
		Program.Step("key");
		Program.Step("");
		Assert.False(Shown<Text>("play"));
		// One 0.02 s frame at full time scale takes the ship from 4 to 3.98.
		Assert.Equal(3.98, At("Ship").position.x, 3);
	}

	[Fact]
	public void HelicopterFallsTiltingDownAndFlapsUp () {
		// Sixty frames, 1.2 s with no press, leave the tilt at -50.
		Steps(60);
		Assert.Equal(-50, At("tructhang").rotation.eulerAngles.z);
		// Return alone neither flaps nor changes the tilt; only space and a click do, each playing
		// the wing sound and setting the tilt to 10.
		Program.Step("key");
		Assert.Equal(-50, At("tructhang").rotation.eulerAngles.z);
		foreach (string press in new[] { "space", "click" }) {
			Program.Step(press);
			Assert.True(Played("sfx_wing (1)"));
			Assert.Equal(10, At("tructhang").rotation.eulerAngles.z, 3);
			float height = At("tructhang").position.y;
			Program.Step("");
			// Step clears isPlaying before each frame, so the sound shows only in the frame of the
			// press.
			Assert.False(Played("sfx_wing (1)"));
			Assert.True(At("tructhang").position.y > height);
		}
	}

	[Fact]
	public void CrashFreezesAfterATimeAndAKeyThenRestarts () {
		Transform heli = At("tructhang");
		// The helicopter touching a plane is the crash: one "no" sound and one "no" trigger,
		// whatever else touches in the same frame.
		Program.Step("tructhang+maybay Ship+ban1 maybay+ban1");
		Assert.True(Played("no"));
		Assert.Equal(new[] { "no" }, heli.GetComponent<Animator>().triggers);
		// A key right after the crash does not restart: the same helicopter is still there and the
		// game-over text appears only some frames later.
		Program.Step("key");
		Steps(4);
		Assert.Same(heli, At("tructhang"));
		Assert.False(Shown<Text>("ketthuc"));
		Steps(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown<Text>("ketthuc"));
		Program.Step("key");
		Program.Step("");
		// The objects were rebuilt, so the helicopter held from before is no longer the one Find
		// returns.
		Assert.NotSame(heli, At("tructhang"));
		Assert.False(Shown<SpriteRenderer>("dantau1") || Shown<SpriteRenderer>("danbay1"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown<Text>("play"));
		Assert.False(Shown<Text>("ketthuc"));
	}

	[Fact]
	public void EachTouchOfTheScoringObjectAddsAPoint () {
		Program.Step("maybay+tinhdiem danbay1+tinhdiem");
		Assert.Equal("POINT: 2", GameObject.Find("diem").GetComponent<Text>().text);
	}

	[Fact]
	public void ShipWrapsAndFiresItsShellsUpAndLeft () {
		Program.Step("Ship+returnbautroi Ship+ban1");
		// Touching returnbautroi moves the ship 12.265 to the right, and the frame's own movement
		// takes 0.02: 4 + 12.265 - 0.02 = 16.245.
		Assert.Equal(4 + 12.265 - 0.02, At("Ship").position.x, 3);
		Assert.True(Played("948_1245802373 (1)"));
		// Read as localPosition because the shell is a child of the ship and moves with it in the
		// world.
		Vector3 shell = At("dantau1").localPosition;
		Steps(5);
		Assert.True(Shown<SpriteRenderer>("dantau1"));
		Assert.True(At("dantau1").localPosition.y > shell.y && At("dantau1").localPosition.x < shell.x);
		Assert.False(Shown<SpriteRenderer>("dantau2"));
		Assert.Equal(-0.021, At("dantau2").localPosition.x, 3);
	}

	[Fact]
	public void PlanesWrapAndDropTheirBombsLeft () {
		Program.Step("maybay1+returnbautroi maybay2+ban1");
		// maybay1 moves at 2, so 6 + 12.265 - 2 × 0.02 = 18.225.
		Assert.Equal(6 + 12.265 - 0.04, At("maybay1").position.x, 3);
		Assert.True(Played("948_1245802373 (1)"));
		Steps(5);
		Assert.True(Shown<SpriteRenderer>("danbay3"));
		// 0.24 to the left of its start at 10, after the firing frame and five more.
		Assert.Equal(10 - 0.24, At("danbay3").position.x, 3);
		Assert.False(Shown<SpriteRenderer>("danbay1"));
		Assert.Equal(2, At("danbay1").position.x);
	}

	[Fact]
	public void ReturnTriggersTakeBackShellsAndBombs () {
		Program.Step("Ship+ban1 Ship+ban2 maybay+ban1 maybay1+ban1 maybay2+ban1");
		Steps(5);
		// One shell touching returndan1 hides both shells and puts dantau1 back at its offset
		// 1.002, while the bombs stay out.
		Program.Step("dantau1+returndan1");
		Assert.False(Shown<SpriteRenderer>("dantau1") || Shown<SpriteRenderer>("dantau2"));
		Assert.Equal(1.002, At("dantau1").localPosition.x, 3);
		Assert.True(Shown<SpriteRenderer>("danbay1"));
		// One bomb touching returndan2 hides all three bombs and puts danbay2 back at 6.
		Program.Step("danbay2+returndan2");
		Assert.False(Shown<SpriteRenderer>("danbay1") || Shown<SpriteRenderer>("danbay2") || Shown<SpriteRenderer>("danbay3"));
		Assert.Equal(6, At("danbay2").position.x);
	}
}
